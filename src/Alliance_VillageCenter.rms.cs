public partial class RMScript : RandomMap {
    /// <summary>
    /// Builds one village around a center given in meters. It creates a village army and a unit
    /// army, places each building and each unit at the center plus its offset, adds a defend
    /// trigger for the units, optionally builds a village area, and advances the village counter.
    /// Both out army IDs are assigned before the loops, so callers get valid IDs even when both
    /// lists are empty. With a village radius of 20, an entry offset by (14, -14) is placed, while
    /// one offset by (25, 0) is skipped with an Info message.
    /// </summary>
    public void UtilsCV_CreateCustomVillage(RMScript.UtilsCV_VillageSize size, RMScript.Vector<float> center, int unitPlayerID, System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> unitsToKill, int villagePlayerID, System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> buildingsToConvert, out int unitArmyID, out int villageArmyID, bool buildAreas) {
        // This prefix goes into every army, object definition, trigger and area name made below.
        // Names stay distinct between villages only because m_CurrentVillageID is incremented at
        // the end of this method.
        string villageBase = "Village " + m_CurrentVillageID.ToString();
        villageArmyID = RandomMap.CreateArmy(villagePlayerID, villageBase + " village army");
        unitArmyID = RandomMap.CreateArmy(unitPlayerID, villageBase + " unit army");
        // This one value does three jobs. It is the half-width of the square that offsets must fit
        // inside, it is passed as both radii of the defend plan, and it is halved to size the
        // optional area.
        int villageRadius = UtilsCV_GetVillageSize(size);
        for (int i = 0; i < buildingsToConvert.Count; i++) {
            RMScript.UtilsCV_ObjectLocationPair buildingLoc = buildingsToConvert[i];
            // Each axis is tested separately, so the allowed region is a square, not a circle.
            // With radius 14, an offset of (14, 14) passes even though it lies about 19.8 m from
            // the center, because only values strictly greater than the radius are rejected.
            if (System.Math.Abs(buildingLoc.LocationOffset.X) > villageRadius || System.Math.Abs(buildingLoc.LocationOffset.Z) > villageRadius) {
                RandomMap.Info("Building " + i.ToString() + " has an offset larger than the specified size and will not be placed.");
                continue;
            }
            // Each entry gets its own ObjectDef, named with its list index. A skipped entry leaves
            // a gap in the numbering, but names never collide.
            ObjectDef buildingDef = new ObjectDef(villageBase + " Building " + i.ToString());
            buildingDef.AddItem(buildingLoc.ObjectName, buildingLoc.ObjectCount, buildingLoc.ClusterDistance);
            // Both the minimum and maximum distance are set to zero before PlaceAtLoc. Only the
            // entry's own cluster distance is left to spread several items of one entry apart.
            buildingDef.SetMaxDistance(0f);
            buildingDef.SetMinDistance(0f);
            // Center and offset are added in meters and then converted, because PlaceAtLoc takes
            // map fractions.
            buildingDef.PlaceAtLoc(villagePlayerID, RandomMap.XMetersToFraction(center.X + buildingLoc.LocationOffset.X), RandomMap.ZMetersToFraction(center.Z + buildingLoc.LocationOffset.Z), 1);
            // Everything this definition placed is collected, by its mID, into the army owned by
            // villagePlayerID. That is the army the trigger method converts to the winner in one
            // effect.
            RandomMap.AddUnitsToArmy(villagePlayerID, villageArmyID, buildingDef.mID);
        }
        // This loop mirrors the building loop, but its objects belong to unitPlayerID and join the
        // unit army. The conquer triggers wait for that army to be dead.
        for (int i = 0; i < unitsToKill.Count; i++) {
            RMScript.UtilsCV_ObjectLocationPair unitLoc = unitsToKill[i];
            if (System.Math.Abs(unitLoc.LocationOffset.X) > villageRadius || System.Math.Abs(unitLoc.LocationOffset.Z) > villageRadius) {
                RandomMap.Info("Unit " + i.ToString() + " has an offset larger than the specified size and will not be placed.");
                continue;
            }
            ObjectDef unitDef = new ObjectDef(villageBase + " Unit " + i.ToString());
            unitDef.AddItem(unitLoc.ObjectName, unitLoc.ObjectCount, unitLoc.ClusterDistance);
            unitDef.SetMaxDistance(0f);
            unitDef.SetMinDistance(0f);
            unitDef.PlaceAtLoc(unitPlayerID, RandomMap.XMetersToFraction(center.X + unitLoc.LocationOffset.X), RandomMap.ZMetersToFraction(center.Z + unitLoc.LocationOffset.Z), 1);
            RandomMap.AddUnitsToArmy(unitPlayerID, unitArmyID, unitDef.mID);
        }
        // Here the center is already in meters, so no conversion is needed. The trigger methods
        // below receive fractions instead and convert back.
        string centerLoc = RandomMap.GetTriggerLocationString(center.X, center.Z);
        // SwitchToTrigger makes the new trigger current. The two TriggerEffect calls that follow
        // are attached to whichever trigger is current, so they must come after this line.
        RandomMap.SwitchToTrigger(RandomMap.CreateTrigger(villageBase + " Army Defend"));
        TriggerEffect_AICreateDefendPlan(unitPlayerID, unitArmyID, villageBase + " Defend", centerLoc, villageRadius, 5, villageRadius);
        TriggerEffect_ArmySetStance(unitPlayerID, unitArmyID, "Defensive");
        // For radius 20 the area is given 10 m on each axis, converted to fractions. Coherence 1.0
        // is used, and warnings are off so a failed build passes silently. Membership in
        // mClassVillages lets class distance constraints refer to villages.
        if (buildAreas) {
            Area villageArea = new Area(villageBase + " area");
            villageArea.SetLocation(RandomMap.XMetersToFraction(center.X), RandomMap.ZMetersToFraction(center.Z));
            villageArea.SetSize(RandomMap.XMetersToFraction(villageRadius / 2.0f), RandomMap.ZMetersToFraction(villageRadius / 2.0f));
            villageArea.SetCoherence(1.0f);
            villageArea.SetWarnFailure(false);
            villageArea.AddToClass(mClassVillages);
            villageArea.Build();
        }
        // The increment happens only after every name above has been built, so all objects of one
        // village share one number.
        m_CurrentVillageID += 1;
    }
    /// <summary>
    /// Wires one-shot conquest triggers for a village whose buildings are an army. Positions arrive
    /// as map fractions. An AIStart marker owned by player 0 is placed at the location, and its
    /// unit ID centers every area check. Each conquer trigger needs three things: the guard army
    /// dead, no guard units within range, and the shared "Conquered" flag still 0. When several
    /// occupiers are possible, it also needs this conquerer to be the only one present. Its effects
    /// convert the village army, set the flag, grant resources and may reveal the spot.
    /// </summary>
    public void UtilsCV_CreateVillageTriggersFromArmyNames(string villageName, System.Collections.Generic.List<int> conquerers, int unitPlayerID, int villagePlayerID, int unitArmy, int villageArmy, float xLoc, float zLoc, RMScript.UtilsCV_VillageDataSet data, bool coop, System.Collections.Generic.List<System.Collections.Generic.List<int>> teams, RMScript.AdditionalTriggerEffectsHandler triggerFunc) {
        // xLoc and zLoc are fractions, so they are turned back into meters for the trigger
        // location string.
        string locString = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(xLoc), RandomMap.ZFractionToMeters(zLoc));
        // Occupancy tracking is skipped when only one side can take the village. For example, with
        // conquerers {1, 2}, coop on and teams {{1, 2}}, this is true and no Occupy toggles are
        // built.
        bool oneOccupierReq = conquerers.Count == 1 || (coop && teams.Count == 1);
        ObjectDef o = new ObjectDef(villageName + " center");
        o.AddItem("AIStart", 1, 0.0f);
        o.PlaceAtLoc(0, xLoc, zLoc, 1);
        // Index 0 is the single AIStart unit placed just above. The search radius around it is
        // 1.25 × VillageSize, so a size of 20 checks within 25.
        int centerUnitID = o.GetUnitPlaced(0);
        if (!oneOccupierReq) {
            foreach (int conquerer in conquerers) {
                string triggerName = villageName + " Player " + conquerer.ToString() + " Occupy";
                // Both triggers are created before either is configured, so each one can name the
                // other in FireEvent.
                int occupyVariableTrigger0 = RandomMap.CreateTrigger(triggerName + " False");
                int occupyVariableTrigger1 = RandomMap.CreateTrigger(triggerName + " True");
                // The "False" trigger starts active and the "True" one starts inactive. Each fires
                // when its condition holds, writes the quest variable and hands over to the other.
                // The variable therefore flips between 0 and 1 as the conquerer's units leave or
                // enter the area.
                RandomMap.SwitchToTrigger(occupyVariableTrigger0);
                RandomMap.SetTriggerActive(true);
                TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Unit", data.VillageSize * 1.25f, "==", 0);
                TriggerEffect_QuestVarSet(triggerName, 0);
                TriggerEffect_FireEvent(occupyVariableTrigger1);
                RandomMap.SwitchToTrigger(occupyVariableTrigger1);
                RandomMap.SetTriggerActive(false);
                TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Unit", data.VillageSize * 1.25f, ">=", 1);
                TriggerEffect_QuestVarSet(triggerName, 1);
                TriggerEffect_FireEvent(occupyVariableTrigger0);
            }
        }
        // A single flag is shared by all conquerers. The first conquer trigger to fire sets it to
        // 1, and the ==0 check in every other conquer trigger then blocks it, so a village is
        // taken once.
        string doneConquering = villageName + " Conquered";
        foreach (int conquerer in conquerers) {
            string conquerTriggerName = villageName + " Player " + conquerer.ToString() + " Conquer";
            RandomMap.SwitchToTrigger(RandomMap.CreateTrigger(conquerTriggerName));
            RandomMap.SetTriggerPriority(3);
            TriggerCondition_ArmyIsDead(unitPlayerID, unitArmy);
            // Besides the guard army being dead, no unit of the guard player may remain near the
            // marker.
            TriggerCondition_UnitsInArea(centerUnitID, unitPlayerID, "Unit", data.VillageSize * 1.25f, "==", 0);
            TriggerCondition_QuestVarCheck(doneConquering, "==", 0);
            if (!oneOccupierReq) {
                TriggerCondition_QuestVarCheck(villageName + " Player " + conquerer.ToString() + " Occupy", "==", 1);
                // Each other conquerer's Occupy flag must be 0. If players 1 and 2 both have units
                // in range, neither trigger fires until one of them leaves.
                foreach (int otherConquerer in conquerers) {
                    if (otherConquerer != conquerer) TriggerCondition_QuestVarCheck(villageName + " Player " + otherConquerer.ToString() + " Occupy", "==", 0);
                }
            }
            TriggerEffect_ArmyConvert(villagePlayerID, villageArmy, conquerer);
            TriggerEffect_QuestVarSet(doneConquering, 1);
            // In coop, resources are split with integer division within every team that lists the
            // conquerer. For example, 1000 food over 3 players gives 333 each. A conquerer listed
            // in no team gives no grants at all on this path.
            if (coop) {
                foreach (System.Collections.Generic.List<int> team in teams) {
                    if (team.Contains(conquerer)) {
                        int foodSplit = data.GrantedFood / team.Count;
                        int woodSplit = data.GrantedWood / team.Count;
                        int goldSplit = data.GrantedGold / team.Count;
                        int stoneSplit = data.GrantedStone / team.Count;
                        foreach (int player in team) {
                            TriggerEffect_GrantResources(player, "food", foodSplit);
                            TriggerEffect_GrantResources(player, "wood", woodSplit);
                            TriggerEffect_GrantResources(player, "gold", goldSplit);
                            TriggerEffect_GrantResources(player, "stone", stoneSplit);
                        }
                    }
                }
            } else {
                // Outside coop, the conquerer alone receives the full amounts from data.
                TriggerEffect_GrantResources(conquerer, "food", data.GrantedFood);
                TriggerEffect_GrantResources(conquerer, "wood", data.GrantedWood);
                TriggerEffect_GrantResources(conquerer, "gold", data.GrantedGold);
                TriggerEffect_GrantResources(conquerer, "stone", data.GrantedStone);
            }
            // When a non-human player takes the village, each human in the conquerer list gets a
            // SpyglassRevealer at the village. The capturing player is skipped because it is not
            // human.
            if (!RandomMap.IsPlayerHuman(conquerer)) {
                foreach (int player in conquerers) {
                    if (RandomMap.IsPlayerHuman(player)) TriggerEffect_UnitCreate(player, "SpyglassRevealer", locString);
                }
            }
            // The callback runs while the conquer trigger is still current, so any effects it adds
            // attach to this trigger.
            if (triggerFunc != null) triggerFunc(conquerTriggerName, conquerer, coop, teams);
        }
    }
    /// <summary>
    /// This overload passes "Unit" as the capture unit type for human conquerers.
    /// </summary>
    public void UtilsCV_CreateLoopingVillageTriggersFromArmyNames(string villageName, System.Collections.Generic.List<int> conquerers, int unitPlayerID, int villagePlayerID, int unitArmy, int villageUnitID, float xLoc, float zLoc, RMScript.UtilsCV_VillageDataSet data, bool coop, System.Collections.Generic.List<System.Collections.Generic.List<int>> teams, RMScript.AdditionalTriggerEffectsHandler triggerFunc, bool ignoreBuildingsForOccupation) {
        UtilsCV_CreateLoopingVillageTriggersFromArmyNames(villageName, conquerers, unitPlayerID, villagePlayerID, unitArmy, villageUnitID, xLoc, zLoc, data, coop, teams, triggerFunc, ignoreBuildingsForOccupation, "Unit");
    }
    /// <summary>
    /// Repeatable conquest of a single village unit, villageUnitID, in place of a building army.
    /// Occupy toggles track presence as in the one-shot version, but can also count buildings. A
    /// second pair of toggles per conquerer writes a "Coverted" flag that follows whether that
    /// player currently owns the village unit. Looping conquer triggers convert the unit whenever
    /// their conditions hold, so ownership can change hands repeatedly.
    /// </summary>
    public void UtilsCV_CreateLoopingVillageTriggersFromArmyNames(string villageName, System.Collections.Generic.List<int> conquerers, int unitPlayerID, int villagePlayerID, int unitArmy, int villageUnitID, float xLoc, float zLoc, RMScript.UtilsCV_VillageDataSet data, bool coop, System.Collections.Generic.List<System.Collections.Generic.List<int>> teams, RMScript.AdditionalTriggerEffectsHandler triggerFunc, bool ignoreBuildingsForOccupation, string specificCaptureUnit) {
        string locString = RandomMap.GetTriggerLocationString(RandomMap.XFractionToMeters(xLoc), RandomMap.ZFractionToMeters(zLoc));
        bool oneOccupierReq = conquerers.Count == 1 || (coop && teams.Count == 1);
        ObjectDef o = new ObjectDef(villageName + " center");
        o.AddItem("AIStart", 1, 0.0f);
        o.PlaceAtLoc(0, xLoc, zLoc, 1);
        int centerUnitID = o.GetUnitPlaced(0);
        if (!oneOccupierReq) {
            foreach (int conquerer in conquerers) {
                string triggerName = villageName + " Player " + conquerer.ToString() + " Occupy";
                int occupyVariableTrigger0 = RandomMap.CreateTrigger(triggerName + " False");
                int occupyVariableTrigger1 = RandomMap.CreateTrigger(triggerName + " True");                
                RandomMap.SwitchToTrigger(occupyVariableTrigger0);
                RandomMap.SetTriggerActive(true);
                // All triggers built here use priority 4, where the one-shot conquer triggers use
                // 3.
                RandomMap.SetTriggerPriority(4);
                TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Unit", data.VillageSize * 1.25f, "==", 0);
                // Unless buildings are ignored, the player must have neither units nor buildings
                // in range before its Occupy flag drops to 0.
                if (!ignoreBuildingsForOccupation) TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Building", data.VillageSize * 1.25f, "==", 0);
                TriggerEffect_QuestVarSet(triggerName, 0);
                TriggerEffect_FireEvent(occupyVariableTrigger1);
                RandomMap.SwitchToTrigger(occupyVariableTrigger1);
                RandomMap.SetTriggerActive(false);
                // The "True" trigger is an OR, so one unit or one building in range sets the flag
                // to 1. The condition named Always is removed, leaving the OR to be decided by the
                // area checks alone.
                RandomMap.SetTriggerOr(true);
                RandomMap.SetTriggerPriority(4);
                RandomMap.RemoveTriggerCondition("Always");
                TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Unit", data.VillageSize * 1.25f, ">=", 1);
                if (!ignoreBuildingsForOccupation) TriggerCondition_UnitsInArea(centerUnitID, conquerer, "Building", data.VillageSize * 1.25f, ">=", 1);
                TriggerEffect_QuestVarSet(triggerName, 1);
                TriggerEffect_FireEvent(occupyVariableTrigger0);
            }
        }
        //Conversion variable toggles
        foreach (int conquerer in conquerers) {
            // These toggles are built for every conquerer, whatever oneOccupierReq is, because the
            // conquer triggers below always check a "Coverted" flag.
            string triggerName = villageName + " Player " + conquerer.ToString() + " Coverted";
            int convertedVariableTrigger0 = RandomMap.CreateTrigger(triggerName + " False");
            int convertedVariableTrigger1 = RandomMap.CreateTrigger(triggerName + " True");       
            RandomMap.SwitchToTrigger(convertedVariableTrigger0);
            RandomMap.SetTriggerActive(true);
            // SetTriggerNot inverts the trigger, so it fires when the player does not own
            // villageUnitID and writes 0. Its partner fires on ownership and writes 1.
            RandomMap.SetTriggerNot(true);
            RandomMap.SetTriggerPriority(4);
            RandomMap.RemoveTriggerCondition("Always");
            TriggerCondition_UnitsOwned(conquerer, villageUnitID);
            TriggerEffect_QuestVarSet(triggerName, 0);
            TriggerEffect_FireEvent(convertedVariableTrigger1);
            RandomMap.SwitchToTrigger(convertedVariableTrigger1);
            RandomMap.SetTriggerActive(false);
            RandomMap.SetTriggerPriority(4);
            TriggerCondition_UnitsOwned(conquerer, villageUnitID);
            TriggerEffect_QuestVarSet(triggerName, 1);
            TriggerEffect_FireEvent(convertedVariableTrigger0);
        }
        //Actual conquering
        foreach (int conquerer in conquerers) {
            System.Collections.Generic.List<int> coopTeam = null;
            // List.Find returns null when no team matches, and the ?? fallback makes coopTeam[0]
            // always valid in coop. Outside coop it stays null. Its only other use, at the
            // Contains call below, is reached only when coop is true, because !coop short-circuits
            // first.
            if (coop) coopTeam = teams.Find(delegate(System.Collections.Generic.List<int> t) { return t.Contains(conquerer); }) ?? new System.Collections.Generic.List<int> { conquerer };
            string conquerTriggerName = villageName + " Player " + conquerer.ToString() + " Conquer";
            RandomMap.SwitchToTrigger(RandomMap.CreateTrigger(conquerTriggerName));
            // Looping lets the trigger fire again after the village is lost. The "Coverted" check
            // below stops it from refiring while the side already owns the village.
            RandomMap.SetTriggerLoop(true);
            RandomMap.SetTriggerPriority(4);
            // Passing -1 as unitArmy drops the guard army condition, so an unguarded village can
            // be captured.
            if (unitArmy != -1) TriggerCondition_ArmyIsDead(unitPlayerID, unitArmy);
            // Only human conquerers must bring a unit of the given type into range. A null or
            // empty string skips the check.
            if (!string.IsNullOrEmpty(specificCaptureUnit) && RandomMap.IsPlayerHuman(conquerer)) TriggerCondition_UnitsInArea(centerUnitID, conquerer, specificCaptureUnit, data.VillageSize * 1.25f, ">=", 1);
            TriggerCondition_UnitsInArea(centerUnitID, unitPlayerID, "Unit", data.VillageSize * 1.25f, "==", 0);
            // In coop the team's first listed member becomes the owner, so every teammate checks
            // that player's flag, and a team cannot recapture a village it already holds; a
            // conquerer in no team stands as a team of one. The
            // "Coverted" string must match the ones built for the toggles and the effects below,
            // spelling included.
            if (coop) TriggerCondition_QuestVarCheck(villageName + " Player " + coopTeam[0].ToString() + " Coverted", "==", 0);
            else TriggerCondition_QuestVarCheck(villageName + " Player " + conquerer.ToString() + " Coverted", "==", 0);
            if (!oneOccupierReq) {
                TriggerCondition_QuestVarCheck(villageName + " Player " + conquerer.ToString() + " Occupy", "==", 1);
                foreach (int otherConquerer in conquerers) {
                    if (otherConquerer != conquerer)  {
                        // In coop, teammates' presence does not block capture; only players
                        // outside the team must be absent. With teams {{1, 2}, {3}}, player 1's
                        // trigger checks 1 = 1 and 3 = 0, and ignores 2.
                        if (!coop || !coopTeam.Contains(otherConquerer)) TriggerCondition_QuestVarCheck(villageName + " Player " + otherConquerer.ToString() + " Occupy", "==", 0);
                    }
                }
            }
            if (coop) {
                // The flag is set inside the same effects, so the ==0 check fails on the next
                // evaluation without waiting for the ownership toggles to run.
                TriggerEffect_Convert(villageUnitID, coopTeam[0]);
                TriggerEffect_QuestVarSet(villageName + " Player " + coopTeam[0].ToString() + " Coverted", 1);
            } else {
                TriggerEffect_Convert(villageUnitID, conquerer);
                TriggerEffect_QuestVarSet(villageName + " Player " + conquerer.ToString() + " Coverted", 1);
            }
            // The reveal for human conquerers happens only when the data set asks for it.
            if (!RandomMap.IsPlayerHuman(conquerer) && data.RevealWhenCaptured) {
                foreach (int player in conquerers) {
                    if (RandomMap.IsPlayerHuman(player)) TriggerEffect_UnitCreate(player, "SpyglassRevealer", locString);
                }
            }
            // Runs while the looping conquer trigger is current, so any effects the callback adds
            // repeat with each capture.
            if (triggerFunc != null) triggerFunc(conquerTriggerName, conquerer, coop, teams);
        }
    }
    /// <summary>
    /// Asks the delegate for unit and building lists built for unitPlayerID, then builds the
    /// village and wires one-shot triggers to the two new armies. The meter center is converted to
    /// fractions because the trigger method expects fractions. The villageName given here names the
    /// triggers, while the placed objects use the internal "Village N" prefix.
    /// </summary>
    public void UtilsCV_PlaceVillageWithCustomDelegate(RMScript.CustomVillageObjectListGetter unitsFunc, string villageName, RMScript.UtilsCV_VillageSize size, RMScript.Vector<float> center, int unitPlayerID, int villagePlayerID, System.Collections.Generic.List<int> conquerers, RMScript.UtilsCV_VillageDataSet data, bool buildAreas, bool coop, System.Collections.Generic.List<System.Collections.Generic.List<int>> teams, RMScript.AdditionalTriggerEffectsHandler triggerFunc) {
        System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> units, buildings;
        unitsFunc(unitPlayerID, out units, out buildings);
        int unitArmyID, villageArmyID;
        UtilsCV_CreateCustomVillage(size, center, unitPlayerID, units, villagePlayerID, buildings, out unitArmyID, out villageArmyID, buildAreas);
        UtilsCV_CreateVillageTriggersFromArmyNames(villageName, conquerers, unitPlayerID, villagePlayerID, unitArmyID, villageArmyID, RandomMap.XMetersToFraction(center.X), RandomMap.ZMetersToFraction(center.Z), data, coop, teams, triggerFunc);
    }
    /// <summary>
    /// Fills both out lists with new instances on each call, matching the getter shape used by
    /// UtilsCV_PlaceVillageWithCustomDelegate. playerID is passed to every UtilsCH_ helper, so the
    /// object names come from that player.
    /// </summary>
    public void UtilsCV_CustomInfantryRangedVillage(int playerID, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> unitArmy, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> buildingArmy) {
        buildingArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -14, -2, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -8, -15, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), 2, -14, 2, 4.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_ARC01(playerID), 14, 2, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_INF01(playerID), 2, 14, 1, 1.0f));
        unitArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2), 0, 0, 5, 6.0f));
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 2, 2), 0, 0, 5, 6.0f));
    }

    /// <summary>
    /// Uses the same building layout as the infantry-ranged village, but a cavalry factory takes
    /// the ranged factory's slot and the unit counts are 3 and 6.
    /// </summary>
    public void UtilsCV_CustomCavInfantryVillage(int playerID, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> unitArmy, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> buildingArmy) {
        buildingArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -14, -2, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -8, -15, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), 2, -14, 2, 4.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_CAV01(playerID), 14, 2, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_INF01(playerID), 2, 14, 1, 1.0f));
        unitArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_CAV01(playerID, 2, 2), 0, 0, 3, 6.0f));
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 2, 2), 0, 0, 6, 6.0f));
    }
    /// <summary>
    /// Uses the same layout again, with ranged and cavalry factories and unit counts of 6 and 3.
    /// </summary>
    public void UtilsCV_CustomRangedCavVillage(int playerID, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> unitArmy, out System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair> buildingArmy) {
        buildingArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, 14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), 14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetWatchtower(playerID), -14, -14, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -14, -2, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), -8, -15, 1, 2.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetHouse(playerID), 2, -14, 2, 4.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_ARC01(playerID), 14, 2, 1, 1.0f));
        buildingArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivFactory_CAV01(playerID), 2, 14, 1, 1.0f));
        unitArmy = new System.Collections.Generic.List<RMScript.UtilsCV_ObjectLocationPair>();
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2), 0, 0, 6, 6.0f));
        unitArmy.Add(new RMScript.UtilsCV_ObjectLocationPair(UtilsCH_GetCivUnitBuiltBy_CAV01(playerID, 2, 2), 0, 0, 3, 6.0f));
    }
	/********************************************************************
        * createRandomMapClasses() : 
        * Create all classes, minus some large map specific ones.
    **/
    private void createRandomMapClasses()
    {
        // These Class objects must exist before createMapConstraints runs, because many of its
        // constraints hold references to them.
        mClassPlayer = new Class("player");

        mClassCliff = new Class("cliff");

        mClassForest = new Class("forest");

        mQuestTargetClass = new Class("questTargets");

        mClassHill = new Class("hill");

        mClassIsland =  new Class("Island");

        mClassLake = new Class("lake");

        mClassMineCluster = new Class("mine cluster");

        mClassSpawner = new Class("spawner");     

        mClassPath = new Class("path");

        mClassDangerousAndHerdable = new Class("dangerous and herdables");
    }

		/********************************************************************
        * createMapConstraints() : 
        * Declare and initialize commonly used attractions and constraints.
        * Classes must exist before the constraints are defined.
    **/
    private void createMapConstraints(float avoidForestDist, float avoidHillDist,
        float berryVsForestDist, float bigForestVsBigForestDist,
        float cliffAvoidWaterDist, float dangerousVsDangerousDist,
        float dangerousVsForestDist, float deerPlayerGroupingConstraint,
        float deerVsDeerDist, float farPlayerConstraintDist, float fishVsFishDist,
        float forestAvoidWaterDist, float forestPlayerGroupingConstraintDist,
        float forestVsForestDist, float goldVsGoldDist, float playerConstraintDist,
        float predatorVsForestDist, float predatorVsPredatorDist,
        float questTargetConstraintDist, float shortAvoidCliffDist,
        float stoneVsStoneDist,
        int settingMapSize)
    {
        // The constraints draw their distances from two sources: the method parameters, and the
        // c-prefixed values that do not vary per call.
        mAvoidAll = new TypeDistanceConstraint("avoid all", "all", cAvoidAllDist);

        // The water and land constraints differ only in the boolean passed with "Land": false
        // here, and true for mAvoidLand below.
        mAvoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, cAvoidWaterDist);

        mBigForestAvoidWater = new TerrainDistanceConstraint("big forest avoid water",
            "Land", false, cBigForestAvoidWaterDist);

        mCliffAvoidWater = new TerrainDistanceConstraint("cliff avoid water", "Land", false, cliffAvoidWaterDist);

        mOuterForestAvoidWater = new TerrainDistanceConstraint("outer forest avoid water",
            "Land", false, cOuterForestAvoidWaterDist);

        mForestAvoidWater = new TerrainDistanceConstraint("forest avoid water", "Land",
            false, forestAvoidWaterDist);

        mAvoidLand = new TerrainDistanceConstraint("land constraint", "Land", true, cAvoidLandDist);
        
        mAvoidCliff = new ClassDistanceConstraint("avoid cliff", mClassCliff, cAvoidCliffDist);

        mForestAvoidCliff = new ClassDistanceConstraint("forest avoid cliff",
            mClassCliff, cForestAvoidCliffDist);

        mShortAvoidCliff = new ClassDistanceConstraint("short avoid cliff", mClassCliff,
            shortAvoidCliffDist);

        mForestPlayerGroupingConstraint = new ClassDistanceConstraint(
            "forest player grouping constraint", mClassPlayer,
            forestPlayerGroupingConstraintDist);

        mOasisForestPlayerGroupingConstraint = new ClassDistanceConstraint(
            "Oasis forest player grouping constraint", mClassPlayer,
            cOasisForestPlayerGroupingDist);

        mPlayerConstraint = new ClassDistanceConstraint("keep away from the player",
            mClassPlayer, playerConstraintDist);

        mFarPlayerConstraint = new ClassDistanceConstraint(
            "keep away from the player long", mClassPlayer, farPlayerConstraintDist);

        mQuestTargetConstraint = new ClassDistanceConstraint(
            "quest target constraint", mQuestTargetClass, questTargetConstraintDist);

        mQuestTargetConstraintFar = new ClassDistanceConstraint(
            "quest target constraint far", mQuestTargetClass, cQuestTargetFarDist);

        mCliffPlayerGroupingConstraint = new ClassDistanceConstraint(
            "cliff player grouping constraint", mClassPlayer, cCliffPlayerGroupingDist);

        mDeerPlayerGroupingConstraint = new ClassDistanceConstraint(
            "deer player grouping constraint" , mClassPlayer, deerPlayerGroupingConstraint);

        mMediumPlayerConstraint = new ClassDistanceConstraint(
            "keep away from the player medium", mClassPlayer, cMediumPlayerDist);

        mMinePlayerGroupingConstraint = new ClassDistanceConstraint(
            "Mine player grouping constraint", mClassPlayer, cMinePlayerDist);

        mForestVsResources = new TypeDistanceConstraint("forest", "resource", cForestVsResourcesDist);

        mBerryVsBerry = new TypeDistanceConstraint("berry vs berry",
           "BerryBush", cBerryVsBerryDist);

        mBerryVsForest = new ClassDistanceConstraint("berry vs forest",
            mClassForest, berryVsForestDist);
        
        mCliffVscliff = new ClassDistanceConstraint("cliff vs cliff",
            mClassCliff, cCliffVsCliffDist);

        mCliffVsForest = new ClassDistanceConstraint("cliff vs forest",
            mClassForest, cCliffVsForestDist);

        mForestVsForest = new ClassDistanceConstraint("forest vs forest",
            mClassForest, forestVsForestDist);

        mOuterForestVsForest = new ClassDistanceConstraint(
            "outer forest vs forest", mClassForest, cOuterForestVsForestDist);

        mBigForestVsBigForest = new ClassDistanceConstraint("bigForest vs bigForest",
            mClassForest, bigForestVsBigForestDist);

        mGoldVsGold = new TypeDistanceConstraint("gold vs gold",
           "MineGold", goldVsGoldDist);
        
        mStoneVsStone = new TypeDistanceConstraint("stone vs stone",
           "MineStone", stoneVsStoneDist);
        
        mAvoidHills = new ClassDistanceConstraint("hill v hill",
            mClassHill, avoidHillDist);

        mDeerVsDeer = new TypeDistanceConstraint("deer vs deer",
            huntableType, deerVsDeerDist);

        mDeerVsGold = new TypeDistanceConstraint("deer vs gold",
            "gold", cDeerVsGoldDist);
        // Only the three deer constraints are given a buffer distance in addition to their main
        // distance.
        mDeerVsGold.SetBufferDistance(cDeerVsGoldBufferDist);

        mDeerVsStone = new TypeDistanceConstraint("deer vs stone",
            "stone", cDeerVsStoneDist);
        mDeerVsStone.SetBufferDistance(cDeerVsStoneBufferDist);

        mDeerVsTree = new TypeDistanceConstraint("deer vs tree", "tree", cDeerVsTreeDist);
        mDeerVsTree.SetBufferDistance(cDeerVsTreeBufferDist);

        mLakeVsLake = new ClassDistanceConstraint("lake vs lake", mClassLake, cLakeVsLakeDist);

        mPredatorVsPredator = new TypeDistanceConstraint("predator vs predator",
            predatorType, predatorVsPredatorDist);

        mPredatorVsForest = new ClassDistanceConstraint("predator vs forest",
            mClassForest, predatorVsForestDist);

        mDangerousVsDangerous = new ClassDistanceConstraint(
            "dangerous vs dangerous", mClassDangerousAndHerdable,
            dangerousVsDangerousDist);

        mDangerousVsForest = new ClassDistanceConstraint(
            "dangerous vs forest", mClassForest, dangerousVsForestDist);

        mFishVsFish = new TypeDistanceConstraint("fish vs fish",
            "Resource_Fish", fishVsFishDist);

        mFishNearShore = new TerrainMaxDistanceConstraint("fish Near Shore",
            "Land", true, cFishNearShoreDist);

        // The bounds are map fractions, leaving a 5% margin on every side. On a 200 m map that is
        // 10 m from each edge.
        mFishAvoidEdgeOfMap = new BoxConstraint("FishAvoidEdgeOfMap",
            0.05f, 0.05f, 0.95f, 0.95f);

        mAvoidForest = new ClassDistanceConstraint("avoid forest",
            mClassForest, avoidForestDist);

        // The distance grows linearly with settingMapSize. It equals cMinesAvoidPlayers plus
        // cMinesAvoidPlayersMapFactor for each unit of map size setting.
        mMinesAvoidPlayers = new ClassDistanceConstraint("Mines Avoid Players",
            mClassPlayer, cMinesAvoidPlayers + cMinesAvoidPlayersMapFactor * settingMapSize);
    }

	/// <summary>
	/// Tries to build desiredForests areas named name+index, reusing the mForest field, so after
	/// the call mForest holds the last attempted area. A location is fixed only when both fractions
	/// are non-negative; a negative value leaves placement to the area builder. A null constraint
	/// list adds nothing. Building stops early after five failures in a row.
	/// </summary>
	private void createForest(System.Collections.Generic.List<Constraint> constraints, string name, int desiredForests, float minFraction, float maxFraction, string forestTypeName, float density,
        float clumpiness, float brush, int minBlobs, int maxBlobs, float minBlobDistance, float maxBlobDistance, float coherence, int smoothDistance, float xLocFraction, float zLocFraction, bool bCreateOasisDistConstraint, float oasisDist, bool bAddToClass) {
        int failureCount = 0;
        for (int i = 0; i < desiredForests; i++) {
            mForest = new Area(name + i);
            mForest.SetWarnFailure(false);
            // Both coordinates must be at least 0. If either is negative, no location is set for
            // this area.
            if ((xLocFraction >= 0) && (zLocFraction >= 0))
                mForest.SetLocation(xLocFraction, zLocFraction);
            mForest.SetSize(minFraction, maxFraction);
            // Set the forest type.
            mForest.SetForestType(forestTypeName);
            // Set other forest-specific parameters.
            mForest.SetForestDensity(density);
            mForest.SetForestClumpiness(clumpiness);
            mForest.SetForestUnderbrush(brush);
            // Set other generic parameters
            mForest.SetMinBlobs(minBlobs);
            mForest.SetMaxBlobs(maxBlobs);
            mForest.SetMinBlobDistance(minBlobDistance);
            mForest.SetMaxBlobDistance(maxBlobDistance);
            mForest.SetCoherence(coherence);
            mForest.SetSmoothDistance(smoothDistance);

            if (bAddToClass)
                mForest.AddToClass(mClassForest);

            if (constraints != null) {
               foreach (Constraint c in constraints)
                  mForest.AddConstraint(c);
            }

            // Build it!
            if (mForest.Build() == false) {
                // Track failures so we can avoid infinite loops.
                failureCount++;
                // The counter tracks consecutive failures only. For example, fail, fail, success,
                // then five more failures stops the loop at index 7 with no further attempts.
                if (failureCount >= 5) // We've failed too much.
                    return;
            } else {
                failureCount = 0; // Reset the counter
            }
            // This constraint is rebuilt on every pass, so after the loop mInsideOasis is bound to
            // the last forest area tried.
            if (bCreateOasisDistConstraint)
                mInsideOasis = new AreaMaxDistanceConstraint(name + " Constraint", mForest, oasisDist);
        }
    }
}
