using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    //***************** UtilsCT (XMLTriggers) *****

    /// <summary>
    /// Creates an xml trigger which sets the ProtoUnCost of the listed units when the trigger is run.
    /// </summary>
    public int UtilsCT_ModifyUnitCosts(int nPlayerID, List<string> UnitList, float nGold, float nWood, float nFood, float nStone)
    {
      // The counter suffix keeps trigger names unique across calls.
      int     triggerID = CreateTrigger("UtilsCT_UNITCOST_" + m_CurrentCTTriggerIndex, true, true);
      foreach (string unitType in UnitList)
      {
        // Only positive amounts are written, so 0 or a negative value leaves that cost unchanged.
        if (nGold > 0.0f)
          TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.CostGold,  nGold);
        if (nWood > 0.0f)
          TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.CostWood,  nWood);
        if (nFood > 0.0f)
          TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.CostFood,  nFood);
        if (nStone > 0.0f)
          TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.CostStone, nStone);
      }
      // The counter is advanced after the name is built so that the next UtilsCT trigger gets a
      // fresh suffix.
      m_CurrentCTTriggerIndex++;
      return triggerID;
    }

    /// <summary>
    /// Helper function for modifying a single unit - see full function for details
    /// </summary>
    public int UtilsCT_ModifyUnitBuildTime(int nPlayerID, string strUnitType, float nAdjustment)
    {
      List<string> UnitTypeList = new List<string>();
      UnitTypeList.Add(strUnitType);
      return UtilsCT_ModifyUnitBuildTime(nPlayerID, UnitTypeList, nAdjustment);
    }

    /// <summary>
    /// Creates an xml trigger which sets the build points of the listed units by the specified amount when the trigger is run.
    /// </summary>
    public int UtilsCT_ModifyUnitBuildTime(int nPlayerID, List<string> UnitList, float nAdjustment)
    {
      int     triggerID = CreateTrigger("UtilsCT_UNITBUILDTIME_" + m_CurrentCTTriggerIndex, true, true);
      // Every listed unit gets the same adjustment. An empty list yields a trigger with no
      // effects.
      foreach (string unitType in UnitList)
        TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.BuildPoints, nAdjustment);
      m_CurrentCTTriggerIndex++;
      return triggerID;
    }

    /// <summary>
    /// Helper function for modifying a single unit - see full function for details
    /// </summary>
    public int UtilsCT_ModifyUnitTrainTime(int nPlayerID, string strUnitType, float nAdjustment)
    {
      List<string> UnitTypeList = new List<string>();
      UnitTypeList.Add(strUnitType);
      return UtilsCT_ModifyUnitTrainTime(nPlayerID, UnitTypeList, nAdjustment);
    }

    /// <summary>
    /// Creates an xml trigger which sets the train points of the listed units by the specified amount when the trigger is run.
    /// </summary>
    public int UtilsCT_ModifyUnitTrainTime(int nPlayerID, List<string> UnitList, float nAdjustment)
    {
      int     triggerID = CreateTrigger("UtilsCT_UNITTRAINTIME_" + m_CurrentCTTriggerIndex, true, true);
      foreach (string unitType in UnitList)
        TriggerEffect_ModifyProtounit(nPlayerID, unitType, ModifyProtoUnitFields.TrainPoints, nAdjustment);
      m_CurrentCTTriggerIndex++;
      return triggerID;
    }

    /// <summary>
    /// Creates an xml trigger which grants the given resources to the player, after an optional delay.
    /// </summary>
    public int      UtilsCT_GrantResources(int nPlayerID, float nGold, float nWood, float nFood, float nStone, float nDelay)
    {
      int     triggerID = CreateTrigger("UtilsCT_RESOURCES_" + m_CurrentCTTriggerIndex);
      SwitchToTrigger(triggerID);
      SetTriggerActive(true);
      // A delay of 0 or less means the trigger runs immediately.
      if (nDelay > 0.0f)
        TriggerCondition_Timer(nDelay);
      else
        SetTriggerRunImmediately(true);

      // Any nonzero amount is granted, including negative ones. The cast truncates toward zero, so
      // 99.9 grants 99 and 0.5 grants 0.
      if (nGold != 0.0f)
        TriggerEffect_GrantResources(nPlayerID, "gold", (int)nGold);
      if (nWood != 0.0f)
        TriggerEffect_GrantResources(nPlayerID, "wood", (int)nWood);
      if (nFood != 0.0f)
        TriggerEffect_GrantResources(nPlayerID, "food", (int)nFood);
      if (nStone != 0.0f)
        TriggerEffect_GrantResources(nPlayerID, "stone", (int)nStone);

      m_CurrentCTTriggerIndex++;
      return triggerID;
    }

    /// <summary>
    /// Creates an xml trigger which enables the listed techs when the trigger is run.
    /// </summary>
    public int UtilsCT_SetTechActive(List<string> TechList, int playerID, string triggerName, float nDelay)
    {
      // The name is used exactly as given, with no counter suffix, so the caller must keep it
      // unique.
      int     triggerID = CreateTrigger(triggerName);
      SwitchToTrigger(triggerID);
      SetTriggerActive(true);
      if (nDelay > 0.0f)
        TriggerCondition_Timer(nDelay);
      else
        SetTriggerRunImmediately(true);

      foreach (string techName in TechList)
      {
        // Tech names missing from dTechList are skipped without any message.
        if (dTechList.ContainsKey(techName))
        {
          int techId = dTechList[techName];
          TriggerEffect_SetTechStatus(playerID, techId, m_TechStatusActive);
        }
      }
      return triggerID;
    }

    /// <summary>
    /// Creates a series of xml triggers for the given list of units which will boost their DPS every nLevelsPerTier
    /// levels for nBoostAmountPerTier (after nMinLevel). DPS modifciations occur only if player has equal to or more
    /// the level boundaries specified.
    /// </summary>
    public void UtilsCT_AddLevelBasedDPSScaling(string uniqueTriggerName, int playerID, List<string> UnitList, int nMinLevel, int nMaxLevel, int nLevelsPerTier, float nDPSBoostPerTier, bool bIsMelee)
    {
      // no change no point
      if (nDPSBoostPerTier == 0.0f || nLevelsPerTier < 1)
        return;

      // Tiers run from nMinLevel in steps of nLevelsPerTier, and nMaxLevel is reached only if a
      // step lands on it. For example, 5 to 22 in steps of 5 creates tiers at 5, 10, 15 and 20.
      // Each tier is its own trigger applying nDPSBoostPerTier once its level condition holds.
      for (int playerLevel=nMinLevel; playerLevel <= nMaxLevel; playerLevel+=nLevelsPerTier)
      {

        // Creates the trigger and makes it the new context
        CreateTrigger(uniqueTriggerName + "DPSBoostTier" + playerLevel.ToString(), true, true, false, 2, false, true);

        // checks to see if player has reached the needed level
        for (int i=1; i<cNumberPlayers; ++i)
        {
          // Player 0 is skipped. Each human player adds one level condition to this tier.
          if (IsPlayerHuman(i))
            TriggerCondition_PlayerLevel(i, ">=", playerLevel);
        }

        // Boost the damage done by all units provided
        for (int i=0; i<UnitList.Count; ++i)
        {
          // melee DPS
          if (bIsMelee)
          {
            // Melee units get the hand bonuses and ranged units get the ranged bonuses, against
            // buildings, infantry, archers and cavalry alike.
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.HandBonusVsBuilding,             nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.HandBonusVsAbstractInfantry,     nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.HandBonusVsAbstractArcher,       nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.HandBonusVsAbstractCavalry,      nDPSBoostPerTier);
          }
          // Range DPS
          else
          {
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.RangedBonusVsBuilding,           nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.RangedBonusVsAbstractInfantry,   nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.RangedBonusVsAbstractArcher,     nDPSBoostPerTier);
            TriggerEffect_ModifyProtounit(playerID, UnitList[i], ModifyProtoUnitFields.RangedBonusVsAbstractCavalry,    nDPSBoostPerTier);
          }
        } // -- end for loop
      } // -- end nLevelBoost otr loop
    } // -- end func

    /// <summary>
    /// Toggles a DPS modifier on the listed units depending on a player's population
    /// </summary>
    /// nDPS:    Value to change DPS modifer if having more pop or less pop than the given value
    /// UnitList: list of units to perform scaling on (result from getmilitary, likely)
    /// nModPlayerID: PlayerID the modification is performed on
    /// nChechPlayerID: PlayerID whose population is checked
    /// nCheckCount: population boundary for the toggle
    public void UtilsCT_SetDPSPopCheckToggle(float nDPS, List<string> UnitList, int nModPlayerID, int nChechPlayerID, int nCheckCount, bool bIsMelee)
    {
      // get the decrease and increase trigger IDs
      // increase DPS
      float fDPSup = nDPS;
      // Both triggers use the same magnitude with opposite sign, so each full increase/decrease
      // round trip leaves the units at their starting value.
      int incID = UtilsCT_ModifyUnitDPS(nModPlayerID, UnitList, fDPSup, fDPSup, fDPSup, fDPSup, bIsMelee);

      // decrease DPS (negated increase)
      float fDPSDown = -1f * nDPS;
      int decID = UtilsCT_ModifyUnitDPS(nModPlayerID, UnitList, fDPSDown, fDPSDown, fDPSDown, fDPSDown, bIsMelee);

      // Create the Pop check toggle -- initially set to increase DPS
      SwitchToTrigger(incID);
      SetTriggerActive(true);

      // add the condition and a timer of 11 seconds
      TriggerCondition_PlayerPopulation(nChechPlayerID, ">", nCheckCount);
      TriggerCondition_Timer(11);

      // The pair works as a toggle: the increase runs once population rises above nCheckCount and
      // hands over to the decrease, which runs once it falls below and hands back. A population
      // exactly equal to nCheckCount meets neither condition, so the current state holds. With
      // nDPS 0.1 and nCheckCount 40, reaching 41 applies +0.1 and dropping to 39 applies -0.1,
      // which nets back to zero.
      TriggerEffect_FireEvent(decID);

      // set trigger toggle -- initially set to decrease DPS
      SwitchToTrigger(decID);
      // Only the increase side starts active, so the first change a player can see is always the
      // increase.
      SetTriggerActive(false);  //start inactive, wait for turn toggle

      // add the condition and a timer of 11 seconds
      TriggerCondition_PlayerPopulation(nChechPlayerID, "<", nCheckCount);
      TriggerCondition_Timer(11);

      TriggerEffect_FireEvent(incID);
    }

    /// <summary>
    /// Toggles a health modifier on the listed units depending on a player's population
    /// </summary>
    /// nHP:    Value to change the health modifer if having more pop or less pop than the given value
    /// UnitList: list of units to perform scaling on (result from getmilitary, likely)
    /// nModPlayerID: PlayerID the modification is performed on
    /// nChechPlayerID: PlayerID whose population is checked
    /// nCheckCount: population boundary for the toggle
    public void UtilsCT_SetUnitHealthPopCheckToggle(float nHP, List<string> UnitList, int nModPlayerID, int nChechPlayerID, int nCheckCount)
    {
      // get the decrease and increase trigger IDs
      // increase Health
      float fHPup = nHP;
      int incID = UtilsCT_ModifyUnitHealth(nModPlayerID, UnitList, fHPup, 0f);

      // decrease Health (negated increase)
      float fHPDown = -1f * nHP;
      int decID = UtilsCT_ModifyUnitHealth(nModPlayerID, UnitList, fHPDown, 0f);

      // Create the Pop check toggle -- initially set to increase Health
      SwitchToTrigger(incID);
      SetTriggerActive(true);

      // add the condition and a timer of 11 seconds
      TriggerCondition_PlayerPopulation(nChechPlayerID, ">", nCheckCount);
      TriggerCondition_Timer(11);

      // Same toggle as the DPS version. Population equal to nCheckCount changes nothing, and the
      // increase side starts armed.
      TriggerEffect_FireEvent(decID);

      // set trigger toggle -- initially set to decrease Health
      SwitchToTrigger(decID);
      SetTriggerActive(false);  //start inactive, wait for turn toggle

      // add the condition and a timer of 11 seconds
      TriggerCondition_PlayerPopulation(nChechPlayerID, "<", nCheckCount);
      TriggerCondition_Timer(11);

      TriggerEffect_FireEvent(incID);
    }

    /// <summary>
    /// Starts the TOD xml triggers
    /// </summary>
    public void UtilsCT_StartDayNightCycle(int nStartingTOD)
    {
      // Defaults are a 120 second start hold, 230 seconds per day phase and 350 seconds of night.
      UtilsCT_StartDayNightCycle(nStartingTOD, 120.0f, 230.0f, 350.0f);
    }

    /// <summary>
    /// Starts the TOD xml triggers and allows user to define hold times for them
    /// </summary>
    public void UtilsCT_StartDayNightCycle(int nStartingTOD, float nHoldStart, float nHoldDay, float nHoldNight)
    {
      // Only the first call builds the cycle; it sets m_TODStarted. A starting value of 0 or less
      // is replaced by RandInt(1, 4), and anything above 4 becomes 4 (morning).
      if (!m_TODStarted)
      {
        //Resolves a random starting time if none is specified
        if (nStartingTOD <= 0)
          nStartingTOD = RandInt(1, 4);
        else if (nStartingTOD > 4)
          nStartingTOD = 4;

        //Register the lighting triggers
        int   triggerIDStart      = CreateTrigger("UtilsCT_SET_StartLighting");
        int   triggerIDMorning    = CreateTrigger("UtilsCT_SET_Morning");
        int   triggerIDNoon       = CreateTrigger("UtilsCT_SET_Noon");
        int   triggerIDAfternoon  = CreateTrigger("UtilsCT_SET_Afternoon");
        int   triggerIDEvening    = CreateTrigger("UtilsCT_SET_Evening");

        // The region variable defaults to an empty string, so maps without a region use the plain
        // "Morning" set.
        string strMorningSet      = (string.Compare(VariableGet("region", ""), "Minoan Crete") == 0) ? "MinoanMorning" : "Morning";
        string strNoonSet         = "Noon";
        string strAfternoonSet    = "Afternoon";
        string strEveningSet      = "Evening";
        float nFadeSeconds        = 19.0f;

        // Use the provided hold times for this script and its uses
        float   nHoldStartSeconds = nHoldStart;
        float   nHoldDaySeconds   = nHoldDay;
        float   nHoldNightSeconds = nHoldNight;

        //Set day/night trigger connections
        SwitchToTrigger(triggerIDMorning);
        // The four phase triggers start inactive and form a ring: Morning, Noon, Afternoon,
        // Evening, then Morning again. Each one holds its phase for its timer, fades to the next
        // set and fires the next trigger. Only Evening uses the night hold, so with the defaults
        // one loop holds for 3 × 230 + 350 = 1040 seconds.
        SetTriggerActive(false);
        TriggerCondition_Timer(nHoldDaySeconds);
        // Each trigger is named for the phase it holds, so the Morning trigger fades to Noon.
        TriggerEffect_SetLighting(strNoonSet, nFadeSeconds);
        TriggerEffect_FireEvent(triggerIDNoon);

        SwitchToTrigger(triggerIDNoon);
        SetTriggerActive(false);
        TriggerCondition_Timer(nHoldDaySeconds);
        TriggerEffect_SetLighting(strAfternoonSet, nFadeSeconds);
        TriggerEffect_FireEvent(triggerIDAfternoon);

        SwitchToTrigger(triggerIDAfternoon);
        SetTriggerActive(false);
        TriggerCondition_Timer(nHoldDaySeconds);
        TriggerEffect_SetLighting(strEveningSet, nFadeSeconds);
        TriggerEffect_FireEvent(triggerIDEvening);

        SwitchToTrigger(triggerIDEvening);
        SetTriggerActive(false);
        TriggerCondition_Timer(nHoldNightSeconds);
        TriggerEffect_SetLighting(strMorningSet, nFadeSeconds);
        TriggerEffect_FireEvent(triggerIDMorning);

        //start the starting trigger
        string strStartingTOD = "INVALID";
        SwitchToTrigger(triggerIDStart);
        SetTriggerActive(true);
        // With a hold of 0 or less the start trigger gets no timer condition.
        if (nHoldStartSeconds > 0)
          TriggerCondition_Timer(nHoldStartSeconds);

        // The map is first lit with the set before the chosen phase, and the start trigger then
        // fades into the chosen phase and enters its hold. For example, 1 starts at the morning
        // set, fades to Noon after nHoldStart, and the ring continues from the Noon trigger.
        switch (nStartingTOD)
        {
          case 1: //Noon
          {
            TriggerEffect_SetLighting(strNoonSet, nFadeSeconds);
            TriggerEffect_FireEvent(triggerIDNoon);
            strStartingTOD = strMorningSet;
            break;
          }
          case 2: //Afternoon
          {
            TriggerEffect_SetLighting(strAfternoonSet, nFadeSeconds);
            TriggerEffect_FireEvent(triggerIDAfternoon);
            strStartingTOD = strNoonSet;
            break;
          }
          case 3: //Evening
          {
            TriggerEffect_SetLighting(strEveningSet, nFadeSeconds);
            TriggerEffect_FireEvent(triggerIDEvening);
            strStartingTOD = strAfternoonSet;
            break;
          }
          case 4: //Morning
          {
            TriggerEffect_SetLighting(strMorningSet, nFadeSeconds);
            TriggerEffect_FireEvent(triggerIDMorning);
            strStartingTOD = strEveningSet;
            break;
          }
        }
        //Update Randmap with Starting TOD value
        SetLightingSet(strStartingTOD);
        m_TODStarted = true;
      }
    }

    /// <summary>
    /// Creates a recruit building with a starting unit next to it. While the hero stands near the building,
    /// units are deployed on a timer (up to max, if max is above 0). Additionally:
    /// 1) The building flashes while the hero is near and more units can be recruited
    /// 2) An objective marker points players towards the recruit building
    /// 
    /// Returns the ID of the deploy trigger.
    /// </summary>
    public int UtilsCT_CreateRecruitBuildingAndTriggers(
      string name,
      int     playerID,
      int     buildingPlayerID,
      string  heroUnitType,
      float   xLoc,
      float   zLoc,
      string  buildingType,
      string  unitType,
      float   timer,
      int     max)
    {
      // Create the recruitable building
      ObjectDef buildingDef     = new ObjectDef(name+" building");
      buildingDef.AddItem(buildingType, 1, 0.0f);
      buildingDef.PlaceAtLoc(buildingPlayerID, xLoc, zLoc, 1);


      //Create the Starting Unit for this recruitable
      ObjectDef unitDef         = new ObjectDef(name+" starting unit");
      unitDef.AddItem(unitType, 1, 1);
      // The starting unit is placed 6 meters below the building on both axes.
      unitDef.PlaceAtLoc(playerID, xLoc-XMetersToFraction(6), zLoc-ZMetersToFraction(6), 1);

      //Create the army and the triggers before it can be used
      int unitBuildingLenderID  = buildingDef.GetUnitPlaced(0);
      int armyID                = CreateArmy(playerID, name + " army");
      int triggerIDActivate     = CreateTrigger(name + "_Activate");
      int triggerIDDeactivate   = CreateTrigger(name + "_Deactivate");
      int triggerIDDeploy       = CreateTrigger(name + "_Deploy");

      // These settings apply to the Deploy trigger, the newest one created. It loops but stays
      // inactive until Activate fires it.
      SetTriggerLoop(true);
      SetTriggerActive(false);
      // A max of 0 or less adds no unit cap, so deployment continues for as long as the hero
      // stays.
      if(max > 0)
      {
        TriggerCondition_PlayerUnitCount(playerID, unitType, "<", max);
      }

      TriggerCondition_Timer(timer);
      // The summon point is 5 meters below the building on both axes; xLoc and zLoc are fractions
      // and are converted to meters here.
      string locStringSummonArea = GetTriggerLocationString(XFractionToMeters(xLoc)-5, ZFractionToMeters(zLoc)-5);
      TriggerEffect_ArmyDeploy(playerID, armyID, unitType, locStringSummonArea, 1, "false");
      
      //-----------------------------------------------------------------------
      SwitchToTrigger(triggerIDActivate);
      SetTriggerPriority(4);
      // Activate needs exactly one hero of heroUnitType within 9 of the building; two such heroes
      // do not meet "== 1". It starts deploying and arms Deactivate.
      TriggerCondition_UnitsInArea(unitBuildingLenderID, playerID, heroUnitType, 9, "==", 1);

      TriggerEffect_FireEvent(triggerIDDeploy);
      TriggerEffect_FireEvent(triggerIDDeactivate);

      //-----------------------------------------------------------------------
      SwitchToTrigger(triggerIDDeactivate);
      SetTriggerActive(false);
      // Once no hero is in range, deploying stops and Activate is re-armed, so the pair alternates
      // as the hero comes and goes.
      TriggerCondition_UnitsInArea(unitBuildingLenderID, playerID, heroUnitType, 9, "==", 0);

      TriggerEffect_DisableTrigger(triggerIDDeploy);
      TriggerEffect_FireEvent(triggerIDActivate);
      //-----------------------------------------------------------------------
      //flashing items
      CreateTrigger(name + "_Flash");

      SetTriggerPriority(4);
      SetTriggerLoop(true);
      TriggerCondition_Timer(1);
      TriggerCondition_UnitsInArea(unitBuildingLenderID, playerID, heroUnitType, 9, "==", 1);
      TriggerCondition_PlayerUnitCount(playerID, unitType, "<", max);
      TriggerEffect_FlashUnits(unitBuildingLenderID, 0.7f);

      int   triggerIDArrowSpawn = CreateTrigger(name + "_ArrowSpawn");
      int   triggerIDArrowDestory = CreateTrigger(name + "_ArrowDestory");

      //create an army for the quest arrow
      int   objectID_questArrow = CreateArmy(playerID, name + "QuestArrow");
      //build the string to use for the quest
      string locStringQuestArrow = GetTriggerLocationString(XFractionToMeters(xLoc), ZFractionToMeters(zLoc));

      //split into two triggers that call eachother.
      //-----------------------------------------------------------------------
      SwitchToTrigger(triggerIDArrowSpawn);
      SetTriggerRunImmediately(true);
      TriggerCondition_IsAlive(unitBuildingLenderID);
      TriggerCondition_PlayerUnitCount(playerID, unitType, "<",  max);
      // Places one objective marker at the building.
      TriggerEffect_ArmyDeploy(playerID, objectID_questArrow, "Qst_ObjectiveMarkerHigh", locStringQuestArrow, 1, "true");
      TriggerEffect_FireEvent(triggerIDArrowDestory);
      //-----------------------------------------------------------------------
      SwitchToTrigger(triggerIDArrowDestory);
      SetTriggerActive(false);
      // The destroy trigger runs when either condition holds. The default "Always" condition is
      // removed because under OR it would make the trigger run at once.
      SetTriggerOr(true);
      RemoveTriggerCondition("Always");
      TriggerCondition_IsDead(unitBuildingLenderID);
      TriggerCondition_PlayerUnitCount(playerID, unitType, ">=" , max);
      TriggerEffect_ArmyDestroy(playerID, objectID_questArrow);
      // Handing back to the spawn trigger re-checks the building and the unit count, so the marker
      // reappears when the count drops below max again.
      TriggerEffect_FireEvent(triggerIDArrowSpawn);

      return triggerIDDeploy;
    }

    //Spawns a unit at the position of the object def's first placed unit, and optionally
    //destroys it when the given army dies
    public void UtilsCT_SpawnUnitNearArmy(int unitPlayerID, string unitType, ObjectDef objectDef, int armyPlayerID, int armyID, bool killWhenArmyDies)
    {
      int unitID = objectDef.GetUnitPlaced(0);
      // -1 means the def placed no unit. The method returns before any army or trigger is created,
      // and the counter is not advanced.
      if (unitID == -1)
      {
        Info("UtilsCH_SpawnUnitNearArmy: Object Def had no units");
        return;
      }
      float unitX, unitZ;
      GetUnitPosition(unitID, out unitX, out unitZ);


      int   armyID_created      = CreateArmy(unitPlayerID, "SpawnUnitNearArmy" + m_CurrentCTTriggerIndex);
      CreateTrigger("SpawnUnitNearArmy_Spawn" + m_CurrentCTTriggerIndex, true, true);
      TriggerEffect_ArmyDeploy(unitPlayerID, armyID_created, unitType, GetTriggerLocationString(unitX, unitZ), 1, "false");

      // The kill trigger destroys only the spawned army, and only once the watched army is dead.
      if (killWhenArmyDies)
      {
        CreateTrigger("SpawnUnitNearArmy_Kill" + m_CurrentCTTriggerIndex, true, false, false, 4, false, false);
        TriggerCondition_ArmyIsDead(armyPlayerID, armyID);
        TriggerEffect_ArmyDestroy(unitPlayerID, armyID_created);
      }

      // Both triggers and the army share one counter suffix, so it is advanced once, at the end.
      m_CurrentCTTriggerIndex++;
    }

    /// <summary>
    /// Creates a trigger which fails the given objective of the current quest
    /// if the player builds any of the building names provided
    /// </summary>
    int   UtilsCT_OptionalRestrictSpecialBuildings(string specialRestrictionObjectiveName, int playerID, List<string> buildingNames, bool isOR)
    {
      // A missing QuestID reads as -1. In that case no trigger is created and -1 is returned.
      int   questId = VariableGet("QuestID", -1);
      if (questId == -1)
      {
        Info("Failed to create trigger: " + specialRestrictionObjectiveName + "P" + playerID + ". We were not passed a vaild QuestID");
        return -1;
      }

      int   restrictionTriggerID = CreateTrigger(specialRestrictionObjectiveName + "P" + playerID, true, true, false, 4, false, isOR);

      // One building condition is added per name.
      for (int i = 0; i < buildingNames.Count; ++i)
        TriggerCondition_PlayerIsBuilding(playerID, buildingNames[i], ">=", 1);

      TriggerEffect_QuestObjectiveFail(questId, specialRestrictionObjectiveName);

      return restrictionTriggerID;
    }

    /// <summary>
    /// Immediately makes the player legendary using the player's 
    /// melee and ranged units for the unit upgrades
    /// </summary>
    public void UtilsCT_makePlayerLegendary(int playerID)
    {
      // Player 0 and IDs at or above cNumberPlayers are rejected with only a log message.
      if (playerID == 0 || playerID >= cNumberPlayers)
      {
        Info("UtilsCT_makePlayerLegendary: Invalid PlayerID!");
        return;
      }

      //grab the standard unit lists that can be Legendarized
      List <string >meleeUnitList = UtilsCH_GetMilitaryByAttackType(playerID, UnitAttackInfo.Melee);
      List <string >rangedUnitList = UtilsCH_GetMilitaryByAttackType(playerID, UnitAttackInfo.Ranged);

      UtilsCT_makePlayerLegendary(playerID, meleeUnitList, rangedUnitList);
    }

    /// <summary>
    /// Immediately makes the player legendary using the specified 
    /// melee and ranged units for the unit upgrades
    /// </summary>
    public void UtilsCT_makePlayerLegendary(int playerID, List<string> meleeUnitList, List<string> rangedUnitList)
    {
      if (playerID == 0 || playerID >= cNumberPlayers)
      {
        Info("UtilsCT_makePlayerLegendary: Invalid PlayerID!");
        return;
      }

      // tech tier 1
      UtilsCH_UpgradeTech(playerID, new TechLevelSet(1), 240f);

      // tech tier 2
      UtilsCH_UpgradeTech(playerID, new TechLevelSet(2), 450f);

      // tech tier 3
      UtilsCH_UpgradeTech(playerID, new TechLevelSet(3), 600f);

      // tech tier 4
      UtilsCH_UpgradeTech(playerID, new TechLevelSet(4), 900f);

      //lower the DPS of the player's units; the population toggles below raise it again
      float playerUnitDPSBuff = -0.2f;
      // This sets a -0.2 baseline. As a human's population passes 30, 40, 50, 80, 120, 160 and 180,
      // the toggles add 0.1, 0.1, 0.1, 0.2, 0.2, 0.2 and 0.2, so a population of 130 gives +0.7
      // from those thresholds.
      UtilsCT_ModifyUnitDPS(playerID, meleeUnitList, playerUnitDPSBuff, playerUnitDPSBuff, playerUnitDPSBuff, playerUnitDPSBuff, true);
      UtilsCT_ModifyUnitDPS(playerID, rangedUnitList, playerUnitDPSBuff, playerUnitDPSBuff, playerUnitDPSBuff, playerUnitDPSBuff, false);

      // raise the DPS in steps as the population of each human player grows
      for (int checkPlayerID = 0; checkPlayerID < cNumberPlayers; ++checkPlayerID)
      {
        // This loop includes player 0, unlike the level scaling loop. Every human player adds
        // their own set of toggles, so with two humans the boosts can apply twice.
        if (IsPlayerHuman(checkPlayerID))
        {
          UtilsCT_SetDPSPopCheckToggle(0.1f, meleeUnitList, playerID, checkPlayerID, 30, true);
          UtilsCT_SetDPSPopCheckToggle(0.1f, meleeUnitList, playerID, checkPlayerID, 40, true);
          UtilsCT_SetDPSPopCheckToggle(0.1f, meleeUnitList, playerID, checkPlayerID, 50, true);
          UtilsCT_SetDPSPopCheckToggle(0.1f, rangedUnitList, playerID, checkPlayerID, 30, false);
          UtilsCT_SetDPSPopCheckToggle(0.1f, rangedUnitList, playerID, checkPlayerID, 40, false);
          UtilsCT_SetDPSPopCheckToggle(0.1f, rangedUnitList, playerID, checkPlayerID, 50, false);

          UtilsCT_SetDPSPopCheckToggle(0.2f, meleeUnitList, playerID, checkPlayerID, 80, true);
          UtilsCT_SetDPSPopCheckToggle(0.2f, meleeUnitList, playerID, checkPlayerID, 120, true);
          UtilsCT_SetDPSPopCheckToggle(0.2f, meleeUnitList, playerID, checkPlayerID, 160, true);
          UtilsCT_SetDPSPopCheckToggle(0.2f, meleeUnitList, playerID, checkPlayerID, 180, true);

          UtilsCT_SetDPSPopCheckToggle(0.2f, rangedUnitList, playerID, checkPlayerID, 80, false);
          UtilsCT_SetDPSPopCheckToggle(0.2f, rangedUnitList, playerID, checkPlayerID, 120, false);
          UtilsCT_SetDPSPopCheckToggle(0.2f, rangedUnitList, playerID, checkPlayerID, 160, false);
          UtilsCT_SetDPSPopCheckToggle(0.2f, rangedUnitList, playerID, checkPlayerID, 180, false);
        }
      }

      // Upgrade walls and towers through all of their age levels
      CreateTrigger("p" + playerID + "setWallsAndTowersToAge4", true, true);
      // A single trigger sets the wall and tower techs for ages 1 through 4.
      for (int cur = 1; cur <= 4; cur++)
      {
        TriggerEffect_SetTechStatus(playerID, UtilsCH_GetMiscTechByTypeAndAge(playerID, MiscTechType.TechWAL, cur), m_TechStatusActive);
        TriggerEffect_SetTechStatus(playerID, UtilsCH_GetMiscTechByTypeAndAge(playerID, MiscTechType.TechTOW, cur), m_TechStatusActive);
      }

      //Upgrade the fortress health
      UtilsCT_ModifyUnitHealth(playerID, UtilsCH_GetFortress(playerID), 15000f, 0f);
      //Upgrade the fortress ranged attacks
      UtilsCT_ModifyUnitRangedDPS(playerID, UtilsCH_GetFortress(playerID), 0f, 0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// Creator for a pretty generic Patrol Xml Trigger
    /// </summary>
    void UtilsCT_createReliablePatrol(string uniqueName, int armyOwnerID, List<int> armyObjectDefIDs, List<RMScript.Vector<float>> wayPoints, bool attackMove)
    {
      // automatically create the desired army
      int armyID = CreateArmy(armyOwnerID, uniqueName + "ArmyP" + armyOwnerID);
      for (int i=0; i<armyObjectDefIDs.Count; ++i)
        AddUnitsToArmy(armyOwnerID, armyID, armyObjectDefIDs[i]);

      UtilsCT_createReliablePatrol(uniqueName, armyOwnerID, armyID, wayPoints, attackMove);
    }

    /// <summary>
    /// Creator for a pretty generic Patrol Xml Trigger with default optional parameters
    /// </summary>
    void UtilsCT_createReliablePatrol(string uniqueName, int armyOwnerID, int armyID, List<RMScript.Vector<float>> wayPoints, bool attackMove)
    {
      // Defaults are a 5 second resend rate and no wait at each patrol point.
      UtilsCT_createReliablePatrol(uniqueName, armyOwnerID, armyID, wayPoints, attackMove, 5.0f, 0.0f);
    }

    /// <summary>
    /// Creator for a pretty generic Patrol Xml Trigger
    /// </summary>
    void UtilsCT_createReliablePatrol(string uniqueName, int armyOwnerID, int armyID, List<RMScript.Vector<float>> wayPoints, bool attackMove, float repeatingAttackMoveDelay, float patrolPointWaitTime)
    {
      // make sure there are waypoints to follow
      if (wayPoints.Count < 2)
      {
        // At least two waypoints are needed to form a loop. For fewer, nothing is created and the
        // army stays where it is.
        Info("UtilsCT_createReliablePatrol: Patrol waypoints list was empty, or had only 1 patrol point. No patrol triggers were created.");
        return;
      }

      // create the initilzation trigger (fires at start of game)
      CreateTrigger(uniqueName + "InitPatrolState", true, true);
      // PatrolState holds the waypoint index the army is heading to, or -1 while it waits at a
      // point. No move or arrival trigger matches -1, so the army is left alone during the wait.
      TriggerEffect_QuestVarSet(uniqueName + "PatrolState", 0);

      // create the individual patrol movement (waypoint) triggers
      int currentWaypoint;
      for (currentWaypoint=0; currentWaypoint<(wayPoints.Count-1); ++currentWaypoint)
      {
        CreateTrigger(uniqueName + "Waypoint" + currentWaypoint, true, false, true);
        TriggerCondition_QuestVarCheck(uniqueName + "PatrolState", "==", currentWaypoint);

        // While PatrolState is unchanged, the move order is resent every repeatingAttackMoveDelay
        // seconds.
        TriggerCondition_Timer(repeatingAttackMoveDelay);
        TriggerEffect_ArmyMove(armyOwnerID, armyID, GetTriggerLocationString(wayPoints[currentWaypoint].X, wayPoints[currentWaypoint].Z), attackMove.ToString(System.Globalization.CultureInfo.InvariantCulture));

        // apply the waittime for stopping at the patrol point
        int triggerIDWaitArrivalActions = CreateTrigger(uniqueName + "DelayAttackAtWaypoint" + currentWaypoint, false, false, false, 4, false, false);
        // After waiting patrolPointWaitTime seconds, the state advances to the next waypoint.
        TriggerCondition_Timer(patrolPointWaitTime);
        TriggerEffect_QuestVarSet(uniqueName + "PatrolState", currentWaypoint+1);

        CreateTrigger(uniqueName + "ArrivedAtWaypoint" + currentWaypoint, true, false, true);
        // when we arrive at the patrol point, run the wait trigger
        TriggerCondition_QuestVarCheck(uniqueName + "PatrolState", "==", currentWaypoint);
        // Arrival means the army is within 10 meters. It parks the state at -1 and then starts the
        // wait trigger.
        TriggerCondition_ArmyDistanceToPoint(armyOwnerID, armyID, GetTriggerLocationString(wayPoints[currentWaypoint].X, wayPoints[currentWaypoint].Z), "<=", 10); // within 10 meters of the waypoint
        TriggerEffect_QuestVarSet(uniqueName + "PatrolState", -1);
        TriggerEffect_FireEvent(triggerIDWaitArrivalActions);
      }

      // create the patrol movement trigger for the last waypoint
      CreateTrigger(uniqueName + "Waypoint" + (wayPoints.Count-1), true, false, true);
      TriggerCondition_QuestVarCheck(uniqueName + "PatrolState", "==", wayPoints.Count-1);

      TriggerCondition_Timer(repeatingAttackMoveDelay);
      TriggerEffect_ArmyMove(armyOwnerID, armyID, GetTriggerLocationString(wayPoints[wayPoints.Count-1].X, wayPoints[wayPoints.Count-1].Z), attackMove.ToString(System.Globalization.CultureInfo.InvariantCulture));

      // apply the waittime for stopping at the patrol point
      int triggerIDWaitArrivalActionsL = CreateTrigger(uniqueName + "DelayAttackAtWaypoint" + (wayPoints.Count-1), false, false, false, 4, false, false);
      TriggerCondition_Timer(patrolPointWaitTime);
      // The last waypoint wraps the state back to 0, so three waypoints cycle 0, 1, 2, 0.
      TriggerEffect_QuestVarSet(uniqueName + "PatrolState", 0);

      CreateTrigger(uniqueName + "ArrivedAtWaypoint" + (wayPoints.Count-1), true, false, true);
      // when we arrive at the patrol point, run the wait trigger
      TriggerCondition_QuestVarCheck(uniqueName + "PatrolState", "==", wayPoints.Count-1);
      TriggerCondition_ArmyDistanceToPoint(armyOwnerID, armyID, GetTriggerLocationString(wayPoints[wayPoints.Count-1].X, wayPoints[wayPoints.Count-1].Z), "<=", 10); // within 10 meters of the waypoint
      TriggerEffect_QuestVarSet(uniqueName + "PatrolState", -1);
      TriggerEffect_FireEvent(triggerIDWaitArrivalActionsL);
    }

    /// <summary>
    /// Creates an xml trigger which pops up the resource bonus text and plays a sound,
    /// after an optional delay and an optional quest var check.
    /// </summary>
    private int   UtilsCT_SplashBonusResources(float nDelay, string strOptionalQV)
    {
      int triggerID = CreateTrigger("UtilsCT_SPLASH_RESOURCE_" + m_CurrentCTTriggerIndex, true, true, false, 4, false, false);
      TriggerEffect_PopupText("QuestObjectiveComplete", m_PopupTextResourceBonus, 0.5f, 0.2f);
      TriggerEffect_PlaySoundSet("UI_QuestReminderUpdate");

      if (nDelay > 0.0f)
        TriggerCondition_Timer(nDelay);

      // The quest variable must equal exactly 1 for the popup to show.
      if (!string.IsNullOrEmpty(strOptionalQV))
        TriggerCondition_QuestVarCheck(strOptionalQV, "==", 1);

      m_CurrentCTTriggerIndex++;
      return triggerID;
    }

    /// <summary>
    /// Creates an army and xml triggers which deploy the listed units after a timer
    /// and keep sending them to the destination. Returns the army ID.
    /// </summary>
    private int   UtilsCT_spawnAndReliablyMove(int playerID, string uniqueArmyName, Dictionary<string, int> unitListAndCounts, float timer, float timerAttackMoveResendRate, RMScript.Vector<float> spawnLocMeters, RMScript.Vector<float> destinationLocMeters, bool attackMove, string armyStance)
    {
      return UtilsCT_spawnAndReliablyMove(playerID, uniqueArmyName, unitListAndCounts, timer, timerAttackMoveResendRate, spawnLocMeters, destinationLocMeters, attackMove, armyStance, 0);
    }

    /// <summary>
    /// Creates an army and xml triggers which deploy the listed units after a timer
    /// and keep sending them to the destination.
    /// Returns the deploy trigger ID (returnType 1), the repeating move trigger ID (returnType 2) or the army ID.
    /// </summary>
    private int   UtilsCT_spawnAndReliablyMove(int playerID, string uniqueArmyName, Dictionary<string, int> unitListAndCounts, float timer, float timerAttackMoveResendRate, RMScript.Vector<float> spawnLocMeters, RMScript.Vector<float> destinationLocMeters, bool attackMove, string armyStance, int returnType)
    {
      string locationToSpawn = GetTriggerLocationString(spawnLocMeters.X, spawnLocMeters.Z);
      string destination     = GetTriggerLocationString(destinationLocMeters.X, destinationLocMeters.Z);
      int armyID             = CreateArmy(playerID, uniqueArmyName);


      //Set up the recursive trigger for moving
      int   triggerIDMoveRepeat = CreateTrigger(uniqueArmyName + "RepeatMove", false, false, true);

      // Re-send the move order each time the timer runs out
      TriggerCondition_Timer(timerAttackMoveResendRate);
      TriggerEffect_ArmyMove(playerID, armyID, destination, attackMove.ToString(System.Globalization.CultureInfo.InvariantCulture));

      //Set up the active trigger for deployment of the units
      int   triggerIDDeploy     = CreateTrigger(uniqueArmyName + "DeployAndMove");
      TriggerCondition_Timer(timer);

      // Each key is a unit type and each value is how many of it to deploy.
      foreach (KeyValuePair<string, int> entry in unitListAndCounts)
        TriggerEffect_ArmyDeploy(playerID, armyID, entry.Key, locationToSpawn, entry.Value, "False");

      //Force the unit to go into the desired stance
      TriggerEffect_ArmySetStance(playerID, armyID, armyStance);
      // The first move order is given right after deployment, and the repeat trigger then keeps
      // resending it every timerAttackMoveResendRate seconds.
      TriggerEffect_ArmyMove(playerID, armyID, destination, attackMove.ToString(System.Globalization.CultureInfo.InvariantCulture));

      TriggerEffect_FireEvent(triggerIDMoveRepeat);

      //Return the requested trigger ID handle
      if (returnType == 1)
        return triggerIDDeploy;
      // Any returnType other than 1 or 2 returns the army ID.
      if (returnType == 2)
        return triggerIDMoveRepeat;
      return armyID;
    }

    /* -------------------------------------------------------------------------
    * Helper function to resolve a string civ name to the 3 char prefix
    * used in various classifications
    * -----------------------------------------------------------------------*/
    private string Core_GetCivPrefix(string strCompareCiv)
    {
      // LastIndexOf means that a civ name listed twice resolves to its last entry.
      // m_CivPrefixArray is read at the same index.
      int placeInCivArray = System.Array.LastIndexOf(m_CivNameArray, strCompareCiv);
      if (placeInCivArray < 0)
      {
        Info("UtilsCH Core_GetCivPrefix: Invalid CivArrayIndex... Forcing to Value 0");
        // An unknown civ falls back to the prefix at index 0 instead of failing.
        placeInCivArray = 0;
      }
      string civPrefix = m_CivPrefixArray[placeInCivArray];
      Info("UtilsCH Core_GetCivPrefix: strCompareCiv [" + strCompareCiv + "][" + placeInCivArray + "][" + civPrefix + "]");
      return civPrefix;
    }

} // -- End Class RMScript : RandomMap
