/*
 * Reads scenario variables with VariableGet and turns them into game triggers for quest
 * objectives, AI tuning and optional player restrictions, but only while _gtInitComplete is still
 * false. Trigger building is stateful: CreateTrigger makes a new trigger current and
 * SwitchToTrigger reselects an earlier one, and every following TriggerCondition_ or
 * TriggerEffect_ call lands on whichever trigger is current, so call order decides which trigger
 * owns a condition or effect. Triggers pass results to each other through quest variables: a
 * per-player or per-team trigger sets a flag with TriggerEffect_QuestVarSet, and a summary trigger
 * checks it with TriggerCondition_QuestVarCheck before completing or failing an objective.
 * Core_OptionalManager sends each enabled restriction to the main player and, when that player is
 * human, the coop player, while the defeat, AI-data, quest-type and event managers each build
 * their own triggers from their own variables.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Builds the enemies-defeated objective. With EnemiesDefeatedID set, it defers to
	/// Core_Selmevo_SpecificEnemiesDefeated; otherwise it builds a per-team flag system that
	/// completes the objective once every team's TEAMn_DefeatedOrNonEnemy flag is checked.
	/// </summary>
	private void Core_DefeatManager()
	{
		// Every builder in this file starts with this guard, so calling one after setup has
		// finished adds no triggers.
		if (_gtInitComplete)
		{
			return;
		}
		
		// A missing or non-positive EnemiesDefeatedQuestID skips the whole method and builds no
		// defeat triggers.
		int questId = VariableGet("EnemiesDefeatedQuestID", 0);
		if (questId > 0)
		{
			
			// The default of 8 becomes the "fewer than" threshold on LogicalTypeNeededForVictory
			// in each fallback trigger below.
			int minUnitCount = VariableGet("EnemiesDefeatedMinUnitCount", 8);
			bool includeMilitaryBuildings = VariableGet("EnemiesDefeatedIncludeMilitaryBuildings", false);
			
			//--------------------------------------
			// SPECIFIC ENEMY IDS SUPPLIED
			//--------------------------------------
			string specificEnemyIdsStr = VariableGet("EnemiesDefeatedID", string.Empty);
			// When this branch parses the IDs and hands off, the return below means none of the
			// generic team triggers are built.
			if (!string.IsNullOrEmpty(specificEnemyIdsStr))
			{
				// Split keeps empty pieces, so "3,,5" yields three entries, one of them empty.
				string[] enemyIds = specificEnemyIdsStr.Split(',');
				if (enemyIds.Length < 1)
				{
					Info("There wasn't a vaild EnemiesDefeatedID");
				}
				else
				{
					List<int> enemyIdList = new List<int>();
					foreach (string enemyIdStr in enemyIds)
					{
						// Convert.ToInt32 allows whitespace around a number, so "3, 5" gives 3 and
						// 5; an empty or non-numeric piece throws FormatException and stops the
						// method before any trigger is made.
						enemyIdList.Add(Convert.ToInt32(enemyIdStr));
					}
					
					Core_Selmevo_SpecificEnemiesDefeated(questId, enemyIdList, minUnitCount, includeMilitaryBuildings);
					
					//--
					// EXIT
					//--
					return;
				}
			}
			
			//--------------------------------------
			// GENERIC (!) ENEMIES
			//--------------------------------------
			int allowAutoResignTriggerId = CreateTrigger("UtilsGT_DM_AllowAutoResign", true, true, false, 4, false, false);
			// The main trigger gains one QuestVarCheck per team in the loop below; its two
			// effects, added here while it is current, set ENEMIES_DEFEATED and complete the
			// EnemiesDefeated objective.
			int mainTriggerId = CreateTrigger("UtilsGT_DM_MAIN", true, true, false, 4, false, false);
			TriggerEffect_QuestVarSet("ENEMIES_DEFEATED", 1);
			TriggerEffect_QuestObjectiveComplete(questId, "EnemiesDefeated");
			
			// Teams are numbered from 1 up to cNumberTeams - 1, and every team in that range gets
			// a flag check on the main trigger even if it has no AI players.
			for (int teamId = 1; teamId < cNumberTeams; teamId++)
			{
				string defeatedVarName = "TEAM" + teamId + "_DefeatedOrNonEnemy";
				
				// Reselecting the main trigger is required because the previous iteration left a
				// fallback or case trigger current; without it the team's flag check would attach
				// to that trigger instead.
				SwitchToTrigger(mainTriggerId);
				TriggerCondition_QuestVarCheck(defeatedVarName, "==", 1);
				
				// One fallback trigger exists per team and its only effect sets the team flag.
				// Each AI player on the team adds its own conditions and ForcedResign call to it,
				// so for team 2 holding AI players 3 and 5, UtilsGT_DM_T2_Fallback collects both
				// players' building checks and two AIFunc calls.
				int fallbackTriggerId = RandomMap.CreateTrigger("UtilsGT_DM_T" + teamId + "_Fallback");
				TriggerEffect_QuestVarSet(defeatedVarName, 1);
				
				// Player IDs start at 2, so player 1 is never examined here, and human players are
				// filtered out in the next check.
				for (int playerId = 2; playerId < cNumberPlayers; playerId++)
				{
					int playerTeamId = GetPlayerTeam(playerId);
					if (!IsPlayerHuman(playerId) && playerTeamId == teamId)
					{
						
						// The fallback trigger stopped being current when the case triggers were
						// created for the previous player, so it must be reselected for each AI
						// player.
						SwitchToTrigger(fallbackTriggerId);
						
						//--
						// Allow ForcedResign
						//--
						TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgTownCenter", "<", 1);
						// With this option on, the player must also have no stables, archery
						// range, barracks or siege workshop for the fallback conditions to hold.
						if (includeMilitaryBuildings)
						{
							TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgStables", "<", 1);
							TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgArcheryRange", "<", 1);
							TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgBarracks", "<", 1);
							TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgSiegeWorkshop", "<", 1);
						}
						// With the default minUnitCount of 8, a player holding 7 units of this
						// type satisfies the check and one holding 8 does not.
						TriggerCondition_PlayerUnitCount(playerId, "LogicalTypeNeededForVictory", "<", minUnitCount);
						TriggerEffect_AIFunc(playerId, "RMUpdate_ForcedResign", 1);
						
						//--
						// Allow Auto Resign
						//--
						SwitchToTrigger(allowAutoResignTriggerId);
						TriggerEffect_AIFunc(playerId, "RMUpdate_AllowAutoResign", 1);
						
						//--
						// CASE 1 - Player resigned
						//--
						CreateTrigger("UtilsGT_DM_T" + teamId + "_P" + playerId + "_Case1", true, false, false, 2, true, false);
						// Case1 is a fresh trigger per AI player; dropping its condition named
						// Always leaves the condition added two lines down as its gate.
						RemoveTriggerCondition("Always");
						TriggerEffect_QuestVarSet(defeatedVarName, 1);
						
						//--
						// Case 2 - Player was defeated/dropped.  Only need to pass quest if Player had any objects.
						//--
						TriggerCondition_PlayerActive(playerId);
						// The Case2 trigger gets the same flag effect, and the DiplomacyChange
						// condition added after it is the one it owns.
						CreateTrigger("UtilsGT_DM_T" + teamId + "_P" + playerId + "_Case2", true, false, false, 2, true, false);
						RemoveTriggerCondition("Always");
						TriggerEffect_QuestVarSet(defeatedVarName, 1);
						
						//--
						// Case 3 - Player alliance changed (useful for HOH)
						//--
						TriggerCondition_DiplomacyChange(playerId, "enemy", 1);
					}
				}
			}
		}
	}
	
	//-----------------------------------------------------
	// SetAIData
	//-----------------------------------------------------
	private void Core_SetAIData()
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		// The pop-cost change for each player is added to this shared trigger through
		// Core_GTPopCostCheat.
		int triggerId = CreateTrigger("UtilsGT_SetAIData", true ,true);
		
		// Players are counted from 2, so player 1 never receives AI data.
		for (int playerId = 2; playerId < cNumberPlayers; playerId++)
		{
			//-----------------------
			// Skip Human Players
			//-----------------------
			if (IsPlayerHuman(playerId))
			{
				continue;
			}
			
			//-----------------------
			// IncreasePopSlots (Must do first)
			//-----------------------
			// The IncreaseTCPopSlots provides the TC pop adjustment
			float pAIPadding = VariableGet("P" + playerId + "IncreaseTCPopSlots", 0f);
			// A value of 0 or below leaves the town center's pop cap untouched; for example,
			// P2IncreaseTCPopSlots = 5 adds 5 to player 2's town center PopCapAddition.
			if (pAIPadding > 0f)
			{
				TriggerEffect_ModifyProtounit(playerId, UtilsCH_GetTownCenter(playerId), ModifyProtoUnitFields.PopCapAddition, pAIPadding);
			}
			
			//-----------------------
			// ForcedResignMinCount
			//-----------------------
			int forcedResignMin = VariableGet("P" + playerId + "ForcedResignMinCount", 0);
			// Only positive counts are sent; 0 keeps the AI's own threshold.
			if (forcedResignMin > 0)
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_ForcedResignMinCount", forcedResignMin);
			}
			
			//-----------------------
			// TrainBonusMod - Create Unit Count MOD
			//-----------------------
			int pTrainBonusMod = VariableGet("P" + playerId + "TrainBonusMod", - 99);
			// -99 is the "not set" marker, so any configured value of -99 or lower is ignored and
			// values from -98 upward are sent.
			if (pTrainBonusMod > - 99)
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_TrainBonusMod", pTrainBonusMod);
			}
			
			//-----------------------
			// AttackDelayMod
			//-----------------------
			int attackDelayMod = VariableGet("P" + playerId + "AttackDelayMod", - 99);
			if (attackDelayMod > - 99)
			{
				// The configured value is scaled by 60000 and jittered: P2AttackDelayMod = 3 gives
				// 180000 plus RandInt(0, 30000), and a value of -1 gives a negative delay starting
				// at -60000.
				attackDelayMod = attackDelayMod * 60000 + RandInt(0, 30000);
				TriggerEffect_AIFunc(playerId, "RMUpdate_AttackDelayMod", attackDelayMod);
			}
			
			//-----------------------
			// AllowTCAge1
			//-----------------------
			if (VariableGet("P" + playerId + "AllowTCAge1", false))
			{
				// Sent only when enabled, since the AI-side default is left as is otherwise.
				TriggerEffect_AIFunc(playerId, "RMUpdate_AllowTCAge1", 1);
			}
			
			//-----------------------
			// AllowTCBuilding
			//-----------------------
			if (!VariableGet("P" + playerId + "AllowTCBuilding", true))
			{
				// The Allow* switches default to true and are sent only when set to false, passing
				// 0.
				TriggerEffect_AIFunc(playerId, "RMUpdate_AllowTCBuilding", 0);
			}
			
			//-----------------------
			// AllowFortBuilding
			//-----------------------
			if (!VariableGet("P" + playerId + "AllowFortBuilding", true))
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_AllowFortBuilding", 0);
			}
			
			//-----------------------
			// AllowAge4Siege
			//-----------------------
			if (!VariableGet("P" + playerId + "AllowAge4Siege", true))
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_AllowAge4Siege", 0);
			}
			
			//-----------------------
			// AllowResourcePatrol
			//-----------------------
			if (!VariableGet("P" + playerId + "AllowResourcePatrol", true))
			{
				// Same rule as the other Allow* switches: nothing is sent unless the variable is
				// explicitly false.
				TriggerEffect_AIFunc(playerId, "RMUpdate_AllowResourcePatrol", 0);
			}
			
			//-----------------------
			// HatedEnemyOverride
			//-----------------------
			int hatedEnemyOverride = VariableGet("P" + playerId + "HatedEnemyOverride", 0);
			if (hatedEnemyOverride > 0)
			{
				// Zero or negative values send nothing.
				TriggerEffect_AIFunc(playerId, "RMUpdate_HatedEnemyOverride", hatedEnemyOverride);
			}
			
			//-----------------------
			// HateThreshold
			//-----------------------
			int hateThreshold = VariableGet("P" + playerId + "HateThreshold", 0);
			if (hateThreshold > 0)
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_HateThreshold", hateThreshold);
			}
			
			//-----------------------
			// LandPatrolCount
			//-----------------------
			int landPatrolCount = VariableGet("P" + playerId + "LandPatrolCount", 0);
			if (landPatrolCount > 0)
			{
				// Positive counts are passed straight through as the patrol size argument.
				TriggerEffect_AIFunc(playerId, "RMUpdate_CreateLandPatrol", landPatrolCount);
			}
			
			//-----------------------
			// NavalPatrolCount
			//-----------------------
			int navalPatrolCount = VariableGet("P" + playerId + "NavalPatrolCount", 0);
			if (navalPatrolCount > 0)
			{
				TriggerEffect_AIFunc(playerId, "RMUpdate_CreateNavalPatrol", navalPatrolCount);
			}
			
			//-----------------------
			// IncreaseBaseScale
			//-----------------------
			int increaseBaseScale = VariableGet("P" + playerId + "IncreaseBaseScale", 0);
			if (increaseBaseScale > 0)
			{
				// Only positive scale increases are sent.
				TriggerEffect_AIFunc(playerId, "RMUpdate_IncreaseBaseScale", increaseBaseScale);
			}
			
			//-----------------------
			// ForceTransportUsage
			//-----------------------
			bool forceTransportUsage = VariableGet("P" + playerId + "ForceTransportUsage", false);
			// Unlike the switches above, this one is sent every time, as 1 or 0.
			TriggerEffect_AIFunc(playerId, "RMUpdate_ForceTransports", forceTransportUsage ? 1 : 0);
			
			//-----------------------
			// Set Random Seed for AI decision making
			//-----------------------
			int randomSeed = RandInt(0, 99999);
			// Each AI player draws its own seed from RandInt(0, 99999), so two AI players normally
			// receive different values.
			TriggerEffect_AIFunc(playerId, "RMUpdate_RandomSeed", randomSeed);
			
			//-----------------------
			// Add Market Manager
			//-----------------------
			bool addMarketManager = VariableGet("P" + playerId + "AddMarketManager", false);
			if (addMarketManager)
			{
				// Market trades are separate triggers per player and do not use the shared
				// SetAIData trigger.
				Core_GTAddMarketManager(playerId);
			}
			
			//-----------------------
			// Core_GTPopCostCheat
			//-----------------------
			Core_GTPopCostCheat(playerId, triggerId);
		}
	}
	
	//-----------------------------------------------------
	// Core_GTPopCostCheat
	//-----------------------------------------------------
	private void Core_GTPopCostCheat(int nPlayerId, int triggerId)
	{
		// Reselecting is required because Core_GTAddMarketManager or other trigger creation may
		// have left a different trigger current.
		SwitchToTrigger(triggerId);
		
		foreach (string protoUnit in UtilsCH_GetHighPopCostUnits(nPlayerId))
		{
			TriggerEffect_ModifyProtounit(nPlayerId, protoUnit, ModifyProtoUnitFields.PopulationCount, -50f);
		}
	}
	
	//-----------------------------------------------------
	// Core_GTAddMarketManager
	//-----------------------------------------------------
	private void Core_GTAddMarketManager(int nPlayerId)
	{
		const string food = "food";
		const string wood = "wood";
		const string stone = "stone";
		const string gold = "gold";
		
		// Runs i from 1 to 5, one iteration per trade listed in the switch; three trades convert
		// into gold and two convert gold into food or wood.
		for (int i = 1; i < 1 + 5; i++)
		{
			string resourceFrom;
			string resourceTo;
			
			switch (i)
			{
			case 1:
				resourceFrom = food;
				resourceTo = gold;
				break;
			
			case 2:
				resourceFrom = wood;
				resourceTo = gold;
				break;
			
			case 3:
				resourceFrom = stone;
				resourceTo = gold;
				break;
			
			case 4:
				resourceFrom = gold;
				resourceTo = food;
				break;
			
			case 5:
				resourceFrom = gold;
				resourceTo = wood;
				break;
			
			default:
				throw new Exception();
			}
			
			
			// Each trade gets its own uniquely named trigger, such as UtilsGT_P2_MM_food_TO_gold
			// for i = 1 and player 2.
			CreateTrigger("UtilsGT_P" + nPlayerId + "_MM_" + resourceFrom + "_TO_" + resourceTo, true, false, true);
			// The timer staggers the trades: 27 for i = 1 rising by 7 to 55 for i = 5.
			TriggerCondition_Timer(20f + (i * 7f));
			TriggerCondition_PlayerUnitCount(nPlayerId, "AbstractMarket", ">", 0);
			// The trade needs more than 1500 of the source and less than 1000 of the target. For
			// example, food 1600 and gold 900 become food 600 and gold 1500.
			TriggerCondition_PlayerResourceCount(nPlayerId, resourceFrom, ">", 1500f);
			TriggerCondition_PlayerResourceCount(nPlayerId, resourceTo, "<", 1000f);
			TriggerEffect_GrantResources(nPlayerId, resourceFrom, -1000);
			TriggerEffect_GrantResources(nPlayerId, resourceTo, 600);
		}
	}
	
	
	//-----------------------------------------------------
	// Core_GetArrayValue
	//-----------------------------------------------------
	private static float Core_GetArrayValue(int varValue, float[] array)
	{
		float returnValue = 0.0f;
		
		// Values below 1 return 0 without touching the array, so the array may be empty only in
		// that case.
		if (varValue < 1)
		{
			return returnValue;
		}
		
		int maxVarValues = array.Length;
		
		// Any value at or above the length reads the last element; with varValue 1 or more, the
		// array must hold at least one element or indexing at -1 throws.
		returnValue = (varValue <= maxVarValues) ? array[varValue - 1] : array[maxVarValues - 1];
		
		return returnValue;
	}

	//-----------------------------------------------------
	// Core_QuestTypeManager
	//-----------------------------------------------------
	private void Core_QuestTypeManager()
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		
		//--------------------------------------------------
		// LEGENDARY and Complete - SETUP TRIGGER
		//--------------------------------------------------
		if (VariableGet("IsLEGENDARY", false) && questId > 0)
		{
			// The tracker is tied to completion of the configured quest and then marks the
			// same-named objective complete on two fixed quest IDs.
			CreateTrigger("UtilsGT_LegendaryCompleteTracker", true, true, false, 4, false, false);
			
			TriggerCondition_IsQuestComplete(questId); //AKA LEGENDARY COMPLETE
			
			TriggerEffect_QuestObjectiveComplete(10103, "LegendaryCompleteTracker"); //Campaign or Multiplayer Legendary Complete
			
			//-- Event Victories
			TriggerEffect_QuestObjectiveComplete(99001, "LegendaryCompleteTracker"); //Global Events Legendary Complete
		}
		//--------------------------------------------------
		// NOT LEGENDARY and ELITE and Complete - SETUP TRIGGER
		//--------------------------------------------------
		else if (VariableGet("bIsELITE", false) && questId > 0)
		{
			// Reached only when IsLEGENDARY is false, so a scenario flagged both legendary and
			// elite gets only the legendary tracker.
			CreateTrigger("UtilsGT_EliteCompleteTracker", true, true, false, 4, false, false);
			
			TriggerCondition_IsQuestComplete(questId); //AKA ELITE COMPLETE
			
			TriggerEffect_QuestObjectiveComplete(10103, "EliteCompleteTracker");
			
			//-- Event Victories
			TriggerEffect_QuestObjectiveComplete(99001, "EliteCompleteTracker");
		}
		//--------------------------------------------------
		// NOT LEGENDARY and NOT ELITE and Complete - SETUP TRIGGER
		//--------------------------------------------------
		else if (VariableGet("IsREPEAT", false) && questId > 0)
		{
			// Reached only when neither higher flag is set; with none of the three flags true, no
			// tracker is built.
			CreateTrigger("UtilsGT_RepeatCompleteTracker", true, true, false, 4, false, false);
			
			TriggerCondition_IsQuestComplete(questId); //AKA REPEAT COMPLETE
			
			TriggerEffect_QuestObjectiveComplete(10103, "RepeatCompleteTracker");
			
			//-- Event Victories
			TriggerEffect_QuestObjectiveComplete(99001, "RepeatCompleteTracker");
		}
	}

	//-----------------------------------------------------
	// Core_Celeste_EventManager
	//-----------------------------------------------------
	private void Core_Celeste_EventManager()
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		// Zero or negative QuestID stops here, before the EventID is even read.
		if (questId < 1)
		{
			return;
		}
		
		string eventId = VariableGet("EventID", string.Empty);
		if (string.IsNullOrEmpty(eventId))
		{
			Info("No event found");
			return;
		}
		
		// Any EventID outside these four names is logged and builds nothing.
		if (eventId != "Halloween" &&
		    eventId != "Winter" &&
		    eventId != "Summer" &&
		    eventId != "AshokaGlobal")
		{
			Info("Invalid EventID " + eventId);
			return;
		}
		
		//--------------------------------------------------
		// LEGENDARY - Quest Complete - SETUP TRIGGER
		//--------------------------------------------------
		if (VariableGet("IsLEGENDARY", false))
		{
			int[] legendaryVictoryQuests = null;
			switch (eventId)
			{
			
			case "Halloween":
				legendaryVictoryQuests = new int[1] {105802};
				break;
			
			case "Winter":
				legendaryVictoryQuests = new int[1] {109108};
				break;
			
			case "Summer":
				// Summer legendary completes two target quests; every other event completes one.
				legendaryVictoryQuests = new int[2] {105727, 105728};
				break;
			
			case "AshokaGlobal":
				legendaryVictoryQuests = new int[1] {99001};
				break;
			
			// Only the four validated names reach this switch, so the empty array and the skipped
			// trigger apply only if that list and these cases fall out of step.
			default:
				legendaryVictoryQuests = new int[0];
				break;
			}
			
			if (legendaryVictoryQuests.Length > 0)
			{
				CreateTrigger("UtilsGT_Event_LegendaryCompleteTracker", true, true, false, 4, false, false);
				
				TriggerCondition_IsQuestComplete(questId); //AKA LEGENDARY COMPLETE
				
				// Each target quest gets its own objective-complete effect on the single legendary
				// trigger.
				foreach (int i in legendaryVictoryQuests)
				{
					TriggerEffect_QuestObjectiveComplete(i, "EventLegendaryCompleteTracker");
				}
			}
		}
		//--------------------------------------------------
		// NOT LEGENDARY and ELITE - Quest Complete - SETUP TRIGGER
		//--------------------------------------------------
		else if (VariableGet("bIsELITE", false))
		{
			int eliteVictoryQuest;
			switch (eventId)
			{
			
			case "Halloween":
				eliteVictoryQuest = 105802;
				break;
			
			case "Winter":
				eliteVictoryQuest = 109107;
				break;
			
			case "Summer":
				eliteVictoryQuest = 105727;
				break;
			
			case "AshokaGlobal":
				eliteVictoryQuest = 99001;
				break;
			
			default:
				eliteVictoryQuest = 0;
				break;
			}
			
			// A target of 0 means no mapping for the event, and no elite trigger is made.
			if (eliteVictoryQuest > 0)
			{
				CreateTrigger("UtilsGT_Event_EliteCompleteTracker", true, true, false, 4, false, false);
				
				TriggerCondition_IsQuestComplete(questId); //AKA ELITE COMPLETE
				
				TriggerEffect_QuestObjectiveComplete(eliteVictoryQuest, "EventEliteCompleteTracker");
			}
		}
		//--------------------------------------------------
		// NOT LEGENDARY and NOT ELITE and Complete - SETUP TRIGGER
		//--------------------------------------------------
		else if (VariableGet("IsREPEAT", false))
		{
			int repeatVictoryQuest;
			switch (eventId)
			{
			
			case "Halloween":
				repeatVictoryQuest = 105802;
				break;
			
			case "Winter":
				repeatVictoryQuest = 109107;
				break;
			
			case "Summer":
				repeatVictoryQuest = 105727;
				break;
			
			case "AshokaGlobal":
				repeatVictoryQuest = 99001;
				break;
			
			default:
				repeatVictoryQuest = 0;
				break;
			}
			
			// Same guard as the elite branch: only a positive target quest produces a trigger.
			if (repeatVictoryQuest > 0)
			{
				CreateTrigger("UtilsGT_Event_RepeatCompleteTracker", true, true, false, 4, false, false);
				
				TriggerCondition_IsQuestComplete(questId); //AKA REPEAT COMPLETE
				
				TriggerEffect_QuestObjectiveComplete(repeatVictoryQuest, "EventRepeatCompleteTracker");
			}
		}
		
		//--------------------------------------------------
		// If COOP and Event Complete - SETUP TRIGGER
		//--------------------------------------------------
		int mainPlayerId = VariableGet("MainPlayerID", -1);
		int coopPlayerId = VariableGet("CoopPlayerID", -1);
		// Because && binds tighter than ||, this reads as IsCOOPGAME, or else both IDs set and the
		// coop player human; with IsCOOPGAME true, the IDs are not examined.
		if (VariableGet("IsCOOPGAME", false) ||
			mainPlayerId != -1 &&
			coopPlayerId != -1 &&
			IsPlayerHuman(coopPlayerId))
		{
			int coopVictoryQuest;
			switch (eventId)
			{
			
			case "Halloween":
				coopVictoryQuest = 105801;
				break;
			
			case "Winter":
				coopVictoryQuest = 109109;
				break;
			
			case "Summer":
				coopVictoryQuest = 105726;
				break;
			
			// AshokaGlobal has no coop mapping, so it falls here and no coop trigger is built.
			default:
				coopVictoryQuest = 0;
				break;
			}
			
			if (coopVictoryQuest > 0)
			{
				CreateTrigger("UtilsGT_Event_CoopCompleteTracker", true, true, false, 4, false, false);
				
				TriggerCondition_IsQuestComplete(questId); //AKA Coop Complete
				
				TriggerEffect_QuestObjectiveComplete(coopVictoryQuest, "EventCoopCompleteTracker");
			}
		}
	}
	
	
	
	//-----------------------------------------------------
	// Core_OptionalManager
	//-----------------------------------------------------
	private void Core_OptionalManager()
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		//--------------------------------------------------
		// Determine Players to be evaluated
		//--------------------------------------------------
		int mainPlayerId = VariableGet("MainPlayerID", -1);
		// Unset IDs fall back to player 1 for the main player and player 3 for the coop player.
		if (mainPlayerId == -1)
		{
			Info("No MainPlayerID specified, defaulting to 1");
			mainPlayerId = 1;
		}
		
		int coopPlayerId = VariableGet("CoopPlayerID", -1);
		if (coopPlayerId == -1)
		{
			Info("No CoopPlayerID specified, defaulting to 3");
			coopPlayerId = 3;
		}
		
		//--------------------------
		// Optional Restrict Training
		//--------------------------
		if (!VariableGet("OptionalRestrictTraining", false))
		{
			Info("No optional Training Restrictions");
		}
		else
		{
			Core_OptionalRestrictUnits(mainPlayerId);
			// The human check uses the possibly defaulted coop ID, so with no CoopPlayerID set,
			// player 3 is restricted whenever it is human.
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictUnits(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict Wall
		//--------------------------
		if (!VariableGet("OptionalRestrictWall", false))
		{
			Info("No optional No Walls Restrictions");
		}
		else
		{
			Core_OptionalRestrictWall(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictWall(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose Guard Towers
		//--------------------------
		if (!VariableGet("OptionalRestrictGuardTowers", false))
		{
			Info("No Optional Guard Tower Restrictions");
		}
		else
		{
			Core_OptionalRestrictGuardTowers(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictGuardTowers(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose TownCenter
		//--------------------------
		if (!VariableGet("OptionalRestrictTownCenter", false))
		{
			Info("No Optional TownCenter Restrictions");
		}
		else
		{
			Core_OptionalRestrictTownCenter(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictTownCenter(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose Fortress
		//--------------------------
		if (!VariableGet("OptionalRestrictFortress", false))
		{
			Info("No Optional Fortress Restrictions");
		}
		else
		{
			Core_OptionalRestrictFortress(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictFortress(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose ConvertingPriest
		//--------------------------
		if (!VariableGet("OptionalRestrictConvertingPriest", false))
		{
			Info("No Optional ConvertingPriest Restrictions");
		}
		else
		{
			Core_OptionalRestrictConvertingPriest(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictConvertingPriest(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose Caravan
		//--------------------------
		if (!VariableGet("OptionalRestrictCaravans", false))
		{
			Info("No optional caravan restrictions");
		}
		else
		{
			Core_OptionalRestrictCaravans(mainPlayerId);
			
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictCaravans(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Restrict & Lose Farms
		//--------------------------
		if (!VariableGet("OptionalRestrictFarms", false))
		{
			Info("No optional farm restrictions");
		}
		else
		{
			Core_OptionalRestrictFarms(mainPlayerId);
			
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictFarms(coopPlayerId);
			}
		}
		
		//--------------------------
		// Optional Resource Restriction
		//--------------------------
		if (!VariableGet("OptionalRestrictResource", false))
		{
			Info("No Optional Resource Restrictions");
		}
		else
		{
			Core_OptionalNoAccumulateResources(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalNoAccumulateResources(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Time Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictTime", false))
		{
			Info("No Optional Time Restrictions");
		}
		else
		{
			// Called without a player ID, so it runs once regardless of the coop player.
			Core_OptionalRestrictTime();
		}
		
		//---------------------
		// Optional Markets Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictMarkets", false))
		{
			Info("No Optional Market Restrictions");
		}
		else
		{
			Core_OptionalRestrictMarkets(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictMarkets(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Spearmen Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictSpearmen", false))
		{
			Info("No Optional Spearmen Restrictions");
		}
		else
		{
			Core_OptionalRestrictToSpearmenOnly(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictToSpearmenOnly(coopPlayerId);
			}
		}
		
		
		//---------------------
		// Optional Spearmen and Cav Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictCavAndSpearmen", false))
		{
			Info("No Optional Spearmen And Cav Restrictions");
		}
		else
		{
			Core_OptionalRestrictToCavAndSpearmenOnly(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictToCavAndSpearmenOnly(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional No Swanships Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictNoSwanships", false))
		{
			Info("No Optional Swanship Restrictions");
		}
		else
		{
			Core_OptionalRestrictNoSwanships(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictNoSwanships(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Build Nothing Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictBuildNothing", false))
		{
			Info("No Optional Build Nothing");
		}
		else
		{
			Core_OptionalRestrictBuildNothing(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictBuildNothing(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Age 2 Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictAge2", false))
		{
			Info("No Optional Age 2 Restriction");
		}
		else
		{
			Core_OptionalRestrictAge2(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictAge2(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Age 3 Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictAge3", false))
		{
			Info("No Optional Age 3 Restriction");
		}
		else
		{
			Core_OptionalRestrictAge3(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictAge3(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional Age 4 Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictAge4", false))
		{
			Info("No Optional Age 4 Restriction");
		}
		else
		{
			Core_OptionalRestrictAge4(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictAge4(coopPlayerId);
			}
		}
		
		//---------------------
		// Optional OptionalRestrictLoseNoFactories Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictLoseNoFactories", false))
		{
			Info("No Optional Lose No Factories Restriction");
		}
		else
		{
			// Also player-independent, like the time restriction.
			Core_OptionalRestrictLoseNoFactories();
		}
		
		//---------------------
		// Optional Palintonon Restriction
		//---------------------
		if (!VariableGet("OptionalRestrictPalintonon", false))
		{
			Info("No Optional Palintonon Restrictions");
		}
		else
		{
			Core_OptionalRestrictPalintonon(mainPlayerId);
			if (IsPlayerHuman(coopPlayerId))
			{
				Core_OptionalRestrictPalintonon(coopPlayerId);
			}
		}
	}
	
	//-------------------------
	// Optional Restrict & Lose Caravan
	//-------------------------
	private void Core_OptionalRestrictCaravans(int playerId)
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		// Only exactly 0 stops here, unlike the event manager's check for values below 1.
		if (questId == 0)
		{
			Info("There wasn't a valid QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_CaravansFailed",true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictCaravans", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictCaravans", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictCaravans");
		}
		
		//--------------------------------
		// Create Main 
		//--------------------------------
		CreateTrigger("UtilsGT_OR_P" + playerId + "_No_Caravans", true, true, false, 4, false, false);
		
		//--
		// Case 1 - Caravans loss detection
		//--
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictCaravans" : "CoopPlayer_Failed_RestrictCaravans", 1);
		// The effect above and this condition both land on the per-player trigger just created,
		// whichever order they are added in.
		TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetCaravan(playerId), ">", 0);
		
		Info("Caravan Restriction Trigger Built");
	}
	
	//-------------------------
	// Optional Restrict & Lose Farm
	//-------------------------
	private void Core_OptionalRestrictFarms(int playerId)
	{
		
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a vaild QuestID");
			return;
		}
		
				//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_Farms_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictFarms", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictFarms", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictFarms");
		}
		
		CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_Farms", true, true, false, 4, false, false);
		// Dropping the condition named Always leaves the farm check as this trigger's gate.
		RemoveTriggerCondition("Always");
		
		//--
		// step1
		//--
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictFarms" : "CoopPlayer_Failed_RestrictFarms", 1);
		string civ = RandomMap.GetPlayerCiv(playerId);
		string civPrefix = Core_GetCivPrefix(civ);
		// The farm unit name is built from the civ prefix, for example a prefix "X_" gives
		// "X_Bldg_Farm".
		TriggerCondition_PlayerIsBuilding(playerId, civPrefix+"Bldg_Farm", ">", 0);
		
		Info("Farm Restriction Trigger built");
	}
	
	//-------------------------
	// Optional Restrict & Lose WALLS
	//-------------------------
	private void Core_OptionalRestrictWall(int playerId)
	{
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a vaild QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId== 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_Walls_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictWall", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictWall", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictWall");
		}
		
		CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_Walls", true, true, false, 4, false, true);
		
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictWall" : "CoopPlayer_Failed_RestrictWall", 1);
		
		List<string> wallFallbackList = UtilsCH_GetListOfWalls(playerId);
		
		// An empty wall list leaves this trigger with its flag effect and no building condition
		// added here.
		foreach (string fallback in wallFallbackList)
		{
			TriggerCondition_PlayerIsBuilding(playerId, fallback, ">", 0);
		}
		
		Info("Walls Restriction Trigger built");
	}
	
	//--------------------------------
	// Optional Restriction & Lose all Markets
	//--------------------------------
	private void Core_OptionalRestrictMarkets(int playerId)
	{
		
		if (_gtInitComplete)
		{
			return;
		}
		
		// The civ prefix is looked up before the QuestID check, so it is computed even when the
		// method then returns early.
		string playerCiv = RandomMap.GetPlayerCiv(playerId);
		string civPrefix = Core_GetCivPrefix(playerCiv);
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a vaild QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_Markets_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictMarkets", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictMarkets", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictMarkets");
		}
		
		CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_Markets", true, true, false, 4, false, false);
		// Like the farm restriction, the Always condition is removed so only the market check
		// gates the trigger.
		RemoveTriggerCondition("Always");
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictMarkets" : "CoopPlayer_Failed_RestrictMarkets", 1);
		TriggerCondition_PlayerIsBuilding(playerId, (civPrefix + "Bldg_Market"), ">", 0);
		
		Info("Market Restriction Trigger built");
	}
	
	//--------------------------
	// Optional Restrict & Lose Guard Towers
	//--------------------------
	private void Core_OptionalRestrictGuardTowers(int playerId)
	{
		
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a valid QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_GuardTowers_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictGuardTowers", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictGuardTowers", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictGuardTowers");
		}
		
		CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_GuardTowers", true, true, false, 4, false, false);
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictGuardTowers" : "CoopPlayer_Failed_RestrictGuardTowers", 1);
		TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetGuardtower(playerId), ">", 0);
		
		Info("Guard Tower Restriction Trigger built");
	}
	
	//--------------------------
	// Optional Restrict & Lose Fortress
	//--------------------------
	private void Core_OptionalRestrictFortress(int playerId)
	{
		
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a valid QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_Fortress_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictFortress", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictFortress", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictFortress");
		}
		
		CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_Fortress", true, true, false, 4, false, false);
		TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictFortress" : "CoopPlayer_Failed_RestrictFortress", 1);
		TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetFortress(playerId), ">", 0);
		
		Info("Fortress Restriction Trigger built");
	}
	
	//--------------------------
	// Optional Restrict & Lose Converting
	//--------------------------
	private void Core_OptionalRestrictConvertingPriest(int playerId)
	{
		
		if (_gtInitComplete)
		{
			return;
		}
		
		int questId = VariableGet("QuestID", 0);
		if (questId == 0)
		{
			Info("There wasn't a valid QuestID");
			return;
		}
		
		//--------------------------------
		// Create Quest Fail Flag
		//--------------------------------
		if (playerId == 1)
		{
			CreateTrigger("UtilsGT_OR_Build_No_ConvertingPriest_Fail", true, true, false, 4, false, true);
			TriggerCondition_QuestVarCheck("MainPlayer_Failed_RestrictConvertingPriest", "==", 1);
			TriggerCondition_QuestVarCheck("CoopPlayer_Failed_RestrictConvertingPriest", "==", 1);
			TriggerEffect_QuestObjectiveFail(questId, "OptionalRestrictConvertingPriest");
		}
		
		// Both branches build a trigger of the same name, so exactly one per-player trigger is
		// made per call.
		if (UtilsCH_IsCivMatching(playerId, 6))
		{
			//--------------------------------
			// Seer and Bard Logic
			//--------------------------------
			CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_ConvertingPriest", true, true, false, 4, false, true);
			TriggerEffect_QuestVarSet((playerId == 1) ? "MainPlayer_Failed_RestrictConvertingPriest" : "CoopPlayer_Failed_RestrictConvertingPriest", 1);
			// Two building conditions are added here, one for each listed unit.
			TriggerCondition_PlayerIsBuilding(playerId, "No_Spc_Seer", ">", 0);
			TriggerCondition_PlayerIsBuilding(playerId, "No_Spc_Bard", ">", 0);
		}
		else
		{
			//--------------------------------
			// All Other Civs with Converting Priests
			//--------------------------------
			
			CreateTrigger("UtilsGT_OR_P" + playerId + "_Build_No_ConvertingPriest", true, true, false, 4, false, false);
			TriggerEffect_QuestVarSet((playerId ==1) ? "MainPlayer_Failed_RestrictConvertingPriest" : "CoopPlayer_Failed_RestrictConvertingPriest", 1);
			// This tech-status condition is added alongside the unit check in the second branch.
			TriggerCondition_TechStatusEquals(playerId, 2516, m_TechStatusInactive);
			TriggerCondition_PlayerIsBuilding(playerId, UtilsCH_GetConvertingPriestUnit(playerId), ">", 0);
		}
		
		Info("ConvertingPriest Restriction Trigger built");
	}
}
