/*
 * Builds trigger effects and places villages on the map. Each TriggerEffect_ wrapper first adds
 * one named effect with AddTriggerEffect and then sets that effect's parameters by key, using the
 * typed setters for ints, floats, armies and units, and plain strings for everything else,
 * including booleans. For villages, UtilsCV_GetVillageDataSet turns a size and a type into
 * building counts, granted resources, unit counts and one random resource type.
 * UtilsCV_PlaceVillage then places the towers, factories, houses, storehouses with resources, and
 * units, creates two armies and a defend trigger, and hands the rest of the trigger setup to
 * UtilsCV_CreateVillageTriggersFromArmyNames. m_CurrentVillageID is shared between calls: it
 * prefixes every name a placement creates and goes up by one only at the end of each placement.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap {

    /// <summary>
    /// The army is identified by its owning player plus its army ID. strPos is a location string,
    /// as built by GetTriggerLocationString in UtilsCV_PlaceVillage. PlaceVillage calls this with
    /// engageRange = VillageSize * 1.5, evaluationFrequency = 5 and gatherDist = VillageSize, so a
    /// Small village (15) engages at 22.5 and gathers at 15.
    /// </summary>
    public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist)
    {
        AddTriggerEffect("AI Create Defend Plan");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("PlanName", strPlanName);
        SetTriggerEffectParam("Area", strPos);
        SetTriggerEffectParamFloat("EngageRange", engageRange);
        SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency);
        SetTriggerEffectParamFloat("GatherDistance", gatherDist);
    }

    public void TriggerEffect_QuestVarEcho(string strQuestVar)
    {
        AddTriggerEffect("Quest Var Echo");
        SetTriggerEffectParam("QVName", strQuestVar);
    }

    /// <summary>
    /// strOp is passed through as raw text with no checking, so the trigger system alone decides
    /// which operations are accepted.
    /// </summary>
    public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val)
    {
        AddTriggerEffect("Quest Var Modify");
        SetTriggerEffectParam("QVName", strQuestVar);
        SetTriggerEffectParam("Oper", strOp);
        SetTriggerEffectParamInt("Value", val);
    }

    public void TriggerEffect_QuestVarSet(string strQuestVar, int val)
    {
        AddTriggerEffect("Quest Var Set");
        SetTriggerEffectParam("QVName", strQuestVar);
        SetTriggerEffectParamInt("Value", val);
    }

    public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Fail");
        SetTriggerEffectParamInt("QuestID", questID);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName);
    }

    public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName)
    {
        AddTriggerEffect("Quest Objective : Complete");
        SetTriggerEffectParamInt("QuestID", questID);
        SetTriggerEffectParam("ObjectiveName", strObjectiveName);
    }

    public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Forbid and Disable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
    }

    public void TriggerEffect_ModifyUnit()
    {
    }

    /// <summary>
    /// Convenience overload that fixes the relativity string to "Absolute" and forwards everything
    /// else unchanged.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
    {
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }

    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
    {
        AddTriggerEffect("Modify ProtoUnit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
        // The enum is sent as its underlying int, so the field is identified by the enum's numeric
        // values and not by its names.
        SetTriggerEffectParamInt("Field", (int)field);
        SetTriggerEffectParamFloat("Delta", delta);
        SetTriggerEffectParam("Relativity", strRelativity);
    }

    public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
    {
        AddTriggerEffect("Unforbid and Enable Unit");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
    }

    public void TriggerEffect_SetPlayerDefeated(int playerID)
    {
        // These three player-wide effects use the parameter key "Player", while most other
        // wrappers here use "PlayerID".
        AddTriggerEffect("Set Player Defeated");
        SetTriggerEffectParamInt("Player", playerID);
    }
    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        AddTriggerEffect("Player Destroy All Units");
        SetTriggerEffectParamInt("Player", playerID);
    }
    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        AddTriggerEffect("Player Destroy All Buildings");
        SetTriggerEffectParamInt("Player", playerID);
    }

    /// <summary>
    /// strFlashBool is a boolean passed as text. Like the other bool-as-string parameters in this
    /// file, its value is forwarded without being checked.
    /// </summary>
    public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
    {
        AddTriggerEffect("Flare Minimap");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParamFloat("Duration", duration);
        SetTriggerEffectParam("Position", strPos);
        SetTriggerEffectParam("Flash", strFlashBool);
    }

    public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
    {
        AddTriggerEffect("Flash UI");
        SetTriggerEffectParam("Name", strName);
        SetTriggerEffectParamInt("FlashLimit", flashLimit);
        SetTriggerEffectParamFloat("ColorR", colorR);
        SetTriggerEffectParamFloat("ColorG", colorG);
        SetTriggerEffectParamFloat("ColorB", colorB);
    }

    public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
    {
        // startTime and endTime go out as the "Start" and "Stop" ints, and eventID is the event
        // tied to this timer.
        AddTriggerEffect("Counter:Add Timer");
        SetTriggerEffectParam("Name", strName);
        SetTriggerEffectParamInt("Start", startTime);
        SetTriggerEffectParamInt("Stop", endTime);
        SetTriggerEffectParam("Msg", strMsg);
        SetTriggerEffectParamInt("Event", eventID);
    }
    public void TriggerEffect_SetLighting(string setName, float fadeTime)
    {
        AddTriggerEffect("Set Lighting");
        SetTriggerEffectParam("SetName", setName);
        SetTriggerEffectParamFloat("FadeTime", fadeTime);
    }
    public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
    {
        AddTriggerEffect("Army Build Building");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("ProtoUnit", strUnit);
        SetTriggerEffectParam("DstPoint", strPos);
    }

    public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
    {
        AddTriggerEffect("Army Flash");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParamFloat("Duration", duration);
    }

    public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
    {
        AddTriggerEffect("Army Convert");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParamInt("PlayerID", playerIDConvert);
    }

    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
    }
    /// <summary>
    /// Same as the overload above, plus an "EventID" parameter. Callers that do not need an event
    /// use the shorter form, which sets no EventID at all.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        AddTriggerEffect("Army Move");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("DstPoint", strDestPos);
        SetTriggerEffectParam("AttackMove", strBoolAttackMove);
        SetTriggerEffectParamInt("EventID", eventID);
    }

    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
    {
        // Forwards with a heading of 0, so units deployed through this overload all face the
        // default direction.
        TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
    }

    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
    {
        AddTriggerEffect("Army Deploy");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
        SetTriggerEffectParamInt("Count", count);
        SetTriggerEffectParamInt("Heading", heading);
        SetTriggerEffectParam("Clear", strBoolClear);
    }

    public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
    {
        AddTriggerEffect("Army Set Stance");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
        SetTriggerEffectParam("Stance", stanceStr);
    }

    public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy");
        SetTriggerEffectParamInt("Player1", player1ID);
        SetTriggerEffectParam("Status", strStatus);
        SetTriggerEffectParamInt("Player2", player2ID);
    }

    public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerEffect("Diplomacy One Way");
        SetTriggerEffectParamInt("Player1", player1ID);
        SetTriggerEffectParam("Status", strStatus);
        SetTriggerEffectParamInt("Player2", player2ID);
    }

    public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
    {
        AddTriggerEffect("Grant Resources");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ResName", strResource);
        SetTriggerEffectParamInt("Amount", amount);
    }

    /// <summary>
    /// distLOS is the revealer's sight radius. strBoolBlackmapOnly is boolean text, and
    /// strRevealerName is the handle that the Set Active State wrapper uses later.
    /// </summary>
    public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
    {
        AddTriggerEffect("Revealer : Create");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("RevealerName", strRevealerName);
        SetTriggerEffectParam("RevealerLoc", strPos);
        SetTriggerEffectParamFloat("RevealerLOS", distLOS);
        SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly);
    }

    public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
    {
        AddTriggerEffect("Revealer : Set Active State");
        SetTriggerEffectParam("RevealerName", strRevealerName);
        SetTriggerEffectParam("ActiveState", strBool);
    }

    public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
    {
        AddTriggerEffect("AI Func");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("FnName", strFuncName);
        SetTriggerEffectParamInt("Parameter", parameter);
    }

    public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
    {
        AddTriggerEffect("Unit Create Multi");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
        SetTriggerEffectParamInt("Count", count);
        SetTriggerEffectParamInt("Heading", heading);
    }

    public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
    {
        AddTriggerEffect("Unit Create");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParam("ProtoName", strUnit);
        SetTriggerEffectParam("Location", strPos);
    }

    public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
    {
        AddTriggerEffect("Set Tech Status");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParamInt("TechID", techID);
        SetTriggerEffectParamInt("Status", statusToSet);
    }

    /// <summary>
    /// The trigger ID goes out under the key "EventID", the same key that DisableTrigger below
    /// uses.
    /// </summary>
    public void TriggerEffect_FireEvent(int triggerID)
    {
        AddTriggerEffect("Fire Event");
        SetTriggerEffectParamInt("EventID", triggerID);
    }

    public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
    {
        AddTriggerEffect("Render Fog/Black Map");
        SetTriggerEffectParam("Fog", boolShowFog);
        SetTriggerEffectParam("Black", boolShowBlackMap);
    }

    public void TriggerEffect_PlaySoundSet(string strSetName)
    {
        AddTriggerEffect("Play SoundSet");
        SetTriggerEffectParam("SetName", strSetName);
    }

    public void TriggerEffect_AttachEffect(int unitID, string filename)
    {
        AddTriggerEffect("Attach Effect");
        // SetTriggerEffectParamUnit binds the effect to a single unit ID, unlike the army-based
        // wrappers, which take a player and army pair.
        SetTriggerEffectParamUnit("SrcObject", unitID);
        SetTriggerEffectParam("Filename", filename);
    }

    public void TriggerEffect_PlayerSetAge(int playerID, int age)
    {
        AddTriggerEffect("Player Set Age");
        SetTriggerEffectParamInt("PlayerID", playerID);
        SetTriggerEffectParamInt("Age", age);
    }

    public void TriggerEffect_Convert(int unitID, int playerID)
    {
        AddTriggerEffect("Convert");
        SetTriggerEffectParamUnit("SrcObject", unitID);
        SetTriggerEffectParamInt("PlayerID", playerID);
    }

    public void TriggerEffect_ArmyDestroy(int armyPlayerID, int armyID)
    {
        AddTriggerEffect("Army Destroy");
        SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID);
    }

    public void TriggerEffect_ResetAllBlackmap()
    {
        AddTriggerEffect("Reset All Blackmap");
    }

    public void TriggerEffect_PopupText(string strStyle, string strText, float xPos, float yPos)
    {
        AddTriggerEffect("Popup Text");
        SetTriggerEffectParam("Style", strStyle);
        SetTriggerEffectParam("Text", strText);
        SetTriggerEffectParamFloat("XPos", xPos);
        SetTriggerEffectParamFloat("YPos", yPos);
    }

    public void TriggerEffect_FlashUnits(int unitID, float duration)
    {
        AddTriggerEffect("Flash Units");
        SetTriggerEffectParamUnit("SrcObject", unitID);
        SetTriggerEffectParamFloat("Duration", duration);
    }

    public void TriggerEffect_DisableTrigger(int triggerID)
    {
        AddTriggerEffect("Disable Trigger");
        SetTriggerEffectParamInt("EventID", triggerID);
    }

    /// <summary>
    /// Maps a village size to the radius, in metres, used for placement rings and AI ranges: Tiny
    /// 9, Small 15, Large 19, Huge 24.
    /// </summary>
    public int UtilsCV_GetVillageSize(UtilsCV_VillageSize size)
    {
        switch (size)
        {
            case UtilsCV_VillageSize.Tiny:
                {
                    return 9;
                }

            case UtilsCV_VillageSize.Small:
                {
                    return 15;
                }

            case UtilsCV_VillageSize.Large:
                {
                    return 19;
                }

            case UtilsCV_VillageSize.Huge:
                {
                    return 24;
                }
        }
        // Any enum value without a case falls back to 15, the same radius as Small.
        return 15;
    }

    /// <summary>
    /// Builds the placement recipe. The size sets the counts and the granted resources, the type
    /// chooses the factory and which unit prototypes receive those counts, and one random resource
    /// type is added at the end. Unit and factory names are looked up for playerID's civ.
    /// </summary>
    public UtilsCV_VillageDataSet UtilsCV_GetVillageDataSet(int playerID, UtilsCV_VillageType type, UtilsCV_VillageSize size)
    {
        UtilsCV_VillageDataSet villageDataSet = new UtilsCV_VillageDataSet();
        int amount;
        int supportAmount;
        switch (size)
        {
            // amount is the main unit count and supportAmount the secondary unit count; the type
            // switch below decides which prototypes receive them.
            case UtilsCV_VillageSize.Tiny:
                {
                    villageDataSet.FactoryCount = 0;
                    amount = 4;
                    supportAmount = 2;
                    villageDataSet.HouseCount = 1;
                    villageDataSet.GrantedFood = 50;
                    villageDataSet.GrantedWood = 50;
                    villageDataSet.GrantedGold = 50;
                    villageDataSet.GrantedStone = 0;
                    break;
                }

            case UtilsCV_VillageSize.Small:
                {
                    villageDataSet.FactoryCount = 1;
                    amount = 6;
                    supportAmount = 4;
                    villageDataSet.HouseCount = 4;
                    villageDataSet.GrantedFood = 200;
                    villageDataSet.GrantedWood = 200;
                    villageDataSet.GrantedGold = 200;
                    villageDataSet.GrantedStone = 0;
                    break;
                }

            // Huge has no case of its own, so it shares these counts with Large (2 factories, 10 +
            // 8 units, 6 houses, 300 of each resource) but still gets radius 24 from
            // UtilsCV_GetVillageSize.
            case UtilsCV_VillageSize.Large:
            default:
                {
                    villageDataSet.FactoryCount = 2;
                    amount = 10;
                    supportAmount = 8;
                    villageDataSet.HouseCount = 6;
                    villageDataSet.GrantedFood = 300;
                    villageDataSet.GrantedWood = 300;
                    villageDataSet.GrantedGold = 300;
                    villageDataSet.GrantedStone = 0;
                    break;
                }
        }
        // The radius comes from a separate lookup, so it does not follow the count switch above.
        // That is why Large and Huge share counts but have different radii.
        villageDataSet.VillageSize = UtilsCV_GetVillageSize(size);

        // Units is keyed by prototype name and assigned through its indexer. If two lookups below
        // return the same name, the second assignment replaces the first count instead of adding
        // to it.
        switch (type)
        {
            case UtilsCV_VillageType.Infantry:
                {
                    villageDataSet.FactoryName = UtilsCH_GetCivFactory_INF01(playerID);
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 2, 2)] = amount;
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2)] = supportAmount;
                    break;
                }

            case UtilsCV_VillageType.Ranged:
                {
                    villageDataSet.FactoryName = UtilsCH_GetCivFactory_ARC01(playerID);
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2)] = amount;
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 1, 1)] = supportAmount;
                    break;
                }

            case UtilsCV_VillageType.Cavalry:
                {
                    // Cavalry villages get two fewer main units than the other types, for example
                    // Small 6 becomes 4 and Large 10 becomes 8.
                    amount -= 2;
                    villageDataSet.FactoryName = UtilsCH_GetCivFactory_CAV01(playerID);
                    // When UtilsCH_IsCivMatching(playerID, 2) holds, the cavalry lookup is called
                    // with (3, 3) instead of (2, 2).
                    if (UtilsCH_IsCivMatching(playerID, 2))
                    {
                        villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_CAV01(playerID, 3, 3)] = amount;
                    }
                    else
                    {
                        villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_CAV01(playerID, 2, 2)] = amount;
                    }
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2)] = supportAmount;
                    break;
                }

            case UtilsCV_VillageType.Econ:
                {
                    // With a null FactoryName, UtilsCV_PlaceVillage skips the factory step
                    // entirely, because it checks string.IsNullOrEmpty. Econ villages also get no
                    // support units.
                    villageDataSet.FactoryName = null;
                    villageDataSet.Units[UtilsCH_GetVillager(playerID)] = amount;
                    // Econ is the only type that grants stone: for example a Small Econ village
                    // ends with 200 stone, since every size starts stone at 0.
                    villageDataSet.GrantedStone += 200;
                    break;
                }

            case UtilsCV_VillageType.Siege:
                {
                    villageDataSet.FactoryName = UtilsCH_GetCivFactory_SIE01(playerID);
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 3, 3)] = amount;
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_ARC01(playerID, 2, 2)] = supportAmount;
                    break;
                }

            case UtilsCV_VillageType.Priest:
                {
                    villageDataSet.FactoryName = UtilsCH_GetCivFactory_SPC01(playerID);
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_INF01(playerID, 3, 3)] = amount;
                    villageDataSet.Units[UtilsCH_GetCivUnitBuiltBy_SPC01(playerID, 3, 3)] = supportAmount;
                    break;
                }
        }
        // Draws an integer index and casts it straight to the resource enum. Exactly one entry is
        // added here, so a data set built by this method leads to one storehouse in PlaceVillage.
        int resourceType = RandInt(0, 3);
        villageDataSet.Resources.Add((UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes)resourceType);
        return villageDataSet;
    }

    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageType type, UtilsCV_VillageSize size)
    {
        // Like every shorter overload below, this one forwards to the full version with coop
        // false, teams null, no extra trigger handler and no area unless given. The data set is
        // built for unitPlayerID's civ, not villagePlayerID's.
        UtilsCV_PlaceVillage(conquerers, unitPlayerID, villagePlayerID, xLoc, zLoc, UtilsCV_GetVillageDataSet(unitPlayerID, type, size), false, null, null, false);
    }

    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageDataSet data)
    {
        UtilsCV_PlaceVillage(conquerers, unitPlayerID, villagePlayerID, xLoc, zLoc, data, false, null, null, false);
    }

    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageType type, UtilsCV_VillageSize size, bool coop, List<List<int>> teams)
    {
        UtilsCV_PlaceVillage(conquerers, unitPlayerID, villagePlayerID, xLoc, zLoc, UtilsCV_GetVillageDataSet(unitPlayerID, type, size), coop, teams, null, false);
    }

    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageType type, UtilsCV_VillageSize size, bool coop, List<List<int>> teams, AdditionalTriggerEffectsHandler triggerFunc)
    {
        UtilsCV_PlaceVillage(conquerers, unitPlayerID, villagePlayerID, xLoc, zLoc, UtilsCV_GetVillageDataSet(unitPlayerID, type, size), coop, teams, triggerFunc, false);
    }

    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageDataSet data, bool coop, List<List<int>> teams)
    {
        UtilsCV_PlaceVillage(conquerers, unitPlayerID, villagePlayerID, xLoc, zLoc, data, coop, teams, null, false);
    }

    /// <summary>
    /// Placement runs in a fixed order: towers, then factories avoiding towers, then houses
    /// avoiding both, then storehouses and resources avoiding all three, and finally units at the
    /// centre. Each later step's constraints refer to classes filled by the earlier steps, so
    /// reordering the steps changes what gets avoided. xLoc and zLoc are map fractions.
    /// </summary>
    public void UtilsCV_PlaceVillage(List<int> conquerers, int unitPlayerID, int villagePlayerID, float xLoc, float zLoc, UtilsCV_VillageDataSet data, bool coop, List<List<int>> teams, AdditionalTriggerEffectsHandler triggerFunc, bool buildArea)
    {
        // Houses and towers use unitPlayerID's civ, while the storehouse prototype further down
        // uses villagePlayerID's civ, even though all of these buildings are placed for
        // villagePlayerID.
        string strProtoHouse = UtilsCH_GetHouse(unitPlayerID);
        string strProtoTower = UtilsCH_GetWatchtower(unitPlayerID);
        // The radius in metres is converted to a map fraction because PlaceAtLoc and the Area work
        // in fractions. The same offset sets both the tower corners and the area size.
        float offset = XMetersToFraction(data.VillageSize);
        // Every class, constraint, army, ObjectDef and trigger name below starts with this prefix,
        // which keeps the names of successive villages distinct as long as the ID keeps
        // increasing.
        string villageName = "Village " + m_CurrentVillageID;
        Class classTowers = new Class(villageName + " class towers");
        Class classFactories = new Class(villageName + " class factories");
        Class classHouses = new Class(villageName + " class houses");
        // Minimum spacing, in metres, from the earlier building classes: 8 from towers, 10 from
        // factories and 4 from houses.
        Constraint avoidTowers = new ClassDistanceConstraint(villageName + " avoid towers", classTowers, 8f);
        Constraint avoidFactories = new ClassDistanceConstraint(villageName + " avoid factories", classFactories, 10f);
        Constraint avoidHouses = new ClassDistanceConstraint(villageName + " avoid houses", classHouses, 4f);
        // Buildings join the village army owned by villagePlayerID, while the placed units join a
        // separate army owned by unitPlayerID. Both IDs are passed on to the trigger setup at the
        // end.
        int villageArmyID = CreateArmy(villagePlayerID, villageName + " village army");
        int unitArmyID = CreateArmy(unitPlayerID, villageName + " unit army");
        if (data.PlaceWatchtowers)
        {
            ObjectDef towerDef = new ObjectDef(villageName + " tower");
            towerDef.AddItem(strProtoTower, 1, 1f);
            towerDef.SetMaxDistance(1f);
            towerDef.SetMinDistance(0f);
            towerDef.AddToClass(classTowers);
            // The four towers sit on the corners of a square centred on the village, with
            // half-side equal to offset. Max distance 1 keeps each tower close to its corner.
            towerDef.PlaceAtLoc(villagePlayerID, xLoc + offset, zLoc + offset, 1);
            towerDef.PlaceAtLoc(villagePlayerID, xLoc + offset, zLoc - offset, 1);
            towerDef.PlaceAtLoc(villagePlayerID, xLoc - offset, zLoc + offset, 1);
            towerDef.PlaceAtLoc(villagePlayerID, xLoc - offset, zLoc - offset, 1);
            AddUnitsToArmy(villagePlayerID, villageArmyID, towerDef.mID);
        }
        // Factories go on a ring between 0.9 and 1.0 times the radius, for example 13.5 to 15 m
        // for a Small village. FactoryCount is 0 for Tiny.
        if (!string.IsNullOrEmpty(data.FactoryName))
        {
            ObjectDef factoryDef = new ObjectDef(villageName + " Factories");
            factoryDef.AddItem(data.FactoryName, 1);
            factoryDef.SetMaxDistance(data.VillageSize);
            factoryDef.SetMinDistance(data.VillageSize * 0.9f);
            factoryDef.AddConstraint(avoidTowers);
            factoryDef.AddToClass(classFactories);
            factoryDef.PlaceAtLoc(villagePlayerID, xLoc, zLoc, data.FactoryCount);
            AddUnitsToArmy(villagePlayerID, villageArmyID, factoryDef.mID);
        }
        // Houses use the same ring as factories and must also keep 10 m from factories and 8 m
        // from towers, so a crowded ring can leave fewer than HouseCount houses placed.
        if (data.HouseCount > 0)
        {
            ObjectDef houseDef = new ObjectDef(villageName + " Houses");
            houseDef.AddItem(strProtoHouse, 1);
            houseDef.SetMaxDistance(data.VillageSize);
            houseDef.SetMinDistance(data.VillageSize * 0.9f);
            houseDef.AddConstraint(avoidFactories);
            houseDef.AddConstraint(avoidTowers);
            houseDef.AddToClass(classHouses);
            houseDef.PlaceAtLoc(villagePlayerID, xLoc, zLoc, data.HouseCount);
            AddUnitsToArmy(villagePlayerID, villageArmyID, houseDef.mID);
        }
        // Each listed resource type yields one storehouse, placed just outside the building ring
        // between 1.0 and 1.1 times the radius, for example 15 to 16.5 m for Small.
        foreach (UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes resourceType in data.Resources)
        {
            ObjectDef storehouseDef = new ObjectDef(villageName + " Storehouse");
            storehouseDef.AddItem(UtilsCH_GetPlayerCivUnitBySuffix(villagePlayerID, "Bldg_Storehouse"), 1);
            storehouseDef.SetMaxDistance(data.VillageSize * 1.1f);
            storehouseDef.SetMinDistance(data.VillageSize);
            storehouseDef.AddConstraint(avoidFactories);
            storehouseDef.AddConstraint(avoidTowers);
            storehouseDef.AddConstraint(avoidHouses);
            storehouseDef.PlaceAtLoc(villagePlayerID, xLoc, zLoc, 1);
            AddUnitsToArmy(villagePlayerID, villageArmyID, storehouseDef.mID);
            // The resource is anchored to the storehouse's actual position, so when the storehouse
            // failed to place (-1) its resource is skipped as well.
            if (storehouseDef.GetUnitPlaced(0) != -1)
            {
                ObjectDef resourceDef = new ObjectDef(villageName + " Resources");
                switch (resourceType)
                {
                    case UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes.Berries:
                        {
                            // Berries and trees place three objects with a small cluster distance
                            // (2 and 3), while the mines place a single object.
                            resourceDef.AddItem("BerryBush", 3, 2f);
                            break;
                        }

                    case UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes.GoldMine:
                        {
                            resourceDef.AddItem("MineGold", 1);
                            break;
                        }

                    case UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes.StoneMine:
                        {
                            resourceDef.AddItem("MineStone", 1);
                            break;
                        }

                    case UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes.Trees:
                        {
                            resourceDef.AddItem(stragglerTreeType, 3, 3f);
                            break;
                        }
                }
                // The -1 starting values are overwritten by the out parameters. GetUnitPosition
                // returns metres, which are converted back to fractions before PlaceAtLoc.
                float storehouseX = -1;
                float storehouseZ = -1;
                GetUnitPosition(storehouseDef.GetUnitPlaced(0), out storehouseX, out storehouseZ);
                // The resource lands 6 to 7 m from the storehouse and is placed for player 0, not
                // for either village player.
                resourceDef.SetMinDistance(6f);
                resourceDef.SetMaxDistance(7f);
                resourceDef.AddConstraint(avoidFactories);
                resourceDef.AddConstraint(avoidTowers);
                resourceDef.AddConstraint(avoidHouses);
                resourceDef.PlaceAtLoc(0, XMetersToFraction(storehouseX), ZMetersToFraction(storehouseZ), 1);
            }
        }
        // All unit entries share one ObjectDef. Each is clustered within half the village radius,
        // and the whole group is placed once at the exact centre (min and max distance 0) for
        // unitPlayerID.
        ObjectDef unitDef = new ObjectDef(villageName + " Units");
        foreach (KeyValuePair<string, int> unit in data.Units)
        {
            unitDef.AddItem(unit.Key, unit.Value, data.VillageSize * 0.5f);
        }
        unitDef.SetMaxDistance(0f);
        unitDef.SetMinDistance(0f);
        unitDef.PlaceAtLoc(unitPlayerID, xLoc, zLoc, 1);
        AddUnitsToArmy(unitPlayerID, unitArmyID, unitDef.mID);
        // The trigger location string is built from metres, so the fractional centre is converted
        // back first.
        string triggerLocationString = GetTriggerLocationString(XFractionToMeters(xLoc), ZFractionToMeters(zLoc));
        // The new trigger is created and made current before the defend effect is added, which
        // places that effect inside this village's own trigger.
        SwitchToTrigger(CreateTrigger(villageName + " Army Defend"));
        // For a Large village (19) the defend plan engages at 28.5, re-evaluates with frequency 5
        // and gathers within 19.
        TriggerEffect_AICreateDefendPlan(unitPlayerID, unitArmyID, villageName + " Defend", triggerLocationString, data.VillageSize * 1.5f, 5, data.VillageSize);

        // All remaining village triggers are built elsewhere from the same village name, both army
        // IDs, the data set, the coop/teams options and the optional extra-effects handler.
        UtilsCV_CreateVillageTriggersFromArmyNames(villageName, conquerers, unitPlayerID, villagePlayerID, unitArmyID, villageArmyID, xLoc, zLoc, data, coop, teams, triggerFunc);

        // When requested, this adds a fully coherent area, offset in size, at the village centre
        // and adds it to mClassVillages. Build failures are not reported as warnings.
        if (buildArea)
        {
            Area area = new Area(villageName + " area");
            area.SetLocation(xLoc, zLoc);
            area.SetSize(offset, offset);
            area.SetCoherence(1f);
            area.SetWarnFailure(false);
            area.AddToClass(mClassVillages);
            area.Build();
        }

        // The ID is incremented only after every name above has been made, so all objects of one
        // village share a single ID and the next call starts with a fresh prefix.
        m_CurrentVillageID++;
    }
}
