/*
 * Builds the trigger logic and layout data for a map script where human slots 1 and 4 face
 * computer slots 2 and 3 over capturable villages and a wonder. The fields hold terrain and animal
 * lookups, technology id tables and per-slot arrays; an entry at index i in each per-slot array
 * belongs to the player at index i of the matching ID array. VillagesCapturedBoost and
 * VillageCaptured each create triggers that grant resources once a condition holds.
 * WonderControlled makes every enemy resign when a human controls the wonder.
 * CreateVillageHuntDualFactoryVillage returns the building and unit lists that make up one
 * village.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Public so other parts of the class can fill these lookups, keyed by terrain name and by
    /// picker region type.
    /// </summary>
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Has eight entries, the same as the row count of each of the three tables below. Adding a row
    /// to one table means adding it to all four so they stay aligned by index.
    /// </summary>
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    private int[,] m_TechData_Age = new int[,] { { 0, 1, 2 }, { 110, 111, 112 }, { 773, 774, 775 }, { 830, 831, 832 }, { 1917, 1918, 1919 }, { 1483, 1418, 1419 }, { 1573, 1574, 1575 }, { 2365, 2366, 2367 } };
    private int[,] m_TechData_ChampionAge = new int[,] { { 0, 1498, 1179 }, { 110, 111, 112 }, { 1777, 1499, 1181 }, { 1757, 1500, 1180 }, { 1917, 1992, 1993 }, { 1483, 1501, 1505 }, { 1744, 1646, 1648 }, { 2365, 2467, 2468 } };
    /// <summary>
    /// Shares the eight-row, three-column shape of the two tables above. Only rows 1 and 5 carry
    /// ids here; every other slot holds -1.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[,] { { -1, -1, -1 }, { 442, 443, 444 }, { -1, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 }, { 1484, -1, -1 }, { -1, -1, -1 }, { -1, -1, -1 } };
    private int _gtCurrentTrackingIndex = 1001;
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// The three nugget arrays each have five entries, so an index into one can be used on the
    /// other two.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    public Class mClassVillages = new Class("Class Villages");
    private mapLoaderMapTypes[] skirmishMapTypes = new mapLoaderMapTypes[]
    {
        mapLoaderMapTypes.eOasisMapType, mapLoaderMapTypes.eCoastalMapType, mapLoaderMapTypes.eBlackForestMapType,
        mapLoaderMapTypes.eEqualFootingMapType, mapLoaderMapTypes.eBigIslandMapType, mapLoaderMapTypes.eDuelingIslandsMapType,
        mapLoaderMapTypes.eTreasureIslandMapType, mapLoaderMapTypes.eShelteredPassMapType, mapLoaderMapTypes.eMountainCrossingMapType,
        mapLoaderMapTypes.eKingOfTheHillMapType, mapLoaderMapTypes.eBanditCanyonMapType, mapLoaderMapTypes.eArabiaMapType,
        mapLoaderMapTypes.eWoodlandMazeMapType, mapLoaderMapTypes.eWetlandsMapType, mapLoaderMapTypes.eFertileValleyMapType,
        mapLoaderMapTypes.eGoldRushMapType, mapLoaderMapTypes.eNoMansLandMapType, mapLoaderMapTypes.eResourceWarMapType,
        mapLoaderMapTypes.eSwampPassMapType, mapLoaderMapTypes.eHighlandsMapType, mapLoaderMapTypes.eGreatLakeMapType,
        mapLoaderMapTypes.eMarshlandsMapType, mapLoaderMapTypes.ePersianQuarriesMapType, mapLoaderMapTypes.eWildwoodsMapType,
        mapLoaderMapTypes.eBabylonianBasinMapType, mapLoaderMapTypes.eSavannahMapType, mapLoaderMapTypes.eNewInlandMapType,
        mapLoaderMapTypes.eTwizzletopMountainMapType, mapLoaderMapTypes.eLowlandGrovesMapType, mapLoaderMapTypes.eWateringHoleMapType,
        mapLoaderMapTypes.eGhostLakeMapType, mapLoaderMapTypes.eTundraMapType, mapLoaderMapTypes.eAcropolisMapType,
        mapLoaderMapTypes.eBanditHideoutMapType, mapLoaderMapTypes.eCampLagoonMapType, mapLoaderMapTypes.eFourLakesMapType,
        mapLoaderMapTypes.eHillFortMapType, mapLoaderMapTypes.eOverpassMapType, mapLoaderMapTypes.eRiverNileMapType,
        mapLoaderMapTypes.eSpiralValleyMapType, mapLoaderMapTypes.eTeutoburgForestMapType, mapLoaderMapTypes.eGrasslandsMapType,
        mapLoaderMapTypes.eRandomMapType
    };
    /// <summary>
    /// Index 0 pairs player 1 with enemy player 2, and index 1 pairs player 4 with enemy player 3,
    /// across all the per-slot arrays below.
    /// </summary>
    private int[] humanPlayerID = new int[] { 1, 4 };
    private int[] humanPlayerStartingAge = new int[] { 2, 2 };
    private int[] enemyPlayerID = new int[] { 2, 3 };
    private int[] enemyPlayerStartingAge = new int[] { 2, 2 };
    /// <summary>
    /// Read as X/Z pairs by index: the humans sit at (0.1, 0.1) and (0.9, 0.9) and the enemies at
    /// (0.1, 0.9) and (0.9, 0.1), so each side holds one diagonal.
    /// </summary>
    private float[] humanPlayerStartLocX = new float[] { 0.1f, 0.9f };
    private float[] humanPlayerStartLocZ = new float[] { 0.1f, 0.9f };
    private float[] enemyPlayerStartLocX = new float[] { 0.1f, 0.9f };
    private float[] enemyPlayerStartLocZ = new float[] { 0.9f, 0.1f };
    /// <summary>
    /// Per slot, humans start with 8 infantry and 4 ranged units (12 in all), and enemies start
    /// with 9 and 7 (16 in all), all drawn from ages 2 to 3.
    /// </summary>
    private int[] infantryStartingUnitMinAgeHuman = new int[] { 2, 2 };
    private int[] infantryStartingUnitMaxAgeHuman = new int[] { 3, 3 };
    private int[] infantryStartingUnitCountHuman = new int[] { 8, 8 };
    private int[] rangedStartingUnitMinAgeHuman = new int[] { 2, 2 };
    private int[] rangedStartingUnitMaxAgeHuman = new int[] { 3, 3 };
    private int[] rangedStartingUnitCountHuman = new int[] { 4, 4 };
    private int[] infantryStartingUnitMinAgeEnemy = new int[] { 2, 2 };
    private int[] infantryStartingUnitMaxAgeEnemy = new int[] { 3, 3 };
    private int[] infantryStartingUnitCountEnemy = new int[] { 9, 9 };
    private int[] rangedStartingUnitMinAgeEnemy = new int[] { 2, 2 };
    private int[] rangedStartingUnitMaxAgeEnemy = new int[] { 3, 3 };
    private int[] rangedStartingUnitCountEnemy = new int[] { 7, 7 };

    /// <summary>
    /// Builds a trigger for one player that grants ResourceBoost of each of food, wood and gold
    /// when its condition holds. For example, a boost of 500 gives 500 of each, 1500 in total.
    /// </summary>
    public void VillagesCapturedBoost(int PlayerID, int RemainingVillages, int ResourceBoost) {

        SwitchToTrigger(CreateTrigger($"VillagesCapturedBoost_P{PlayerID}"));

        // Counts the village building player's remaining statue archers, one per village, so the
        // boost fires once that count drops to RemainingVillages or fewer; with a limit of 2,
        // capturing down to two uncaptured villages releases the grant.
        TriggerCondition_PlayerUnitCount(villageBuildingPlayerID, "Van_Cap_StatueArcher", "<=", RemainingVillages);

        TriggerEffect_GrantResources(PlayerID, "food", ResourceBoost);
        TriggerEffect_GrantResources(PlayerID, "wood", ResourceBoost);
        TriggerEffect_GrantResources(PlayerID, "gold", ResourceBoost);

    }
    
    public void VillageCaptured(string trigName, int playerID, bool coop, List<List<int>> teams)
    {
        // This runs before SwitchToTrigger, so the flag is set on whichever trigger is current
        // when the method is called. That is the trigger that fires on capture, and it turns on
        // the trickle trigger created below.
        TriggerEffect_QuestVarSet($"{trigName} Get Resources", 1);

        SwitchToTrigger(CreateTrigger($"{trigName} Resource Trickle"));
        // Looping makes the trickle repeat on every timer interval instead of paying out once.
        SetTriggerLoop(true);

        // Both conditions must hold, so no payout happens until the capture has set the flag to 1,
        // and after that one payout happens per interval.
        TriggerCondition_QuestVarCheck($"{trigName} Get Resources", "==", 1);
        TriggerCondition_Timer(capturedVillageTrickleInterval);

        // This branch applies when the second human slot is played by a human and the capturer is
        // a computer player. For example, if player 4 is human and player 2 captures, player 2
        // gets capturedVillageTrickleAmountCoopEnemy of each resource per interval. In every other
        // case, including any human capture, the standard amount is paid.
        if (IsPlayerHuman(humanPlayerID[secondHumanIndex]) && !IsPlayerHuman(playerID))
        {
            TriggerEffect_GrantResources(playerID, "wood", capturedVillageTrickleAmountCoopEnemy);
            TriggerEffect_GrantResources(playerID, "food", capturedVillageTrickleAmountCoopEnemy);
            TriggerEffect_GrantResources(playerID, "gold", capturedVillageTrickleAmountCoopEnemy);
        }
        else
        {
            TriggerEffect_GrantResources(playerID, "wood", capturedVillageTrickleAmount);
            TriggerEffect_GrantResources(playerID, "food", capturedVillageTrickleAmount);
            TriggerEffect_GrantResources(playerID, "gold", capturedVillageTrickleAmount);
        }
    }

    public void WonderControlled(string trigName, int playerID, bool coop, List<List<int>> teams)
    {
        // a human controls the wonder: the computer enemies resign

        if(IsPlayerHuman(playerID))
        {
            // numEnemyPlayers matches the two entries of enemyPlayerID; adding an enemy slot needs
            // it raised too.
            for(int i=0; i < numEnemyPlayers; i++)
            {
                TriggerEffect_AIFunc(enemyPlayerID[i], "ForcedResign", 1);
            }

        }

    }

    public void CreateVillageHuntDualFactoryVillage(string unit1,string unit2, int unit1Count, int unit2Count,string factory1,string factory2, out List<UtilsCV_ObjectLocationPair> unitArmy, out List<UtilsCV_ObjectLocationPair> buildingArmy)
    {
        // Offsets are relative to the village centre. The statue archer at (0, 0) is the unit that
        // VillagesCapturedBoost counts, one per village.
        buildingArmy = new List<UtilsCV_ObjectLocationPair>();

        // Statue Archers
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("Van_Cap_StatueArcher",0,0));

        // Bases of towers
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",14,14));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",-14,14));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",14,-14));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_lookouttower",-14,-14));

        // houses
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",-14,-2,1,2));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",-8,-15,1,2));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair("gr_bldg_house",2,-14,2,4));

        // 2 factories (which define how powerful the place is)
        buildingArmy.Add(new UtilsCV_ObjectLocationPair(factory1,14,2));
        buildingArmy.Add(new UtilsCV_ObjectLocationPair(factory2,2,14));

        // Both unit groups are placed at the centre. The caller sets how many of each to place,
        // and both groups take 6 as their fifth argument.
        unitArmy = new List<UtilsCV_ObjectLocationPair>();
        unitArmy.Add(new UtilsCV_ObjectLocationPair(unit1,0,0,unit1Count,6));
        unitArmy.Add(new UtilsCV_ObjectLocationPair(unit2,0,0,unit2Count,6));
    }

}
