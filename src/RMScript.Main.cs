/*
 * Builds the whole scenario map in one pass: it sets the map size and terrain, fixes each side's
 * techs, ages and starting armies, then places twenty-one listed village sites and two starting
 * villages, each followed by its capture triggers. The order of the locations list is shared
 * state, because the same list later feeds the enemy AI's coordinate arrays and the spyglass
 * reveals. Player IDs, start points, unit counts and resource amounts are read from fields of the
 * partial RMScript class. Resource placement comes last, after the class and constraint setup, so
 * that forests, mines and trees keep clear of the villages, starting armies and paths placed
 * earlier.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap {
	/// <summary>
	/// Overrides RandomMap.Main and does all setup in straight-line order. The SetStatusText
	/// fractions rise by stage: 0.2 before the site list, 0.3 to 0.6 across the villages, 0.7
	/// before the reveals, 0.8 before resources and 1 at the end. A stage inserted in the middle
	/// should keep them increasing.
	/// </summary>
	public override void Main() {
		RandomMap.SetStatusText("", .01f);
		RandomMap.SetMapSize(mapSizeX, mapSizeZ);
		RandomMap.SetMapElevationParameters(ElevationType.HillElevation, 0.01f, 7, 0.5f, 12f);
		// GetTerrain runs before baseMix is first read on the next line.
		GetTerrain("Greek Coast");
		RandomMap.InitializeAsLandWithMix(baseMix, 4f, 2f);
		// Builds the alliance prefix for the hero proto by writing the variable's value between
		// "A0" and "_". A value of 1 gives "A01_", and the hero proto added below then becomes
		// "A01_Hero01". A value of 10 would give "A010_".
		string tHumanAlliance = string.Format("A0{0}_", RandomMap.VariableGet("HumanAlliance", 1));
		// Coop depends on whether the player in the second human slot is human. Every step for the
		// second human below is guarded by this flag, while the first human is always handled.
		bool humanCoop = RandomMap.IsPlayerHuman(humanPlayerID[secondHumanIndex]);
		// Civ techs are disabled only for the human players, and for the second one only in coop.
		// Enemy and village players keep theirs.
		UtilsCH_DisableAllCivTech(humanPlayerID[firstHumanIndex]);
		if (humanCoop) {
			UtilsCH_DisableAllCivTech(humanPlayerID[secondHumanIndex]);
		}
		// All eight category levels get the same value, 4. Every call below is given this one
		// instance, so changing a level here changes it for each player the set is applied to.
		TechLevelSet tTechLevels = new TechLevelSet();
		tTechLevels.TOW_TechLevel = 4;
		tTechLevels.WAL_TechLevel = 4;
		tTechLevels.INF_TechLevel = 4;
		tTechLevels.ARC_TechLevel = 4;
		tTechLevels.CAV_TechLevel = 4;
		tTechLevels.NAV_TechLevel = 4;
		tTechLevels.SIE_TechLevel = 4;
		tTechLevels.SPC_TechLevel = 4;
		// The upgrade goes to the first human, both enemies, the village unit player, the wall
		// player and, in coop, the second human. villageBuildingPlayerID is not in this list. Each
		// call passes 0 as its last argument.
		UtilsCH_UpgradeTech(humanPlayerID[firstHumanIndex], tTechLevels, 0f);
		UtilsCH_UpgradeTech(enemyPlayerID[firstEnemyIndex], tTechLevels, 0f);
		UtilsCH_UpgradeTech(enemyPlayerID[secondEnemyIndex], tTechLevels, 0f);
		UtilsCH_UpgradeTech(villageUnitPlayerID, tTechLevels, 0f);
		UtilsCH_UpgradeTech(villageWallPlayerID, tTechLevels, 0f);
		if (humanCoop) {
			UtilsCH_UpgradeTech(humanPlayerID[secondHumanIndex], tTechLevels, 0f);
		}
		// A side whose civ matches 5 starts in age 3 instead of the stored default. Both human
		// slots are checked even without coop, but the second slot's value is only read by the
		// coop-only age effect further down.
		if (UtilsCH_IsCivMatching(humanPlayerID[firstHumanIndex], 5)) {
			humanPlayerStartingAge[firstHumanIndex] = 3;
		}
		if (UtilsCH_IsCivMatching(humanPlayerID[secondHumanIndex], 5)) {
			humanPlayerStartingAge[secondHumanIndex] = 3;
		}
		// The age, pop-cap and tech-status calls that follow are issued while this trigger is
		// current. The trigger is set to run immediately, so they take effect at game start rather
		// than waiting on a condition.
		RandomMap.SwitchToTrigger(RandomMap.CreateTrigger("age up"));
		RandomMap.SetTriggerRunImmediately(true);
		TriggerEffect_PlayerSetAge(humanPlayerID[firstHumanIndex], humanPlayerStartingAge[firstHumanIndex]);
		TriggerEffect_PlayerSetAge(enemyPlayerID[firstEnemyIndex], enemyPlayerStartingAge[firstEnemyIndex]);
		TriggerEffect_PlayerSetAge(enemyPlayerID[secondEnemyIndex], enemyPlayerStartingAge[secondEnemyIndex]);
		if (humanCoop) {
			TriggerEffect_PlayerSetAge(humanPlayerID[secondHumanIndex], humanPlayerStartingAge[secondHumanIndex]);
		}
		// Each enemy gets one marker, at fractional positions 0.9,0.1 and 0.1,0.9, near opposite
		// corners. Raising that proto's PopCapAddition by 10 for each enemy ties the bonus to the
		// marker that enemy owns.
		ObjectDef popMarkerDef = new ObjectDef("Bonus Pop Marker");
		popMarkerDef.AddItem("Qst_SpawnPoint2", 1);
		popMarkerDef.PlaceAtLoc(enemyPlayerID[firstEnemyIndex], 0.9f, 0.1f);
		popMarkerDef.PlaceAtLoc(enemyPlayerID[secondEnemyIndex], 0.1f, 0.9f);
		TriggerEffect_ModifyProtounit(enemyPlayerID[firstEnemyIndex], "Qst_SpawnPoint2", ModifyProtoUnitFields.PopCapAddition, 10);
		TriggerEffect_ModifyProtounit(enemyPlayerID[secondEnemyIndex], "Qst_SpawnPoint2", ModifyProtoUnitFields.PopCapAddition, 10);
		// Tech 1387 is set active for each playing side, and for the second human only in coop.
		// The village players are not given it.
		TriggerEffect_SetTechStatus(humanPlayerID[firstHumanIndex], 1387, m_TechStatusActive);
		TriggerEffect_SetTechStatus(enemyPlayerID[firstEnemyIndex], 1387, m_TechStatusActive);
		TriggerEffect_SetTechStatus(enemyPlayerID[secondEnemyIndex], 1387, m_TechStatusActive);
		if (humanCoop) {
			TriggerEffect_SetTechStatus(humanPlayerID[secondHumanIndex], 1387, m_TechStatusActive);
		}
		// Every starting army below is added to this class. avoidStarts later keeps resources 15
		// away from the class, so a starting group left out of it could have trees or mines placed
		// among its units.
		Class tempStart = new Class("temp start units");
		// Infantry age ranges are narrowed per civ before the unit types are chosen. Civ 3 gets
		// exactly age 1, civ 5 gets ages 1 to 2, and other civs keep the preset range. The loops
		// run up to numHumanPlayers and numEnemyPlayers, so every slot is set even when the second
		// human slot is not in use.
		for (int pNum = 0; pNum < numHumanPlayers; pNum++) {
			if (UtilsCH_IsCivMatching(humanPlayerID[pNum], 3)) {
				infantryStartingUnitMinAgeHuman[pNum] = 1;
				infantryStartingUnitMaxAgeHuman[pNum] = 1;
			}
			else if (UtilsCH_IsCivMatching(humanPlayerID[pNum], 5)) {
				infantryStartingUnitMinAgeHuman[pNum] = 1;
				infantryStartingUnitMaxAgeHuman[pNum] = 2;
			}
		}
		for (int pNum = 0; pNum < numEnemyPlayers; pNum++) {
			if (UtilsCH_IsCivMatching(enemyPlayerID[pNum], 3)) {
				infantryStartingUnitMinAgeEnemy[pNum] = 1;
				infantryStartingUnitMaxAgeEnemy[pNum] = 1;
			}
			else if (UtilsCH_IsCivMatching(enemyPlayerID[pNum], 5)) {
				infantryStartingUnitMinAgeEnemy[pNum] = 1;
				infantryStartingUnitMaxAgeEnemy[pNum] = 2;
			}
		}
		// The bonus is read from the first human's civ only: 2 when its civ ID is 3, else 0. It is
		// added to the infantry and ranged counts of every starting group, including the coop and
		// enemy groups. With a base count of 4 and a civ 3 first human, each of those groups gets
		// 6.
		int civStartingUnitBonus = RandomMap.GetCivID(RandomMap.GetPlayerCiv(humanPlayerID[firstHumanIndex])) == 3 ? 2 : 0;
		ObjectDef playerDef = new ObjectDef("Player Units");
		// The infantry and ranged types come from the UtilsCH lookups within the slot's min and
		// max age, and the counts come from the per-slot arrays. The last argument is 5 for these
		// two groups and 8 for the scout and the hero.
		playerDef.AddItem(UtilsCH_GetCivUnitBuiltBy_INF01(humanPlayerID[firstHumanIndex], infantryStartingUnitMinAgeHuman[firstHumanIndex], infantryStartingUnitMaxAgeHuman[firstHumanIndex]), infantryStartingUnitCountHuman[firstHumanIndex] + civStartingUnitBonus, 5f);
		playerDef.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(humanPlayerID[firstHumanIndex], rangedStartingUnitMinAgeHuman[firstHumanIndex], rangedStartingUnitMaxAgeHuman[firstHumanIndex]), rangedStartingUnitCountHuman[firstHumanIndex] + civStartingUnitBonus, 5f);
		playerDef.AddItem(UtilsCH_GetScout(humanPlayerID[firstHumanIndex]), 1, 8f);
		// Without coop, the hero joins the first human's group. With coop, it goes to the second
		// human's group instead, so exactly one hero is placed either way.
		if (!humanCoop) {
			playerDef.AddItem(tHumanAlliance + "Hero01", 1, 8f);
		}
		playerDef.AddToClass(tempStart);
		playerDef.PlaceAtLoc(humanPlayerID[firstHumanIndex], humanPlayerStartLocX[firstHumanIndex], humanPlayerStartLocZ[firstHumanIndex]);
		// playerDef is replaced by a new definition rather than extended. The first human's items,
		// already placed, are therefore not placed a second time with the coop player's units.
		if (humanCoop) {
			playerDef = new ObjectDef("Coop Player Units");
			playerDef.AddItem(UtilsCH_GetCivUnitBuiltBy_INF01(humanPlayerID[secondHumanIndex], infantryStartingUnitMinAgeHuman[secondHumanIndex], infantryStartingUnitMaxAgeHuman[secondHumanIndex]), infantryStartingUnitCountHuman[secondHumanIndex] + civStartingUnitBonus, 5f);
			playerDef.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(humanPlayerID[secondHumanIndex], rangedStartingUnitMinAgeHuman[secondHumanIndex], rangedStartingUnitMaxAgeHuman[secondHumanIndex]), rangedStartingUnitCountHuman[secondHumanIndex] + civStartingUnitBonus, 5f);
			playerDef.AddItem(UtilsCH_GetScout(humanPlayerID[secondHumanIndex]), 1, 8f);
			playerDef.AddItem(tHumanAlliance + "Hero01", 1, 8f);
			playerDef.AddToClass(tempStart);
			playerDef.PlaceAtLoc(humanPlayerID[secondHumanIndex], humanPlayerStartLocX[secondHumanIndex], humanPlayerStartLocZ[secondHumanIndex]);
		}
		// Each enemy has its own definition that mirrors the human ones. It has no scout or hero,
		// but adds one siege unit limited to age 3 at both ends of its range.
		ObjectDef enemyDef = new ObjectDef("Enemy Units");
		enemyDef.AddItem(UtilsCH_GetCivUnitBuiltBy_INF01(enemyPlayerID[firstEnemyIndex], infantryStartingUnitMinAgeEnemy[firstEnemyIndex], infantryStartingUnitMaxAgeEnemy[firstEnemyIndex]), infantryStartingUnitCountEnemy[firstEnemyIndex] + civStartingUnitBonus, 5f);
		enemyDef.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(enemyPlayerID[firstEnemyIndex], rangedStartingUnitMinAgeEnemy[firstEnemyIndex], rangedStartingUnitMaxAgeEnemy[firstEnemyIndex]), rangedStartingUnitCountEnemy[firstEnemyIndex] + civStartingUnitBonus, 5f);
		enemyDef.AddItem(UtilsCH_GetCivUnitBuiltBy_SIE01(enemyPlayerID[firstEnemyIndex], 3, 3), 1, 7f);
		enemyDef.AddToClass(tempStart);
		enemyDef.PlaceAtLoc(enemyPlayerID[firstEnemyIndex], enemyPlayerStartLocX[firstEnemyIndex], enemyPlayerStartLocZ[firstEnemyIndex]);
		ObjectDef enemyDef2 = new ObjectDef("Enemy Units 2");
		enemyDef2.AddItem(UtilsCH_GetCivUnitBuiltBy_INF01(enemyPlayerID[secondEnemyIndex], infantryStartingUnitMinAgeEnemy[secondEnemyIndex], infantryStartingUnitMaxAgeEnemy[secondEnemyIndex]), infantryStartingUnitCountEnemy[secondEnemyIndex] + civStartingUnitBonus, 5f);
		enemyDef2.AddItem(UtilsCH_GetCivUnitBuiltBy_ARC01(enemyPlayerID[secondEnemyIndex], rangedStartingUnitMinAgeEnemy[secondEnemyIndex], rangedStartingUnitMaxAgeEnemy[secondEnemyIndex]), rangedStartingUnitCountEnemy[secondEnemyIndex] + civStartingUnitBonus, 5f);
		enemyDef2.AddItem(UtilsCH_GetCivUnitBuiltBy_SIE01(enemyPlayerID[secondEnemyIndex], 3, 3), 1, 7f);
		enemyDef2.AddToClass(tempStart);
		enemyDef2.PlaceAtLoc(enemyPlayerID[secondEnemyIndex], enemyPlayerStartLocX[secondEnemyIndex], enemyPlayerStartLocZ[secondEnemyIndex]);
		// Lists every active side: the first human, both enemies and, only in coop, the second
		// human. The list is handed to each village trigger and later drives the training-time
		// loop, so a side left out here gets neither.
		List<int> gatherAllPlayers = new List<int>();
		gatherAllPlayers.Add(humanPlayerID[firstHumanIndex]);
		gatherAllPlayers.Add(enemyPlayerID[firstEnemyIndex]);
		gatherAllPlayers.Add(enemyPlayerID[secondEnemyIndex]);
		if (humanCoop) {
			gatherAllPlayers.Add(humanPlayerID[secondHumanIndex]);
		}
		// Holds the two teams as pairs, humans first and then enemies. It is filled only in coop
		// and stays empty otherwise.
		List<List<int>> allianceLists = new List<List<int>>();
		if (humanCoop) {
			allianceLists.Add(new List<int>() {
				humanPlayerID[firstHumanIndex],
				humanPlayerID[secondHumanIndex]
			}
			);
			allianceLists.Add(new List<int>() {
				enemyPlayerID[firstEnemyIndex],
				enemyPlayerID[secondEnemyIndex]
			}
			);
		}

		RandomMap.SetStatusText("", .2f);
		// Buildable areas
		List<Vector<float>> locations = new List<Vector<float>>();
		// Small-village points sit near the edges: edgeOffset 0.125 from the edge with a random
		// shift of up to edgeJitter 0.03 either way, and alongEdgeOffset 0.295 along the edge. For
		// example, X ranges from 0.095 to 0.155 at Z = 0.295.
		float edgeOffset = 0.125f;
		float alongEdgeOffset = 0.295f;
		float edgeJitter = 0.03f;
		// This index order is shared with the AI arrays and the spyglass loop below. Entries 0 to
		// 3 are the large walled villages, 4 to 15 the small edge villages, 16 the centre, and 17
		// to 20 the medium villages. Sites 0 to 3 sit at 0.31 or 0.69 on each axis, one in each
		// quadrant.
		locations.Add(new Vector<float>() { X = 0.31f, Z = 0.31f });
		locations.Add(new Vector<float>() { X = 0.69f, Z = 0.69f });
		locations.Add(new Vector<float>() { X = 0.31f, Z = 0.69f });
		locations.Add(new Vector<float>() { X = 0.69f, Z = 0.31f });
		// Edge sites come in threes along each side, in the order low X, low Z, high X, high Z.
		// Each three is a jittered point, a fixed mid-edge point at 0.065 or 0.935, and a second
		// jittered point. Jitter is drawn once here, so each village and its trigger read the same
		// point.
		locations.Add(new Vector<float>() { X = edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter), Z = alongEdgeOffset });
		locations.Add(new Vector<float>() { X = 0.065f, Z = 0.5f });
		locations.Add(new Vector<float>() { X = edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter), Z = 1.0f - alongEdgeOffset });
		locations.Add(new Vector<float>() { X = alongEdgeOffset, Z = edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter) });
		locations.Add(new Vector<float>() { X = 0.5f, Z = 0.065f });
		locations.Add(new Vector<float>() { X = 1.0f - alongEdgeOffset, Z = edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter) });
		locations.Add(new Vector<float>() { X = 1.0f - edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter), Z = alongEdgeOffset });
		locations.Add(new Vector<float>() { X = 0.935f, Z = 0.5f });
		locations.Add(new Vector<float>() { X = 1.0f - edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter), Z = 1.0f - alongEdgeOffset });
		locations.Add(new Vector<float>() { X = alongEdgeOffset, Z = 1.0f - edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter) });
		locations.Add(new Vector<float>() { X = 0.5f, Z = 0.935f });
		locations.Add(new Vector<float>() { X = 1.0f - alongEdgeOffset, Z = 1.0f - edgeOffset + RandomMap.RandFloat(-edgeJitter, edgeJitter) });
		// The centre is index 16, the value attackObjective holds below. The four entries after it
		// sit 0.265 from the centre along one axis; for example, 0.5 - 0.235 = 0.265 and 0.765 -
		// 0.5 = 0.265.
		locations.Add(new Vector<float>() { X = 0.5f, Z = 0.5f });
		locations.Add(new Vector<float>() { X = 0.5f, Z = 0.235f });
		locations.Add(new Vector<float>() { X = 0.235f, Z = 0.5f });
		locations.Add(new Vector<float>() { X = 0.5f, Z = 0.765f });
		locations.Add(new Vector<float>() { X = 0.765f, Z = 0.5f });

		// These are declared without values. The six lettered lists are filled through out
		// parameters in the coin-flip branch, and the other four are built by hand below.
		List<UtilsCV_ObjectLocationPair> villageUnitsA;
		List<UtilsCV_ObjectLocationPair> villageBuildingsA;
		List<UtilsCV_ObjectLocationPair> villageBuildingsB;
		List<UtilsCV_ObjectLocationPair> villageUnitsB;
		List<UtilsCV_ObjectLocationPair> villageBuildingsC;
		List<UtilsCV_ObjectLocationPair> villageUnitsC;
		List<UtilsCV_ObjectLocationPair> workshopVillageBuildings;
		List<UtilsCV_ObjectLocationPair> workshopVillageUnits;
		List<UtilsCV_ObjectLocationPair> villageBuildings;
		List<UtilsCV_ObjectLocationPair> villageUnits;
		// A coin flip swaps which out lists receive which dual-factory village, so the same three
		// compositions land at different small-village sites from one game to the next. Both
		// branches must fill all six lists, villageUnitsA to villageBuildingsC, or the small
		// villages below would read an unassigned list.
		if (RandomMap.RandInt(0, 1) == 0)
		{
			// Each call gets two unit protos, then two values from the smallVillage fields, then
			// two factory building protos. The hypaspist and peltast composition has no cavalry,
			// so it passes smallVillageGroundUnitsWithoutCav for both values.
			CreateVillageHuntDualFactoryVillage("gr_inf_spearman",   "gr_cav_sarissophoroi",   smallVillageGroundUnitsWithCav, smallVillageCav, "gr_bldg_stables",      "gr_bldg_barracks", out villageUnitsA, out villageBuildingsA);
			CreateVillageHuntDualFactoryVillage("gr_inf_hypaspist",  "gr_arc_peltast",         smallVillageGroundUnitsWithoutCav, smallVillageGroundUnitsWithoutCav, "gr_bldg_archeryrange", "gr_bldg_barracks", out villageUnitsB, out villageBuildingsB);
			CreateVillageHuntDualFactoryVillage("gr_arc_toxotai",    "gr_cav_podromos",        smallVillageGroundUnitsWithCav, smallVillageCav, "gr_bldg_stables",      "gr_bldg_archeryrange", out villageUnitsC, out villageBuildingsC);
		}
		else
		{
			// In this branch the spearman composition goes to the B lists, the hypaspist one to C
			// and the toxotai one to A. The first branch fills A, B and C in that order.
			CreateVillageHuntDualFactoryVillage("gr_inf_spearman",   "gr_cav_sarissophoroi",   smallVillageGroundUnitsWithCav, smallVillageCav, "gr_bldg_stables",      "gr_bldg_barracks", out villageUnitsB, out villageBuildingsB);
			CreateVillageHuntDualFactoryVillage("gr_inf_hypaspist",  "gr_arc_peltast",         smallVillageGroundUnitsWithoutCav, smallVillageGroundUnitsWithoutCav, "gr_bldg_archeryrange", "gr_bldg_barracks", out villageUnitsC, out villageBuildingsC);
			CreateVillageHuntDualFactoryVillage("gr_arc_toxotai",    "gr_cav_podromos",        smallVillageGroundUnitsWithCav, smallVillageCav, "gr_bldg_stables",      "gr_bldg_archeryrange", out villageUnitsA, out villageBuildingsA);
		}

		// Workshop composition used at the four mid-edge sites, indices 5, 8, 11 and 14. It has a
		// statue at 0,0, a siege workshop, houses, and four lookout towers at ±14 on both axes.
		workshopVillageBuildings = new List<UtilsCV_ObjectLocationPair>();
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("Van_Cap_StatueArcher",     0f,   0f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_siegeworkshop",    14f,    -2f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",            -2f,    -13f,     2,      3f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",            -14f,   2f,     2,      3f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",            -9f,   11f,     1,      1f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",     14f,    -14f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",     -14f,   14f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",     14f,  14f));
		workshopVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",     -14f,   -14f));

		workshopVillageUnits = new List<UtilsCV_ObjectLocationPair>();
		workshopVillageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_toxotai",            -6f,     6f,     6,      5f));
		workshopVillageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hoplite",            6f,   -6f,     5,      5f));

		// Large-village composition, read by the four walled sites 0 to 3. These same list objects
		// are later cleared and refilled for the centre and medium villages, so edits here reach
		// only the large villages.
		villageBuildings = new List<UtilsCV_ObjectLocationPair>();
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("Van_Cap_StatueArcher",     0f,   0f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_archeryrange",    14f,    -2f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_barracks",    -5f,    12f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",    -2f,   -18f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",    -5f,   -17f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",    -9f,   -18f));

		// The guard towers are put in the unit list, so they are passed with villageUnitPlayerID
		// rather than villageBuildingPlayerID. The towers sit at ±18 on both axes, outside the
		// units' ±8 offsets.
		villageUnits = new List<UtilsCV_ObjectLocationPair>();
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",         18f,     18f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",         -18f,     -18f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",         18f,     -18f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",         -18f,    18f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hypaspist",  8f, 8f, 5, 5f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_toxotai",    -8f, -8f, 6, 5f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_peltast",    8f, 8f, 6, 5f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hoplite",    -8f, -8f, 5, 5f));

		RandomMap.SetStatusText("", .3f);

		// Passed to every village so that each one builds its area in the village class, which the
		// resource constraints below keep clear.
		bool buildVillageAreas = true;
		// All three tiers have the same shape: food, gold and wood each take the tier's granted
		// amount, and stone is always 0.
		UtilsCV_VillageDataSet largeVillageData = new UtilsCV_VillageDataSet() {
			GrantedFood = largeVillageGrantedResources,
			GrantedGold = largeVillageGrantedResources,
			GrantedStone = 0,
			GrantedWood = largeVillageGrantedResources,
			VillageSize = UtilsCV_GetVillageSize(UtilsCV_VillageSize.Large)
		};
		UtilsCV_VillageDataSet mediumVillageData = new UtilsCV_VillageDataSet() {
			GrantedFood = mediumVillageGrantedResources,
			GrantedGold = mediumVillageGrantedResources,
			GrantedStone = 0,
			GrantedWood = mediumVillageGrantedResources,
			VillageSize = UtilsCV_GetVillageSize(UtilsCV_VillageSize.Large)
		};
		UtilsCV_VillageDataSet smallVillageData = new UtilsCV_VillageDataSet() {
			GrantedFood = smallVillageGrantedResources,
			GrantedGold = smallVillageGrantedResources,
			GrantedStone = 0,
			GrantedWood = smallVillageGrantedResources,
			VillageSize = UtilsCV_GetVillageSize(UtilsCV_VillageSize.Small)
		};

		// Each large site places its diamond wall grouping first, then builds the village at the
		// same fractional point. SetGroupingPlaceOffMapOK allows parts of the grouping to fall
		// past the map edge.
		Grouping walls1 = new Grouping("Village South Walls", "Shared_Alliance/Alliance_VillageCenter_DiamondWall");
		walls1.SetGroupingPlaceOffMapOK();
		walls1.SetRotationType(GroupingRotationType.DiagonalSEToNW);
		walls1.SetRotateUnitOrientations();
		walls1.PlaceAtLoc(villageWallPlayerID, locations[0].X, locations[0].Z);
		int unitArmyID;
		int villageArmyID;
		// The village call takes metres converted from the site's fractions, while the trigger
		// call after it takes the raw fractions. Both calls must read the same locations entry.
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Large, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[0].X),
			Z = RandomMap.ZFractionToMeters(locations[0].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		// unitArmyID and villageArmyID are overwritten by every CreateCustomVillage call, so each
		// trigger call must come directly after the village it belongs to.
		UtilsCV_CreateVillageTriggersFromArmyNames("Large Village South", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[0].X, locations[0].Z, largeVillageData, false, null, VillageCaptured);
		// Wall rotation depends on the site: SEToNW for the south village, NWToSE for the north,
		// SWToNE for the west and NEToSW for the east.
		Grouping walls2 = new Grouping("Village North Walls", "Shared_Alliance/Alliance_VillageCenter_DiamondWall");
		walls2.SetGroupingPlaceOffMapOK();
		walls2.SetRotationType(GroupingRotationType.DiagonalNWToSE);
		walls2.SetRotateUnitOrientations();
		walls2.PlaceAtLoc(villageWallPlayerID, locations[1].X, locations[1].Z);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Large, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[1].X),
			Z = RandomMap.ZFractionToMeters(locations[1].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Large Village North", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[1].X, locations[1].Z, largeVillageData, false, null, VillageCaptured);
		Grouping walls3 = new Grouping("Village West Walls", "Shared_Alliance/Alliance_VillageCenter_DiamondWall");
		walls3.SetGroupingPlaceOffMapOK();
		walls3.SetRotationType(GroupingRotationType.DiagonalSWToNE);
		walls3.SetRotateUnitOrientations();
		walls3.PlaceAtLoc(villageWallPlayerID, locations[2].X, locations[2].Z);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Large, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[2].X),
			Z = RandomMap.ZFractionToMeters(locations[2].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Large Village West", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[2].X, locations[2].Z, largeVillageData, false, null, VillageCaptured);
		Grouping walls4 = new Grouping("Village East Walls", "Shared_Alliance/Alliance_VillageCenter_DiamondWall");
		walls4.SetGroupingPlaceOffMapOK();
		walls4.SetRotationType(GroupingRotationType.DiagonalNEToSW);
		walls4.SetRotateUnitOrientations();
		walls4.PlaceAtLoc(villageWallPlayerID, locations[3].X, locations[3].Z);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Large, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[3].X),
			Z = RandomMap.ZFractionToMeters(locations[3].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Large Village East", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[3].X, locations[3].Z, largeVillageData, false, null, VillageCaptured);
		RandomMap.SetStatusText("", .4f);

		// Small sites take compositions in index order: 4 A, 5 workshop, 6 B, 7 C, 8 workshop, 9
		// B, 10 C, 11 workshop, 12 A, 13 C, 14 workshop, 15 B. That uses A twice and B and C three
		// times each.
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[4].X),
			Z = RandomMap.ZFractionToMeters(locations[4].Z)
		}, villageUnitPlayerID, villageUnitsA, villageBuildingPlayerID, villageBuildingsA, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 4", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[4].X, locations[4].Z, smallVillageData, false, null, VillageCaptured);
		// Workshop villages pass mediumVillageData where the other small villages pass
		// smallVillageData, so they carry the medium resource amounts.
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[5].X),
			Z = RandomMap.ZFractionToMeters(locations[5].Z)
		}, villageUnitPlayerID, workshopVillageUnits, villageBuildingPlayerID, workshopVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 5", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[5].X, locations[5].Z, mediumVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[6].X),
			Z = RandomMap.ZFractionToMeters(locations[6].Z)
		}, villageUnitPlayerID, villageUnitsB, villageBuildingPlayerID, villageBuildingsB, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 6", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[6].X, locations[6].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[7].X),
			Z = RandomMap.ZFractionToMeters(locations[7].Z)
		}, villageUnitPlayerID, villageUnitsC, villageBuildingPlayerID, villageBuildingsC, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 7", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[7].X, locations[7].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[8].X),
			Z = RandomMap.ZFractionToMeters(locations[8].Z)
		}, villageUnitPlayerID, workshopVillageUnits, villageBuildingPlayerID, workshopVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 8", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[8].X, locations[8].Z, mediumVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[9].X),
			Z = RandomMap.ZFractionToMeters(locations[9].Z)
		}, villageUnitPlayerID, villageUnitsB, villageBuildingPlayerID, villageBuildingsB, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 9", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[9].X, locations[9].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[10].X),
			Z = RandomMap.ZFractionToMeters(locations[10].Z)
		}, villageUnitPlayerID, villageUnitsC, villageBuildingPlayerID, villageBuildingsC, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 10", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[10].X, locations[10].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[11].X),
			Z = RandomMap.ZFractionToMeters(locations[11].Z)
		}, villageUnitPlayerID, workshopVillageUnits, villageBuildingPlayerID, workshopVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 11", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[11].X, locations[11].Z, mediumVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[12].X),
			Z = RandomMap.ZFractionToMeters(locations[12].Z)
		}, villageUnitPlayerID, villageUnitsA, villageBuildingPlayerID, villageBuildingsA, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 12", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[12].X, locations[12].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[13].X),
			Z = RandomMap.ZFractionToMeters(locations[13].Z)
		}, villageUnitPlayerID, villageUnitsC, villageBuildingPlayerID, villageBuildingsC, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 13", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[13].X, locations[13].Z, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[14].X),
			Z = RandomMap.ZFractionToMeters(locations[14].Z)
		}, villageUnitPlayerID, workshopVillageUnits, villageBuildingPlayerID, workshopVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 14", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[14].X, locations[14].Z, mediumVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[15].X),
			Z = RandomMap.ZFractionToMeters(locations[15].Z)
		}, villageUnitPlayerID, villageUnitsB, villageBuildingPlayerID, villageBuildingsB, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Small Village 15", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[15].X, locations[15].Z, smallVillageData, false, null, VillageCaptured);
		RandomMap.SetStatusText("", .5f);
		// villageUnits and villageBuildings are cleared and refilled for the centre village; the
		// four large villages above have already been built from their earlier contents, so
		// reordering these steps would change those villages.
		villageUnits.Clear();
		villageBuildings.Clear();
		// The wonder is the centre's only building, at 0,0. Eight guard towers ring it, each about
		// 22 out on one axis and about 9 on the other.
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("Mn_Bldg_Wonder2", 0f, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     22f, 9f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     9f, 22f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     22f, -9f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     10f, -21f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     -22f, 9f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     -11f, 22f, 1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     -22f, -9f,      1, 0f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     -9f, -22f,      1, 0f));
		// The army groups pair up at the opposite corners 15,15 and -15,-15, and the two ballistas
		// sit on the other diagonal.
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hoplite",     15f, 15f,      6, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hoplite",     -15f, -15f,      6, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_gastrophes",     15f, 15f,      6, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_gastrophes",     -15f, -15f,      6, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_cav_hippikon",     15f, 15f,      4, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_cav_hippikon",     -15f, -15f,      4, 7f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_sie_ballista",     15f, -15f,      1, 1f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_sie_ballista",     -15f, 15f,      1, 1f));

		// The mesa grouping goes to player 0, placed 4 m lower on X and 7 m lower on Z than the
		// centre, with metres converted to fractions. Adding it to mClassVillages keeps resources
		// off it through avoidVillages later.
		Grouping villageMesa = new Grouping("Village Mesa", "Shared_Alliance/Alliance_VillageCenter_Mesa");
		villageMesa.SetGroupingPlaceOffMapOK();
		villageMesa.AddToClass(mClassVillages);
		villageMesa.PlaceAtLoc(0, locations[16].X - RandomMap.XMetersToFraction(4f), locations[16].Z - RandomMap.ZMetersToFraction(7f));
		// The main base grouping belongs to the wall player, 3 m lower on X than the centre, and
		// is also in mClassVillages.
		Grouping villageMesaBase = new Grouping("Village Center Buildings", "Shared_Alliance/Alliance_VillageCenter_MainBase");
		villageMesaBase.AddToClass(mClassVillages);
		villageMesaBase.PlaceAtLoc(villageWallPlayerID, locations[16].X - RandomMap.XMetersToFraction(3f), locations[16].Z - RandomMap.ZMetersToFraction(0f));

		// The centre village is built at Huge size with largeVillageData. Its trigger is the only
		// one given WonderControlled instead of VillageCaptured.
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Huge, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[16].X),
			Z = RandomMap.ZFractionToMeters(locations[16].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Large Village Middle", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[16].X, locations[16].Z, largeVillageData, false, null, WonderControlled);
		// The lists are cleared again so one composition can serve all four medium sites, 17 to
		// 20. The centre has already been built from the wonder contents.
		villageUnits.Clear();
		villageBuildings.Clear();
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("Van_Cap_StatueArcher",     0f,   0f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",      24f,    0f,    1,    1f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",      -24f,    0f,    1,    1f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",             -18f,    4f,    2,    4f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",             1f,    16f,    1,    3f));
		villageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_stables",           16f,    3f,    1,    1f));

		// Both unit groups are placed at 0,0. The two guard towers sit on the Z axis at ±24,
		// mirroring the lookout towers on the X axis.
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_cav_hippikon",    0f, 0f, 4, 8f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_toxotai",     0f, 0f, 6, 8f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",      0f,    -24f,    1,    1f));
		villageUnits.Add(new UtilsCV_ObjectLocationPair("gr_bldg_guardtower",     0f,    24f,    1,    1f));
		// Medium sites use the square wall grouping, and each one is built at Huge size with
		// mediumVillageData.
		Grouping walls5 = new Grouping("Village SouthEast Walls", "Shared_Alliance/Alliance_VillageCenter_SquareWall");
		walls5.SetGroupingPlaceOffMapOK();
		walls5.SetRotationType(GroupingRotationType.DiagonalSEToNW);
		walls5.SetRotateUnitOrientations();
		walls5.PlaceAtLoc(villageWallPlayerID, locations[17].X, locations[17].Z);

		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Huge, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[17].X),
			Z = RandomMap.ZFractionToMeters(locations[17].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Medium Village 1", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[17].X, locations[17].Z, mediumVillageData, false, null, VillageCaptured);
		Grouping walls6 = new Grouping("Village SouthWest Walls", "Shared_Alliance/Alliance_VillageCenter_SquareWall");
		walls6.SetGroupingPlaceOffMapOK();
		walls6.SetRotationType(GroupingRotationType.DiagonalSEToNW);
		walls6.SetRotateUnitOrientations();
		walls6.PlaceAtLoc(villageWallPlayerID, locations[18].X, locations[18].Z);

		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Huge, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[18].X),
			Z = RandomMap.ZFractionToMeters(locations[18].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Medium Village 2", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[18].X, locations[18].Z, mediumVillageData, false, null, VillageCaptured);
		Grouping walls7 = new Grouping("Village NorthEast Walls", "Shared_Alliance/Alliance_VillageCenter_SquareWall");
		walls7.SetGroupingPlaceOffMapOK();
		walls7.SetRotationType(GroupingRotationType.DiagonalSEToNW);
		walls7.SetRotateUnitOrientations();
		walls7.PlaceAtLoc(villageWallPlayerID, locations[19].X, locations[19].Z);

		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Huge, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[19].X),
			Z = RandomMap.ZFractionToMeters(locations[19].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Medium Village 3", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[19].X, locations[19].Z, mediumVillageData, false, null, VillageCaptured);
		Grouping walls8 = new Grouping("Village NorthWest Walls", "Shared_Alliance/Alliance_VillageCenter_SquareWall");
		walls8.SetGroupingPlaceOffMapOK();
		walls8.SetRotationType(GroupingRotationType.DiagonalSEToNW);
		walls8.SetRotateUnitOrientations();
		walls8.PlaceAtLoc(villageWallPlayerID, locations[20].X, locations[20].Z);

		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Huge, new Vector<float>() {
			X = RandomMap.XFractionToMeters(locations[20].X),
			Z = RandomMap.ZFractionToMeters(locations[20].Z)
		}, villageUnitPlayerID, villageUnits, villageBuildingPlayerID, villageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Medium Village 4", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, locations[20].X, locations[20].Z, mediumVillageData, false, null, VillageCaptured);
		RandomMap.SetStatusText("", .6f);

		// The two starting villages share one composition and mirror each other, at 0.155 and
		// 0.845 on both axes. They are not in locations, so the AI arrays and the spyglass reveals
		// leave them out.
		List<UtilsCV_ObjectLocationPair> startingVillageUnits;
		List<UtilsCV_ObjectLocationPair> startingVillageBuildings;
		startingVillageUnits = new List<UtilsCV_ObjectLocationPair>();
		startingVillageBuildings = new List<UtilsCV_ObjectLocationPair>();
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("Van_Cap_StatueArcher", 0f, 0f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",        -10f,    3f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",        -10f,    -4f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",        5f,    -11f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",    11f, 0f, 1, 1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_barracks",             -2f,    12f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",         12f,    14f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",         -12f,    12f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",         12f,    -12f,    1,    1f));
		startingVillageBuildings.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",         -12f,    -12f,    1,    1f));

		startingVillageUnits.Add(new UtilsCV_ObjectLocationPair("gr_inf_hypaspist",       -2f, -2f, 3, 3f));
		startingVillageUnits.Add(new UtilsCV_ObjectLocationPair("gr_arc_toxotai",           2f, 2f, 3, 3f));
		// As with the other villages, the village call gets metres and the trigger call gets
		// fractions. The literal .155 or .845 must match in both calls.
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(.155f),
			Z = RandomMap.ZFractionToMeters(.155f)
		}, villageUnitPlayerID, startingVillageUnits, villageBuildingPlayerID, startingVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Starting Village Bottom", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, .155f, .155f, smallVillageData, false, null, VillageCaptured);
		UtilsCV_CreateCustomVillage(UtilsCV_VillageSize.Small, new Vector<float>() {
			X = RandomMap.XFractionToMeters(.845f),
			Z = RandomMap.ZFractionToMeters(.845f)
		}, villageUnitPlayerID, startingVillageUnits, villageBuildingPlayerID, startingVillageBuildings, out unitArmyID, out villageArmyID, buildVillageAreas);
		UtilsCV_CreateVillageTriggersFromArmyNames("Starting Village Top", gatherAllPlayers, villageUnitPlayerID, villageBuildingPlayerID, unitArmyID, villageArmyID, .845f, .845f, smallVillageData, false, null, VillageCaptured);

		//AI stuffs
		bool firstOption = RandomMap.RandInt(0, 1) == 0;
		// 16 is the index of the centre entry in locations, and coordinates reach the AI in that
		// same order. Reordering locations would point the objective at a different site.
		int attackObjective = 16;
		// There are two separate coin flips. firstOption picks the beginVillageAttacks values: 13
		// and 9 when true, 6 and 10 when false. randomTimings gives the first enemy 60 and the
		// second 80 when true, and the reverse when false.
		bool randomTimings = RandomMap.RandInt(0, 1) == 0;
		for (int i = 0; i < numEnemyPlayers; i++) {
			// Each enemy gets its own trigger, firing on a timer of 10 + 2i, so enemy 0 fires at
			// 10 and enemy 1 at 12. Each trigger also grants 150 food, 150 wood and 150 gold.
			RandomMap.SwitchToTrigger(RandomMap.CreateTrigger("AI attack test" + i.ToString()));
			TriggerCondition_Timer(10f + i * 2f);
			TriggerEffect_GrantResources(enemyPlayerID[i], "food", 150);
			TriggerEffect_GrantResources(enemyPlayerID[i], "wood", 150);
			TriggerEffect_GrantResources(enemyPlayerID[i], "gold", 150);
			// initializeArrays receives the count first, 21 here. Then each site's X and Z are
			// pushed in list order, so the AI's arrays match locations index for index.
			TriggerEffect_AIFunc(enemyPlayerID[i], "initializeArrays", locations.Count);
			foreach (var tLocation in locations) {
				// Metres are cast to int, which drops the fractional part; for example, 123.9
				// becomes 123.
				TriggerEffect_AIFunc(enemyPlayerID[i], "addXCoord", (int) RandomMap.XFractionToMeters(tLocation.X));
				TriggerEffect_AIFunc(enemyPlayerID[i], "addZCoord", (int) RandomMap.ZFractionToMeters(tLocation.Z));
			}
			// The attack order is built from locations.Count and pushed one entry at a time, after
			// all the coordinates.
			var attackOrder = GenerateRandomAttackIndexList(locations.Count);
			for (int i2 = 0; i2 < attackOrder.Count; i2++) {
				TriggerEffect_AIFunc(enemyPlayerID[i], "addRandomIndex", attackOrder[i2]);
			}
			// The target is the village unit player. aiMaxVillageConquerDistance and
			// aiAttackCheckInterval come from class fields, while the gather time is fixed at
			// 60000.
			TriggerEffect_AIFunc(enemyPlayerID[i], "setPlayerToAttack", villageUnitPlayerID);
			TriggerEffect_AIFunc(enemyPlayerID[i], "setMaxVillageDistance", aiMaxVillageConquerDistance);
			TriggerEffect_AIFunc(enemyPlayerID[i], "setAttackCheckInterval", aiAttackCheckInterval);
			TriggerEffect_AIFunc(enemyPlayerID[i], "setAttackPlanGatherTime", 60000);
			// Only the first and second enemy indices get a pop requirement and an objective. Any
			// other enemy index reaches the else branch and is passed -1.
			if (i == firstEnemyIndex) {
				TriggerEffect_AIFunc(enemyPlayerID[i], "setRequiredMilitaryPopForObjective", randomTimings ? 60 : 80);
				TriggerEffect_AIFunc(enemyPlayerID[i], "setObjectiveVillageID", attackObjective);
				TriggerEffect_AIFunc(enemyPlayerID[i], "beginVillageAttacks", firstOption ? 13 : 6);
			}
			else if (i == secondEnemyIndex) {
				TriggerEffect_AIFunc(enemyPlayerID[i], "setRequiredMilitaryPopForObjective", randomTimings ? 80 : 60);
				TriggerEffect_AIFunc(enemyPlayerID[i], "setObjectiveVillageID", attackObjective);
				TriggerEffect_AIFunc(enemyPlayerID[i], "beginVillageAttacks", firstOption ? 9 : 10);
			}
			else {
				TriggerEffect_AIFunc(enemyPlayerID[i], "beginVillageAttacks", -1);
			}
		}

		RandomMap.SetStatusText("", .7f);
		// Reveal trigger, run at start. Each enemy gets one SpyglassRevealer at every site, so two
		// enemies get 21 × 2 = 42 units.
		RandomMap.CreateTrigger("spyglass");
		RandomMap.SetTriggerRunImmediately(true);
		for (int i = 0; i < locations.Count; i++) {
			string tLoc = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(locations[i].X), RandomMap.ZFractionToMeters(locations[i].Z));
			for (int i2 = 0; i2 < numEnemyPlayers; i2++) {
				TriggerEffect_UnitCreate(enemyPlayerID[i2], "SpyglassRevealer", tLoc);
			}
		}
		// Each human gets four AttackRevealers at the corners of a 20 m square around the map
		// centre, ±10 m on both axes. The four strings do not depend on the loop index, so they
		// are rebuilt with the same values for each human.
		for (int i2 = 0; i2 < numHumanPlayers; i2++) {
			string tLoc = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(0.5f) + 10f, RandomMap.ZFractionToMeters(0.5f) + 10f);
			string tLoc2 = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(0.5f) - 10f, RandomMap.ZFractionToMeters(0.5f) - 10f);
			string tLoc3 = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(0.5f) - 10f, RandomMap.ZFractionToMeters(0.5f) + 10f);
			string tLoc4 = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(0.5f) + 10f, RandomMap.ZFractionToMeters(0.5f) - 10f);
			TriggerEffect_UnitCreate(humanPlayerID[i2], "AttackRevealer", tLoc);
			TriggerEffect_UnitCreate(humanPlayerID[i2], "AttackRevealer", tLoc2);
			TriggerEffect_UnitCreate(humanPlayerID[i2], "AttackRevealer", tLoc3);
			TriggerEffect_UnitCreate(humanPlayerID[i2], "AttackRevealer", tLoc4);
			// These changes apply to the human players' protos: 20 for SpyglassRevealer LOS, 40
			// for AttackRevealer LOS, and -15 for AttackRevealer Lifespan.
			TriggerEffect_ModifyProtounit(humanPlayerID[i2], "SpyglassRevealer", ModifyProtoUnitFields.LOS, 20f);
			TriggerEffect_ModifyProtounit(humanPlayerID[i2], "AttackRevealer", ModifyProtoUnitFields.LOS, 40f);
			TriggerEffect_ModifyProtounit(humanPlayerID[i2], "AttackRevealer", ModifyProtoUnitFields.Lifespan, -15f);
		}

		// civCheck is 0 for civ ID 3 and 1 otherwise, and each reduction is multiplied by it. A
		// civ 3 side therefore gets no training-time change, since any reduction r gives r × 0 =
		// 0.
		foreach (var player in gatherAllPlayers) {
			float civCheck = RandomMap.GetCivID(RandomMap.GetPlayerCiv(player)) == 3 ? 0f : 1f;
			UtilsCT_ModifyUnitTrainTime(player, UtilsCH_GetInfantryMilitaryUnits(player), infantryTrainingTimeReduction * civCheck);
			UtilsCT_ModifyUnitTrainTime(player, UtilsCH_GetArcheryMilitaryUnits(player), archeryTrainingTimeReduction * civCheck);
			UtilsCT_ModifyUnitTrainTime(player, UtilsCH_GetCavalryMilitaryUnits(player), cavalryTrainingTimeReduction * civCheck);
			UtilsCT_ModifyUnitTrainTime(player, UtilsCH_GetSiegeMilitaryUnits(player), siegeTrainingTimeReduction * civCheck);
			UtilsCT_ModifyUnitTrainTime(player, UtilsCH_GetSpecialMilitaryUnits(player), specialUnitTrainingTimeReduction * civCheck);
		}

		//Class based constraint production
		RandomMap.SetStatusText("", .8f);
		// Classes and constraints are created here, after all villages and starting units are
		// placed. This comes before the resource placers read constraint fields such as
		// mAvoidForest.
		createRandomMapClasses();
		// The distances are passed by position, mixing named fields and literals, so their order
		// must match the parameter order of createMapConstraints.
		createMapConstraints(
			cAvoidForestDist, cAvoidHillDist, cBerryVsForestDist, cBigForestVsBigForestDist, cCliffAvoidWaterDist,
			cDangerousVsDangerousDist, cDangerousVsForestDist, cDeerPlayerGroupingConstraint, cDeerVsDeerDist,
			cFarPlayerConstraintDist, 25f, cForestAvoidWaterDist, 30f, 30f, 55f, 25f, cPredatorVsForestDist,
			cPredatorVsPredatorDist, cQuestTargetConstraintDist, cShortAvoidCliffDist, 55f, 1
		);
		//New Class Constraints
		Constraint avoidVillages = new ClassDistanceConstraint("avoid Villages", mClassVillages, 3f);
		// Resources keep 3 from villages, 15 from the starting armies in tempStart, and 10 from
		// the path class, and they also avoid forest through mAvoidForest.
		Constraint avoidStarts = new ClassDistanceConstraint("avoid Starts", tempStart, 15f);
		Constraint avoidPath = new ClassDistanceConstraint("avoid path", mClassPath, 10f);
		// This list is shared and edited between placers, so each placer uses the constraints
		// present at its call. Hills get the base four, and forests add forest-vs-forest, which
		// berries no longer have. Gold adds gold-vs-gold, stone adds stone-vs-stone on top of
		// that, and stragglers swap forest avoidance for mAvoidAll.
		List<Constraint> constraintsForResources = new List<Constraint>();
		//New Constraints
		constraintsForResources.Add(avoidStarts);
		constraintsForResources.Add(avoidVillages);
		constraintsForResources.Add(mAvoidForest);
		constraintsForResources.Add(avoidPath);

		//Hills
		createHills(constraintsForResources, "hills", numHills, 400, 600, .6f, .8f, 10, 15, 2, 4, 10f, 20f, 2f, 4f, 5f, 2);
		//Forests
		constraintsForResources.Add(mForestVsForest);
		// Forest patch area is sized from 220 to 260 tiles, converted to map fractions, with
		// forestType as the forest kind.
		createForest(constraintsForResources, "forest", numForests, RandomMap.AreaTilesToFraction(220), RandomMap.AreaTilesToFraction(260), forestType, .5f, 0, 0, 2, 4, 4f, 10f, 0.25f, 10, -1f, -1f, false, 0f, true);
		// Removed right after forests, so berries and later items avoid forest only through
		// mAvoidForest, without the forest-to-forest spacing rule.
		constraintsForResources.Remove(mForestVsForest);
		//Berries
		createBerryTrees(constraintsForResources, "berries", numBerryTrees, 6, 0, .5f, .5f, .5f);
		//Gold
		constraintsForResources.Add(mGoldVsGold);
		createGoldMine(constraintsForResources, "gold", numGoldMines, 0f, .5f, .5f, .5f, mapMineSizes.eMaxMine);
		//Stone
		constraintsForResources.Add(mStoneVsStone);
		// mGoldVsGold is still in the list at this point, so stone mines also keep the
		// gold-vs-gold spacing.
		createStoneMine(constraintsForResources, "stone", numStoneMines, 0f, .5f, .5f, .5f, mapMineSizes.eMaxMine);
		// Both mine rules and mAvoidForest are removed before stragglers, and mAvoidAll is added.
		// Straggler trees still keep the start, village and path distances.
		constraintsForResources.Remove(mStoneVsStone);
		constraintsForResources.Remove(mGoldVsGold);
		constraintsForResources.Remove(mAvoidForest);
		constraintsForResources.Add(mAvoidAll);
		createStragglerTrees(constraintsForResources, "stragglers", numStragglerTrees, 0f, .5f, .5f, .5f);
		// A second immediate trigger calls ResetAllBlackmap, after the reveal units were set up in
		// the spyglass trigger.
		RandomMap.CreateTrigger("Reset blackmap");
		RandomMap.SetTriggerRunImmediately(true);
		TriggerEffect_ResetAllBlackmap();
		// Both enemies get VillagesCapturedBoost with the same arguments, 2 and 5000, while the
		// human sides get none.
		VillagesCapturedBoost(enemyPlayerID[firstEnemyIndex], 2, 5000);
		VillagesCapturedBoost(enemyPlayerID[secondEnemyIndex], 2, 5000);
		// The final status sets the text to "Done." at full progress, 1.
		RandomMap.SetStatusText("Done.", 1f);
	}
}
