/*
 * Checks the UtilsGT set-up. Each case builds a script with map variables given as Name=Value
 * text, runs PreInit and then Init, and reads back the triggers and info lines. The variables
 * choose which groups appear: tiers and nugget scaling, forced levels, defeat managers, per-player
 * AI data, quest and event trackers, and optional restrictions.
 */
using System.Linq;
using Xunit;

/// <summary>UtilsGT: the quest set-up that the map variables drive.</summary>
public class QuestTests
{
    /// <summary>
    /// Each call starts from a fresh script, so a test may call Init again with other variables and
    /// see only the second run's triggers.
    /// </summary>
    static RMScript Init(bool coop, params string[] variables)
    {
        RMScript script = Kit.Script(coop, null, variables);
        script.UtilsGT_PreInit();
        script.UtilsGT_Init();
        return script;
    }

    [Fact]
    public void WithoutQuestVariablesOnlyTiersNuggetsAndAIDataAreSet()
    {
        RMScript script = Init(false);
        int count = MapEngine.Triggers.Count;

        Assert.Equal(new[] { "UtilsGT_SetPlayerTier_1", "UtilsGT_SetPlayerTier_2", "UtilsGT_SetPlayerTier_3", "UtilsGT_SetPlayerTier_4", "UtilsGT_SetPlayerTier_5" }, Kit.Triggers("UtilsGT_SetPlayerTier_").Select(t => t.Name));
        // Tier 2 requires player 1 to be level 25 or above.
        Assert.Equal("Player Level(PlayerID=1, Op=>=, Level=25)", Kit.Text(Kit.Trigger("UtilsGT_SetPlayerTier_2").Conditions)[1]);
        Assert.Equal(5, Kit.Triggers("UtilsGT_SetNuggetDifficulty_").Count());
        // The tier 5 nugget difficulty uses a delta of 700.
        Assert.Equal("700", Kit.Trigger("UtilsGT_SetNuggetDifficulty_5").Effects[0]["Delta"]);
        Assert.Empty(MapEngine.Triggers.Where(t => t.Effects.Any(e => e.Name.StartsWith("Quest Objective"))));
        Assert.Empty(Kit.Triggers("UtilsGT_DM"));
        Assert.Empty(Kit.Triggers("UtilsGT_OR"));

        // A second Init on the same script adds no triggers.
        script.UtilsGT_Init();
        Assert.Equal(count, MapEngine.Triggers.Count);
    }

    [Fact]
    public void LevelTriggersTellTheComputerPlayersByOneName()
    {
        Init(false);

        foreach (string name in new[] { "UtilsGT_PlayerLevel_1", "UtilsGT_PlayerLevel_8", "UtilsGT_PlayerLevel_16" })
        {
            Trigger level = Kit.Trigger(name);
            // Each level trigger calls RMUpdate_SetPlayerLevel on players 2 to 7, with the same
            // function name at every level.
            Assert.Equal(new[] { "2", "3", "4", "5", "6", "7" }, Kit.Values(level.Effects, "AI Func", "PlayerID"));
            Assert.All(level.Effects, e => Assert.Equal("RMUpdate_SetPlayerLevel", e["FnName"]));
        }
    }

    [Fact]
    public void ForcedLevelAndRestrictedNuggetsReplaceTheDynamicTriggers()
    {
        Init(true, "ForcedPlayerLevel=32", "RestrictNuggetScaling=true");

        Trigger forced = Kit.Trigger("UtilsGT_ForcedPlayerLevel");
        // Forced level 32 maps to tier 3, which is set first, and player 4, the coop player, is
        // left out of the AI calls.
        Assert.Equal("Quest Var Modify(QVName=GT_PlayerTier, Oper==, Value=3)", Kit.Text(forced.Effects)[0]);
        Assert.Equal(new[] { "2", "3", "5", "6", "7" }, Kit.Values(forced.Effects, "AI Func", "PlayerID"));
        Assert.Empty(Kit.Triggers("UtilsGT_SetPlayerTier_"));
        Assert.Empty(Kit.Triggers("UtilsGT_SetNuggetDifficulty_"));
    }

    [Fact]
    public void DefeatManagerWatchesEveryComputerTeamOrTheNamedEnemies()
    {
        Init(false, "EnemiesDefeatedQuestID=7", "EnemiesDefeatedIncludeMilitaryBuildings=true");

        // After its first condition, the main trigger needs each of teams 1 to 3 marked as
        // defeated or not an enemy.
        Assert.Equal(new[] { "Quest Var Check(QuestVar=TEAM1_DefeatedOrNonEnemy, Op===, Value=1)", "Quest Var Check(QuestVar=TEAM2_DefeatedOrNonEnemy, Op===, Value=1)", "Quest Var Check(QuestVar=TEAM3_DefeatedOrNonEnemy, Op===, Value=1)" },
            Kit.Text(Kit.Trigger("UtilsGT_DM_MAIN").Conditions.Skip(1)));
        Assert.Equal(2 * 6, Kit.Trigger("UtilsGT_DM_T2_Fallback").Conditions.Count(c => c.Name == "Player Unit Count"));
        // Player 3's Case1 trigger on team 2 is negated.
        Assert.True(Kit.Trigger("UtilsGT_DM_T2_P3_Case1").Not);
        Assert.Equal(new[] { "4", "2", "3", "5", "6", "7" }, Kit.Values(Kit.Trigger("UtilsGT_DM_AllowAutoResign").Effects, "AI Func", "PlayerID"));

        // Naming enemies 2 and 3 replaces the team-wide manager with one trigger that checks those
        // two. Player 3's fallback needs fewer than 8 units of the victory type.
        Init(false, "EnemiesDefeatedQuestID=7", "EnemiesDefeatedID=2, 3");
        Assert.Empty(Kit.Triggers("UtilsGT_DM"));
        Assert.Equal(2, Kit.Trigger("UtilsGT_SpecificEnemiesDefeated").Conditions.Count(c => c.Name == "Quest Var Check"));
        Assert.Equal("Player Unit Count(PlayerID=3, ProtoUnit=LogicalTypeNeededForVictory, Op=<, Count=8)", Kit.Text(Kit.Trigger("UtilsGT_SpecificEnemiesDefeated_P3_Fallback").Conditions).Last());
    }

    [Fact]
    public void AIDataFollowsThePerPlayerVariables()
    {
        Init(false, "P2TrainBonusMod=0", "P3IncreaseTCPopSlots=5", "P3AddMarketManager=true");

        Trigger data = Kit.Trigger("UtilsGT_SetAIData");
        // A per-player variable takes effect when present, even at 0, so player 2 gets the train
        // bonus call and player 3 does not.
        Assert.Contains("RMUpdate_TrainBonusMod", Kit.Values(data.Effects.Where(e => e["PlayerID"] == "2"), "AI Func", "FnName"));
        Assert.DoesNotContain("RMUpdate_TrainBonusMod", Kit.Values(data.Effects.Where(e => e["PlayerID"] == "3"), "AI Func", "FnName"));
        // TC pop slots become a Modify ProtoUnit on field 7 with delta 5.
        Assert.Contains("Modify ProtoUnit(PlayerID=3, ProtoUnit=Gr_Bldg_Towncenter, Field=7, Delta=5, Relativity=Absolute)", Kit.Text(data.Effects));
        Assert.Contains("Modify ProtoUnit(PlayerID=3, ProtoUnit=Gr_Sie_Ballista, Field=6, Delta=-50, Relativity=Absolute)", Kit.Text(data.Effects));
        // The market manager for player 3 adds its five triggers, and player 2 gets none.
        Assert.Equal(5, Kit.Triggers("UtilsGT_P3_MM_").Count());
        Assert.Empty(Kit.Triggers("UtilsGT_P2_MM_"));
    }

    [Fact]
    public void QuestTypeAndEventCreditTheirObjectives()
    {
        // With legendary and elite both set, the legendary tracker completes two objectives once
        // quest 12 is complete, and no elite tracker is made.
        Init(false, "QuestID=12", "IsLEGENDARY=true", "bIsELITE=true", "EventID=Summer");

        Trigger legendary = Kit.Trigger("UtilsGT_LegendaryCompleteTracker");
        Assert.Equal("Is Quest Complete(QuestID=12)", Kit.Text(legendary.Conditions).Last());
        Assert.Equal(new[] { "10103", "99001" }, Kit.Values(legendary.Effects, "Quest Objective : Complete", "QuestID"));
        Assert.Empty(Kit.Triggers("UtilsGT_EliteCompleteTracker"));
        Assert.Equal(new[] { "105727", "105728" }, Kit.Values(Kit.Trigger("UtilsGT_Event_LegendaryCompleteTracker").Effects, "Quest Objective : Complete", "QuestID"));

        // An unknown event is logged and adds no event triggers.
        Init(false, "QuestID=12", "EventID=Easter");
        Assert.Contains("Invalid EventID Easter", MapEngine.InfoLines);
        Assert.Empty(Kit.Triggers("UtilsGT_Event"));
    }

    [Fact]
    public void OptionalRestrictionsNeedAQuestAndCoverAHumanCoopPlayer()
    {
        // Without a QuestID, no restriction triggers are made and an info line is logged instead.
        Init(true, "OptionalRestrictWall=true", "CoopPlayerID=4");
        Assert.Empty(Kit.Triggers("UtilsGT_OR"));
        Assert.Contains("There wasn't a vaild QuestID", MapEngine.InfoLines);

        Init(true, "QuestID=12", "OptionalRestrictWall=true", "CoopPlayerID=4");
        // Any wall build fails the optional objective, since the trigger's conditions are joined
        // by Or.
        Trigger fail = Kit.Trigger("UtilsGT_OR_Build_No_Walls_Fail");
        Assert.True(fail.Or);
        Assert.Equal("Quest Objective : Fail(QuestID=12, ObjectiveName=OptionalRestrictWall)", Kit.Text(fail.Effects).Single());
        // For coop player 4 a wall build only sets a quest var, and the walls it watches are the
        // unprefixed set.
        Trigger coop = Kit.Trigger("UtilsGT_OR_P4_Build_No_Walls");
        Assert.Equal("Quest Var Set(QVName=CoopPlayer_Failed_RestrictWall, Value=1)", Kit.Text(coop.Effects).Single());
        Assert.Equal(new[] { "WallGate", "WallConnector", "WallStraight1", "WallStraight2", "WallStraight5" }, Kit.Values(coop.Conditions, "Player Is Building", "ProtoUnit"));
    }
}
