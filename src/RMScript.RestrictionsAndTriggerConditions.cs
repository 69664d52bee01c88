/*
 * Builds the engine triggers behind optional quest restrictions, plus a few helpers for scripted
 * maps. Each Core_Optional method reads the quest id and its settings from scenario variables. It
 * then assembles triggers through the CreateTrigger and TriggerCondition_ wrappers further down,
 * which take no trigger id and so add to the trigger created just before them. Most restrictions
 * use two steps: a per-player trigger sets a Main or Coop quest variable to 1 when the player
 * breaks the rule. A shared OR trigger, created only on the player 1 call, fails the objective
 * when either variable is 1. The remaining helpers convert and measure map vectors, shuffle attack
 * indices and set up computer market trades.
 */
#region Using Directives
using System;
using System.Collections.Generic;
#endregion

public partial class RMScript : RandomMap
{
    #region "Optional Restriction Triggers" (a.k.a. Ground Turkey Objectives)
    /// <summary>
    /// Fails OptionalRestrictTownCenter once the main or co-op player builds the town center proto
    /// from UtilsCH_GetTownCenter. The player 1 call adds the shared fail trigger; calls with any
    /// other id add only their own watcher and write the CoopPlayer variable.
    /// </summary>
    private void Core_OptionalRestrictTownCenter(int playerId)
    {
        // Once _gtInitComplete is set the method adds no triggers, so it has to run before that
        // flag is raised.
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        // A QuestID of 0, which is also the default when the variable is unset, leaves no
        // objective to fail, so nothing is built.
        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        // The shared trigger is OR-ed, so a 1 in either the MainPlayer or CoopPlayer variable
        // fails the objective; building it only for player 1 keeps a single copy when the method
        // runs for both players.
        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_Build_No_TownCenter_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictTownCenter", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictTownCenter", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictTownCenter");
        }

        // Per-player AND watcher: its effect flags this player's failure variable and its single
        // condition is the build check below.
        CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_TownCenter", true, true, false, 4, false, false);
        TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictTownCenter" : "CoopPlayer_Failed_RestrictTownCenter", 1);
        // Fires once the Player Is Building count for the civ's town center proto exceeds 0.
        TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetTownCenter(playerId), ">", 0);
        Info("TownCenter Restriction Trigger built");
    }

    /// <summary>
    /// Same two-trigger pattern as the town center restriction, but the watcher is an OR of one
    /// build check per disallowed unit, so building any one of them sets the failure variable.
    /// </summary>
    private void Core_OptionalRestrictToCavAndSpearmenOnly(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_BuildOnlyCavAndSpearmen_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictCavAndSpearmen", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictCavAndSpearmen", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictCavAndSpearmen");
        }

        // Flags are given in the order Core_OptionalRestrictUnits passes its infantry, ranged,
        // cavalry, naval, priest and siege flags; only the third is false, so cavalry stays off
        // the list while infantry, spearmen included, is on it.
        List<string> units = UtilsCH_GetDisallowedUnits(playerId, true, true, false, true, true, true);
        string civName = GetPlayerCiv(playerId);
        string civPrefix = Core_GetCivPrefix(civName);
        CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_Only_CavAndSpearmen", true, true, false, 4, false, true); //isOr
        TriggerEffect_QuestVarSet( (playerId == 1) ? "MainPlayer_Failed_RestrictCavAndSpearmen" : "CoopPlayer_Failed_RestrictCavAndSpearmen", 1);

        // The civ's spearman is skipped by an exact, case-sensitive match against the
        // Core_GetCivPrefix prefix joined with Inf_Spearman; every other listed unit becomes an OR
        // condition.
        for(int i=0; i<units.Count; i++)
        {
            if(!units[i].Equals(civPrefix + "Inf_Spearman"))
            {
                TriggerCondition_PlayerIsBuilding(playerId, units[i], ">", 0);
            }
        }
    }

    /// <summary>
    /// Stricter form of the cavalry-and-spearmen rule: all six categories are disallowed, and the
    /// loop below exempts only the civ's spearman.
    /// </summary>
    private void Core_OptionalRestrictToSpearmenOnly(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_BuildOnlySpearmen_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictSpearmen", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictSpearmen", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictSpearmen");
        }

        List<string> units = UtilsCH_GetDisallowedUnits(playerId, true, true, true, true, true, true);
        string civName = GetPlayerCiv(playerId);
        string civPrefix = Core_GetCivPrefix(civName);
        CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_Only_Spearmen", true, true, false, 4, false, true); //isOr
        TriggerEffect_QuestVarSet( (playerId == 1) ? "MainPlayer_Failed_RestrictSpearmen" : "CoopPlayer_Failed_RestrictSpearmen", 1);

        for(int i=0; i<units.Count; i++)
        {
            if(!units[i].Equals(civPrefix + "Inf_Spearman"))
            {
                TriggerCondition_PlayerIsBuilding(playerId, units[i], ">", 0);
            }
        }
    }

    /// <summary>
    /// Builds the OptionalRestrictTraining objective from six scenario flags; a category is
    /// disallowed only when its variable is true, and each defaults to false when unset.
    /// </summary>
    private void Core_OptionalRestrictUnits(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a vaild QuestID");
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_TrainingRestriction_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictTraining", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictTraining", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictTraining");
        }

        bool b_RestrictInf = VariableGet("OptionalRestrictInf", false);
        bool b_RestrictArc = VariableGet("OptionalRestrictArc", false);
        bool b_RestrictCav = VariableGet("OptionalRestrictCav", false);
        bool b_RestrictShp = VariableGet("OptionalRestrictShp", false);
        bool b_RestrictSpc = VariableGet("OptionalRestrictSpc", false);
        bool b_RestrictSie = VariableGet("OptionalRestrictSie", false);

        Info("Optional restriction: Infantry: " + b_RestrictInf.ToString());
        Info("Optional restriction: Ranged: " + b_RestrictArc.ToString());
        Info("Optional restriction: Cavalry: " + b_RestrictCav.ToString());
        Info("Optional restriction: Naval: " + b_RestrictShp.ToString());
        Info("Optional restriction: Priests: " + b_RestrictSpc.ToString());
        Info("Optional restriction: Siege: " + b_RestrictSie.ToString());

        List<string> units = UtilsCH_GetDisallowedUnits(playerId, b_RestrictInf, b_RestrictArc, b_RestrictCav, b_RestrictShp, b_RestrictSpc, b_RestrictSie);
        // Unlike the other watchers this one has priority 2 and a name without the UtilsGT_OR_
        // prefix; it is OR-ed, so building any listed unit sets the failure variable.
        CreateTrigger("P" + playerId + "_Utils_Disallowed_OptionalRestriction", true, true, false, 2, false, true); //isOr
        if(playerId == 1)
        {
            TriggerEffect_QuestVarSet("MainPlayer_Failed_RestrictTraining", 1);
        }
        else
        {
            TriggerEffect_QuestVarSet("CoopPlayer_Failed_RestrictTraining", 1);
        }
        for(int i=0; i<units.Count; i++)
        {
            TriggerCondition_PlayerIsBuilding(playerId, units[i], ">", 0);
        }
    }

    /// <summary>
    /// Fails one objective per banned resource (stone, food, wood, gold) when a player holds more
    /// than 0 of it. Each resource repeats the shared-fail and per-player-watcher pattern, and
    /// stone adds a trigger that takes 25 stone away when tech 1183 becomes active.
    /// </summary>
    private void Core_OptionalNoAccumulateResources(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        // Any id below 1 is refused here, so negative ids are rejected as well as 0.
        if(questId < 1)
        {
            Info("There wasn't a valid QuestID.");
            return;
        }

        bool b_stone = VariableGet("OptionalNoStone", false);
        bool b_food = VariableGet("OptionalNoFood", false);
        bool b_wood = VariableGet("OptionalNoWood", false);
        bool b_gold = VariableGet("OptionalNoGold", false);

        // Tech 1196 is set inactive for this player when at least one resource is banned; no
        // condition is added to this trigger.
        if(b_stone || b_food || b_wood || b_gold)
        {
            CreateTrigger("UtilsGT_OR_P" + playerId + "_DisableResourceTrickleMilestone", true, true, false, 4, false, false); //isOr
            TriggerEffect_SetTechStatus(playerId, 1196, m_TechStatusInactive); // milestone_resourcetrickle_3, set to disabled
        }

        if(b_stone)
        {
            CreateTrigger("UtilsGT_OR_P" + playerId + "_RemoveMilestoneStone", true, true, false, 4, false, false); //isOr
            // Non-looping, so the -25 stone grant is applied a single time, after tech 1183 turns
            // active for this player.
            TriggerCondition_TechStatusEquals(playerId, 1183, m_TechStatusActive); // milestone_resourcetrickle_1 (stone) researched
            TriggerEffect_GrantResources(playerId, "stone", -25);

            if(playerId == 1)
            {
                CreateTrigger("UtilsGT_OR_Accumulate_No_Stone_Fail", true, true, false, 4, false, true); //isOr
                TriggerCondition_QuestVarCheck("MainPlayer_Failed_Accumulate_No_Stone", "==", 1);
                TriggerCondition_QuestVarCheck("CoopPlayer_Failed_Accumulate_No_Stone", "==", 1);
                TriggerEffect_QuestObjectiveFail(questId, "OptionalNoStone");
            }
            CreateTrigger("UtilsGT_OR_P" + playerId + "_Accumulate_No_Stone", true, true, false, 4, false, false); //isOr
            // CreateTrigger drops Always only for OR triggers, so this AND watcher removes it
            // itself, leaving the stone count below as its only gate.
            RemoveTriggerCondition("Always");
            TriggerCondition_PlayerResourceCount(playerId, "Stone", ">", 0);
            if(playerId == 1)
            {
                TriggerEffect_QuestVarSet("MainPlayer_Failed_Accumulate_No_Stone", 1);
            }
            else
            {
                TriggerEffect_QuestVarSet("CoopPlayer_Failed_Accumulate_No_Stone", 1);
            }
        }

        // Food, wood and gold repeat the stone block without the tech-linked deduction, each with
        // its own pair of quest variables and its own objective name.
        if(b_food)
        {
            if(playerId == 1)
            {
                CreateTrigger("UtilsGT_OR_Accumulate_No_Food_Fail", true, true, false, 4, false, true); //isOr
                TriggerCondition_QuestVarCheck("MainPlayer_Failed_Accumulate_No_Food", "==", 1);
                TriggerCondition_QuestVarCheck("CoopPlayer_Failed_Accumulate_No_Food", "==", 1);
                TriggerEffect_QuestObjectiveFail(questId, "OptionalNoFood");
            }
            CreateTrigger("UtilsGT_OR_P" + playerId + "_Accumulate_No_Food", true, true, false, 4, false, false); //isOr
            RemoveTriggerCondition("Always");
            TriggerCondition_PlayerResourceCount(playerId, "Food", ">", 0);
            if(playerId == 1)
            {
                TriggerEffect_QuestVarSet("MainPlayer_Failed_Accumulate_No_Food", 1);
            }
            else
            {
                TriggerEffect_QuestVarSet("CoopPlayer_Failed_Accumulate_No_Food", 1);
            }
        }

        if(b_wood)
        {
            if(playerId == 1)
            {
                CreateTrigger("UtilsGT_OR_Accumulate_No_Wood_Fail", true, true, false, 4, false, true); //isOr
                TriggerCondition_QuestVarCheck("MainPlayer_Failed_Accumulate_No_Wood", "==", 1);
                TriggerCondition_QuestVarCheck("CoopPlayer_Failed_Accumulate_No_Wood", "==", 1);
                TriggerEffect_QuestObjectiveFail(questId, "OptionalNoWood");
            }
            CreateTrigger("UtilsGT_OR_P" + playerId + "_Accumulate_No_Wood", true, true, false, 4, false, false); //isOr
            RemoveTriggerCondition("Always");
            TriggerCondition_PlayerResourceCount(playerId, "Wood", ">", 0);
            if(playerId == 1)
            {
                TriggerEffect_QuestVarSet("MainPlayer_Failed_Accumulate_No_Wood", 1);
            }
            else
            {
                TriggerEffect_QuestVarSet("CoopPlayer_Failed_Accumulate_No_Wood", 1);
            }
        }

        if(b_gold)
        {
            if(playerId == 1)
            {
                CreateTrigger("UtilsGT_OR_Accumulate_No_Gold_Fail", true, true, false, 4, false, true); //isOr
                TriggerCondition_QuestVarCheck("MainPlayer_Failed_Accumulate_No_Gold", "==", 1);
                TriggerCondition_QuestVarCheck("CoopPlayer_Failed_Accumulate_No_Gold", "==", 1);
                TriggerEffect_QuestObjectiveFail(questId, "OptionalNoGold");
            }
            CreateTrigger("UtilsGT_OR_P" + playerId + "_Accumulate_No_Gold", true, true, false, 4, false, false); //isOr
            RemoveTriggerCondition("Always");
            TriggerCondition_PlayerResourceCount(playerId, "Gold", ">", 0);
            if(playerId == 1)
            {
                TriggerEffect_QuestVarSet("MainPlayer_Failed_Accumulate_No_Gold", 1);
            }
            else
            {
                TriggerEffect_QuestVarSet("CoopPlayer_Failed_Accumulate_No_Gold", 1);
            }
        }
    }

    /// <summary>
    /// Fails the TimeFailed objective when the game timer reaches the configured time; it is
    /// global, so it takes no player id.
    /// </summary>
    private void Core_OptionalRestrictTime()
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        int hours = VariableGet("TimeFailedHours", 0);
        int minutes = VariableGet("TimeFailedMinutes", 0);
        int seconds = VariableGet("TimeFailedSeconds", 0);
        // Only minutes decide whether the trigger is built: hours 2 with minutes 0 builds nothing,
        // while minutes 1 builds it whatever hours and seconds hold.
        if(minutes > 0) // there's a value other than the default
        {
            CreateTrigger("UtilsGT_OR_TimeFailed", true, true, false, 4, false, false); //isOr
            RemoveTriggerCondition("Always");
            // Converted to total seconds, e.g. hours 1, minutes 30, seconds 15 gives 3600 + 1800 +
            // 15 = 5415.
            TriggerCondition_Timer((3600f * hours) + (60f * minutes) + (seconds));
            TriggerEffect_QuestObjectiveFail(questId, "TimeFailed");
        }
    }

    /// <summary>
    /// Two-trigger pattern keyed on the ce_shp_warship proto; the watcher sets the player's
    /// Swanships variable once that proto's build count exceeds 0.
    /// </summary>
    private void Core_OptionalRestrictNoSwanships(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_Train_No_Swanships_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictSwanships", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictSwanships", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictSwanships");
        }

        CreateTrigger("UtilsGT_OR_P" + playerId + "_Train_No_Swanships", true, true, false, 4, false, false); //isOr
        RemoveTriggerCondition("Always");
        TriggerCondition_PlayerIsBuilding(playerId, "ce_shp_warship", ">", 0);
        if(playerId == 1)
        {
            TriggerEffect_QuestVarSet("MainPlayer_Failed_RestrictSwanships", 1);
        }
        else
        {
            TriggerEffect_QuestVarSet("CoopPlayer_Failed_RestrictSwanships", 1);
        }
    }

    /// <summary>
    /// Watches every entry UtilsCH_GetEverything returns for the player; building any one of them
    /// sets that player's BuildNothing variable.
    /// </summary>
    private void Core_OptionalRestrictBuildNothing(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        List<string> units = UtilsCH_GetEverything(playerId);
        // A null list ends the method before any trigger is made, the shared fail trigger
        // included.
        if(units == null)
        {
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_BuildNothing_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictBuildNothing", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictBuildNothing", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictBuildNothing");
        }

        CreateTrigger("UtilsGT_OR_BuildNothing", true, true, false, 4, false, true); //isOr
        if(playerId == 1)
        {
            TriggerEffect_QuestVarSet("MainPlayer_Failed_RestrictBuildNothing", 1);
        }
        else
        {
            TriggerEffect_QuestVarSet("CoopPlayer_Failed_RestrictBuildNothing", 1);
        }
        for(int i=0; i<units.Count; i++)
        {
            TriggerCondition_PlayerIsBuilding(playerId, units[i], ">", 0);
        }
    }

    /// <summary>
    /// Fails OptionalRestrictAge2 directly, with no quest variables, as soon as this player's age-2
    /// tech from UtilsCH_GetAgeTechID is active. There is no _gtInitComplete check, so a trigger is
    /// added on every call with a valid QuestID.
    /// </summary>
    private void Core_OptionalRestrictAge2(int playerId)
    {
        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        CreateTrigger("UtilsGT_OR_Age2_P" + playerId, true, true, false, 4, false, false); //isOr
        TriggerCondition_TechStatusEquals(playerId, UtilsCH_GetAgeTechID(playerId, 2), m_TechStatusActive);
        TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictAge2");
    }

    /// <summary>
    /// Age 3 form of the same check; the trigger name carries the age and player, e.g.
    /// UtilsGT_OR_Age3_P2.
    /// </summary>
    private void Core_OptionalRestrictAge3(int playerId)
    {
        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        CreateTrigger("UtilsGT_OR_Age3_P" + playerId, true, true, false, 4, false, false); //isOr
        TriggerCondition_TechStatusEquals(playerId, UtilsCH_GetAgeTechID(playerId, 3), m_TechStatusActive);
        TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictAge3");
    }

    private void Core_OptionalRestrictAge4(int playerId)
    {
        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        CreateTrigger("UtilsGT_OR_Age4_P" + playerId, true, true, false, 4, false, false); //isOr
        TriggerCondition_TechStatusEquals(playerId, UtilsCH_GetAgeTechID(playerId, 4), m_TechStatusActive);
        TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictAge4");
    }

    // This is synonymous with "military", but people seem to have
    // different ideas regarding what qualifies as a military unit
    // (e.g., do scouts count?).
    private void Core_OptionalRestrictLoseNoFactories()
    {
        // Configured factory counts per category; 0, also the unset default, leaves that category
        // unwatched. No _gtInitComplete check is made.
        int infCount = VariableGet( "InfFactoryCount", 0);
        int arcCount = VariableGet( "ArcFactoryCount", 0);
        int cavCount = VariableGet( "CavFactoryCount", 0);
        int sieCount = VariableGet( "SieFactoryCount", 0);
        int nvyCount = VariableGet( "NavFactoryCount", 0);

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("Invalid QuestID");
            return;
        }

        // OR trigger on player 1 only; the objective fails once any watched factory type drops
        // below its count, e.g. InfFactoryCount 3 fails when player 1 has 2 or fewer of the
        // UtilsCH_GetCivFactory_INF01 proto.
        CreateTrigger("UtilsGT_OR_LoseNoFactories", true, true, false, 4, false, true); //isOr
        if(infCount > 0)
        {
            TriggerCondition_PlayerUnitCount(1, UtilsCH_GetCivFactory_INF01(1), "<", infCount);
        }

        if(arcCount > 0)
        {
            TriggerCondition_PlayerUnitCount(1, UtilsCH_GetCivFactory_ARC01(1), "<", arcCount);
        }

        if(cavCount > 0)
        {
            TriggerCondition_PlayerUnitCount(1, UtilsCH_GetCivFactory_CAV01(1), "<", cavCount);
        }

        if(sieCount > 0)
        {
            TriggerCondition_PlayerUnitCount(1, UtilsCH_GetCivFactory_SIE01(1), "<", sieCount);
        }

        if(nvyCount > 0)
        {
            TriggerCondition_PlayerUnitCount(1, UtilsCH_GetCivFactory_NAV01(1), "<", nvyCount);
        }

        TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictLoseNoFactories");
    }

    /// <summary>
    /// Mirrors the town center restriction, with the build check on the proto from
    /// UtilsCH_GetCivPalintonon.
    /// </summary>
    private void Core_OptionalRestrictPalintonon(int playerId)
    {
        if(_gtInitComplete)
        {
            return; //You kant do gtInitComplete, boy!
        }

        int questId = VariableGet("QuestID", 0);
        if(questId == 0)
        {
            Info("There wasn't a valid QuestID");
            return;
        }

        if(playerId == 1) //Only do this once
        {
            CreateTrigger("UtilsGT_OR_Build_No_Palintonon_Fail", true, true, false, 4, false, true); //isOr
            TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictPalintonon", "==", 1);
            TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictPalintonon", "==", 1);
            TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictPalintonon");
        }

        CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_Palintonon", true, true, false, 4, false, false); //isOr
        TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictPalintonon" : "CoopPlayer_Failed_RestrictPalintonon", 1);
        TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetCivPalintonon(playerId), ">", 0);
        Info("Palintonon Restriction Trigger built");
    }
    #endregion


    #region "Vector Utility Methods"
    /// <summary>
    /// Converts only X and Z through the per-axis helpers; the result's Y keeps the value new
    /// Vector&lt;float&gt;() gives it.
    /// </summary>
    public Vector<float> VectorMetersToFraction(Vector<float> v)
    {
        Vector<float> result = new Vector<float>();
        result.X = XMetersToFraction(v.X);
        result.Z = ZMetersToFraction(v.Z);

        return result;
    }

    public Vector<float> VectorFractionToMeters(Vector<float> v)
    {
        Vector<float> result = new Vector<float>();
        result.X = XFractionToMeters(v.X);
        result.Z = ZFractionToMeters(v.Z);

        return result;
    }

    /// <summary>
    /// Planar distance on X and Z, ignoring Y; e.g. (3, y, 4) to (0, y, 0) gives sqrt(9 + 16) = 5.
    /// </summary>
    public float VectorDistance(Vector<float> a, Vector<float> b)    {
        float deltaX = a.X - b.X;
        float deltaZ = a.Z - b.Z;

        return (float)Math.Sqrt((deltaX * deltaX) + (deltaZ * deltaZ));
    }
    #endregion

    /// <summary>
    /// Returns a random ordering of 0..numAttacks-1 by drawing from a shrinking pool; 0 or a
    /// negative count gives an empty list.
    /// </summary>
    public List<int> GenerateRandomAttackIndexList(int numAttacks)
    {
        List<int> lstAttackIndex = new List<int>();

        //Place in a list
        for (int i = 0; i < numAttacks; i++)
        {
            lstAttackIndex.Add(i);
        }

        //Scramble the list
        List<int> lstAttackOrder = new List<int>();

        // Counting down keeps i equal to the pool's last index, since the pool holds i+1 entries
        // on each pass.
        for (int i = numAttacks - 1;i >= 0;i--)
        {
            // The pick has to stay within 0..i; for 3 attacks, picks 1, 0, 0 from pools [0,1,2],
            // [0,2], [2] give [1,0,2].
            int random = RandInt(0, i);

            lstAttackOrder.Add(lstAttackIndex[random]);

            lstAttackIndex.RemoveAt(random);
        }

        //Return the list
        return lstAttackOrder;
    }

    /// <summary>
    /// Adds the market trades for each computer player on team nTEAM by forwarding to the
    /// per-player overload, which takes the player id last.
    /// </summary>
    public void UtilsEC_AddMarketManager(int nTEAM, int nCheckSurplusAmt, int nCheckNeedAmt, int nSurplusDelta, int nNeedDelta, float nBaseInterval)
    {
        // Ids start at 1, so player 0 is never considered, and cNumberPlayers is an exclusive
        // bound.
        for(int i=1; i<cNumberPlayers; i++)
        {
            if(GetPlayerTeam(i) == nTEAM && !IsPlayerHuman(i))
            {
                UtilsEC_AddMarketManager(nCheckSurplusAmt, nCheckNeedAmt, nSurplusDelta, nNeedDelta, nBaseInterval, i);
            }
        }
    }
    
    /// <summary>
    /// Creates five looping triggers that trade a surplus resource for one in short supply while
    /// this player owns a market. Deltas are signed grants: nSurplusDelta must be 0 or less and
    /// nNeedDelta 0 or more, or nothing is built.
    /// </summary>
    public void UtilsEC_AddMarketManager(int nCheckSurplusAmt, int nCheckNeedAmt, int nSurplusDelta, int nNeedDelta, float nBaseInterval, int nPlayer)
    {
        if(nSurplusDelta > 0)
        {
            Info("UtilsEC_AddMarketManager: INVALID nSurplusDelta:[" + nSurplusDelta + "] - this should be a negative number.");
            return;
        }

        if(nNeedDelta < 0)
        {
            Info("UtilsEC_AddMarketManager: INVALID nNeedDelta:[" + nNeedDelta + "] - this should be a positive number.");
            return;
        }

        // i runs 1..5; the food-to-gold defaults serve i == 1, then come wood to gold, stone to
        // gold, gold to food and gold to wood.
        for(int i=1; i<6; i++)
        {
            string res1 = "food";
            string res2 = "gold";

            if(i == 2)
            {
                res1 = "wood";
                res2 = "gold";
            }
            else if(i == 3)
            {
                res1 = "stone";
                res2 = "gold";
            }
            else if(i == 4)
            {
                res1 = "gold";
                res2 = "food";
            }
            else if(i == 5)
            {
                res1 = "gold";
                res2 = "wood";
            }

            string marketName = UtilsCH_GetPlayerCivUnitBySuffix(nPlayer, "Bldg_Market");
            // Active, not run immediately, looping, priority 2 and AND logic, so all four
            // conditions below must hold; the name is unique per player and resource pair.
            CreateTrigger("UtilsEC_P" + nPlayer + "_START_" + res1 + "_TO_" + res2, true, false, true);
            // Staggers the pairs by 7 seconds each; with nBaseInterval 60 they wait for 67, 74,
            // 81, 88 and 95 seconds.
            TriggerCondition_Timer(nBaseInterval + (i * 7));
            TriggerCondition_PlayerUnitCount(nPlayer, marketName, ">", 0);
            TriggerCondition_PlayerResourceCount(nPlayer, res1, ">", nCheckSurplusAmt);
            TriggerCondition_PlayerResourceCount(nPlayer, res2, "<", nCheckNeedAmt);
            // Applies the signed deltas, e.g. -100 and 50 on the first pair take 100 food and give
            // 50 gold.
            TriggerEffect_GrantResources(nPlayer, res1, nSurplusDelta);
            TriggerEffect_GrantResources(nPlayer, res2, nNeedDelta);
        }
    }

    #region Trigger wrappers for local use.  This allows easy extension and profiling of the API.
    /// <summary>
    /// Shorthand for a non-looping, priority 2 AND trigger.
    /// </summary>
    public int CreateTrigger(string name, bool isActive, bool runImmediately)
    {
        return CreateTrigger(name, isActive, runImmediately, false, 2, false, false);
    }

    //Assume triggers have default priority
    public int CreateTrigger(string name, bool isActive, bool runImmediately, bool isLooping)
    {
        return CreateTrigger(name, isActive, runImmediately, isLooping, 2, false, false);
    }

    /// <summary>
    /// The setters take no trigger id, so they and every TriggerCondition_ and TriggerEffect_ call
    /// after this act on the trigger just created; callers must finish one trigger before creating
    /// the next.
    /// </summary>
    public int CreateTrigger(string name, bool isActive, bool runImmediately, bool isLooping, int priority, bool isNot, bool isOr)
    {
        int triggerId = CreateTrigger(name);
        SetTriggerActive(isActive);
        SetTriggerRunImmediately(runImmediately);
        SetTriggerLoop(isLooping);
        SetTriggerPriority(priority);
        SetTriggerNot(isNot);
        SetTriggerOr(isOr);

        // An Always condition would satisfy an OR by itself, so it is removed here, leaving only
        // the conditions the caller adds.
        if(isOr)
        {
            RemoveTriggerCondition("Always");
        }

        return triggerId;
    }

    /// <summary>
    /// Adds back the Always condition that OR triggers and several callers remove.
    /// </summary>
    public void TriggerCondition_Always()
    {
        AddTriggerCondition("Always");
    }

    public void TriggerCondition_TimerMs(float timeInMilliseconds)
    {
        AddTriggerCondition("Timer ms");
        SetTriggerConditionParamFloat("Param1", timeInMilliseconds, false);
    }

    public void TriggerCondition_DistanceToUnit(int srcUnitID, int dstUnitID, string strOp, float dist)
    {
        AddTriggerCondition("Distance to Unit");
        SetTriggerConditionParamUnit("SrcObject", srcUnitID, false);
        SetTriggerConditionParamUnit("DstObject", dstUnitID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamFloat("Dist", dist, false);
    }

    public void TriggerCondition_DistanceToPoint()
    {
    }

    public void TriggerCondition_IsAlive(int unitID)
    {
        AddTriggerCondition("Is Alive");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
    }

    public void TriggerCondition_IsDead(int unitID)
    {
        AddTriggerCondition("Is Dead");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
    }

    public void TriggerCondition_VisibleToPlayer()
    {
    }

    public void TriggerCondition_UnitsInLOS()
    {
    }

    public void TriggerCondition_TechAvailable()
    {
    }

    public void TriggerCondition_TechResearching()
    {
    }

    /// <summary>
    /// Status is matched against the m_TechStatus values the Core_ methods pass, such as
    /// m_TechStatusActive.
    /// </summary>
    public void TriggerCondition_TechStatusEquals(int playerID, int techID, int status)
    {
        AddTriggerCondition("Tech Status Equals");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParamInt("TechID", techID, false);
        SetTriggerConditionParamInt("Status", status, false);
    }

    public void TriggerCondition_PercentComplete(int unitID, string strOp, int percent)
    {
        AddTriggerCondition("Percent Complete");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Percent", percent, false);
    }

    public void TriggerCondition_PercentDamaged(int unitID, string strOp, int percent)
    {
        AddTriggerCondition("Percent Damaged");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Percent", percent, false);
    }

    public void TriggerCondition_AllUnitsDead()
    {
    }

    public void TriggerCondition_AllBuildingsDead()
    {
    }

    public void TriggerCondition_AllUnitsAndBuildingsDead()
    {
    }

    public void TriggerCondition_BuildingIsOnCursor()
    {
    }

    public void TriggerCondition_PlayerCurrentXp()
    {
    }

    public void TriggerCondition_PlayerControlsSocket()
    {
    }

    public void TriggerCondition_PlayerIsVisitingHomeCityOfPlayer()
    {
    }

    public void TriggerCondition_PlayerIsSelectingHomeCityBuilding()
    {
    }

    public void TriggerCondition_PlayerHasSentAHomeCityShipment()
    {
    }

    public void TriggerCondition_PlayerSendsAHomeCityShipment()
    {
    }

    public void TriggerCondition_ObjectWorked(int unitID)
    {
        AddTriggerCondition("Object Worked");
        SetTriggerConditionParamUnit("Object", unitID, false);
    }

    public void TriggerCondition_PlayerDefeated()
    {
    }

    public void TriggerCondition_UnitsGarrisoned()
    {
    }

    public void TriggerCondition_UnitsSelected(int unitID)
    {
        AddTriggerCondition("Unit Selected");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
    }

    public void TriggerCondition_UnitTypeSelected(string protoName)
    {
        AddTriggerCondition("Unit Type Selected");
        SetTriggerConditionParam("ProtoUnit", protoName, false);
    }

    public void TriggerCondition_DiplomacyChange(int player1ID, string strStatus, int player2ID)
    {
        AddTriggerCondition("Diplomacy Change");
        SetTriggerConditionParamInt("Player1", player1ID, false);
        SetTriggerConditionParam("Status", strStatus, false);
        SetTriggerConditionParamInt("Player2", player2ID, false);
    }

    public void TriggerCondition_UnitsOwned(int playerID, int unitID)
    {
        AddTriggerCondition("Units Owned");
        SetTriggerConditionParamInt("Player", playerID, false);
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
    }

    public void TriggerCondition_UnitsNotOwned(int playerID, int unitID)
    {
        AddTriggerCondition("Units Not Owned");
        SetTriggerConditionParamInt("Player", playerID, false);
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
    }

    public void TriggerCondition_AbortCinematic()
    {
    }

    public void TriggerCondition_DifficultyLevel()
    {
    }

    public void TriggerCondition_GadgetVisible()
    {
    }

    public void TriggerCondition_ArmyVisibleToPlayer()
    {
    }

    public void TriggerCondition_ChatContains()
    {
    }

    public void TriggerCondition_StatValue()
    {
    }

    public void TriggerCondition_UnitIsGarrisonedIn()
    {
    }

    public void TriggerCondition_PlayerVPCount()
    {
    }

    /// <summary>
    /// Compares two quest variables with each other, unlike TriggerCondition_QuestVarCheck, which
    /// tests one variable against a fixed integer.
    /// </summary>
    public void TriggerCondition_QuestVarCompare(string qv1, string op, string qv2)
    {
        AddTriggerCondition("Quest Var Compare");
        SetTriggerConditionParam("QuestVar", qv1, false);
        SetTriggerConditionParam("Op", op, false);
        SetTriggerConditionParam("QuestVar2", qv2, false);
    }

    public void TriggerCondition_IsMovieDonePlaying()
    {
    }

    public void TriggerCondition_ArmyDistanceToUnit(int armyPlayerID, int armyID, int dstUnitID, string strOp, float dist)
    {
        AddTriggerCondition("Army Distance to Unit");
        SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerConditionParamUnit("DstObject", dstUnitID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamFloat("Dist", dist, false);
    }

    public void TriggerCondition_ArmyOwned(int armyPlayerID, int armyID, int ownedPlayerID)
    {
        AddTriggerCondition("Army Owned");
        SetTriggerConditionParamInt("Player", ownedPlayerID, false);
        SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID, false);
    }

    public void TriggerCondition_ArmyIsAlive(int armyPlayerID, int armyID)
    {
        AddTriggerCondition("Army Is Alive");
        SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID, false);
    }

    public void TriggerCondition_ArmyIsDead(int armyPlayerID, int armyID)
    {
        AddTriggerCondition("Army Is Dead");
        SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID, false);
    }

    public void TriggerCondition_ArmyDistanceToPoint(int armyPlayerID, int armyID, string strPos, string strOp, float dist)
    {
        AddTriggerCondition("Army Distance to Point");
        SetTriggerConditionParamArmy("SrcArmy", armyPlayerID, armyID, false);
        SetTriggerConditionParam("DstPoint", strPos, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamFloat("Dist", dist, false);
    }

    public void TriggerCondition_Timer(float seconds)
    {
        AddTriggerCondition("Timer");
        SetTriggerConditionParamFloat("Param1", seconds, false);
    }

    /// <summary>
    /// The shared fail triggers call this with "==" and 1 to test whether a player's failure
    /// variable has been set.
    /// </summary>
    public void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int value)
    {
        AddTriggerCondition("Quest Var Check");
        SetTriggerConditionParam("QuestVar", strQuestVar, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Value", value, false);
    }

    /// <summary>
    /// Compares the player's count of the proto with count using strOp; the factory check uses
    /// "&lt;" and the market triggers "&gt;".
    /// </summary>
    public void TriggerCondition_PlayerUnitCount(int playerID, string protoName, string strOp, int count)
    {
        AddTriggerCondition("Player Unit Count");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("ProtoUnit", protoName, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Count", count, false);
    }

    /// <summary>
    /// The restriction watchers pass "&gt;" and 0, so a single unit of the proto being built
    /// satisfies it.
    /// </summary>
    public void TriggerCondition_PlayerIsBuilding(int playerID, string protoName, string strOp, int count)
    {
        AddTriggerCondition("Player Is Building");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("ProtoUnit", protoName, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Count", count, false);
    }

    public void TriggerCondition_UnitsInArea(int unitID, int playerID, string unitType, float dist, string strOp, int count)
    {
        AddTriggerCondition("Units in Area");
        SetTriggerConditionParamUnit("SrcObject", unitID, false);
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("UnitType", unitType, false);
        SetTriggerConditionParamFloat("Dist", dist, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Count", count, false);
    }

    /// <summary>
    /// Amount is a float, so the market manager's integer thresholds are widened; resource names
    /// pass through unchanged, lower case from the market code and capitalised from the
    /// no-accumulate code.
    /// </summary>
    public void TriggerCondition_PlayerResourceCount(int playerID, string strResource, string strOp, float amount)
    {
        AddTriggerCondition("Player Resource Count");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("ResName", strResource, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamFloat("Amount", amount, false);
    }

    public void TriggerCondition_IsQuestComplete(int questID)
    {
        AddTriggerCondition("Is Quest Complete");
        SetTriggerConditionParamInt("QuestID", questID, false);
    }

    public void TriggerCondition_PlayerLevel(int playerID, string strOp, int level)
    {
        AddTriggerCondition("Player Level");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Level", level, false);
    }

    public void TriggerCondition_PlayerPopulation(int playerID, string strOp, int count)
    {
        AddTriggerCondition("Player Population");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
        SetTriggerConditionParam("Op", strOp, false);
        SetTriggerConditionParamInt("Count", count, false);
    }

    public void TriggerCondition_PlayerActive(int playerID)
    {
        AddTriggerCondition("Player Active");
        SetTriggerConditionParamInt("PlayerID", playerID, false);
    }
    #endregion
}
