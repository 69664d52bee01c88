/*
 * Runs the whole map generation through Main, or single builders through Kit.Call, on a fresh
 * script. It then checks what MapEngine recorded: village, attack and age triggers, unit
 * placements, and built areas with their constraints. RunMain also asserts that generation reached
 * its end, so every other check reads a finished map. Solo runs have players 1 to 3; coop adds
 * human player 4, who takes the hero and joins every capture.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The Alliance Village Center map as the game runs it: Main, then what it left on the map.</summary>
public class MapTests
{
    /// <summary>
    /// These are the 23 villages that Main gives triggers to, and each capture check below walks
    /// this list.
    /// </summary>
    static readonly string[] Villages =
    {
        "Large Village South", "Large Village North", "Large Village West", "Large Village East", "Large Village Middle",
        "Small Village 4", "Small Village 5", "Small Village 6", "Small Village 7", "Small Village 8", "Small Village 9",
        "Small Village 10", "Small Village 11", "Small Village 12", "Small Village 13", "Small Village 14", "Small Village 15",
        "Medium Village 1", "Medium Village 2", "Medium Village 3", "Medium Village 4", "Starting Village Bottom", "Starting Village Top"
    };

    /// <summary>
    /// Main must end with status Done. and progress 1, so a run that stops early fails here before
    /// any map check.
    /// </summary>
    static void RunMain(bool coop, string civ1 = null)
    {
        Kit.Script(coop, civ1).Main();
        Assert.Equal("Done.", MapEngine.StatusText);
        Assert.Equal(1f, MapEngine.Progress);
    }

    [Fact]
    public void SoloMapHasTheVillagesAttacksStartUnitsAndResources()
    {
        RunMain(false);

        // There is one defend trigger per village, 23 in all.
        Assert.Equal(23, Kit.Triggers("Village ").Count(t => t.Name.EndsWith(" Army Defend")));
        foreach (string village in Villages)
        {
            // In solo play, players 1 to 3 each get a conquer trigger for every village and player
            // 4 gets none.
            Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(1, 4).Where(p => MapEngine.Triggers.Any(t => t.Name == village + " Player " + p + " Conquer")));
            Trigger conquer = Kit.Trigger(village + " Player 2 Conquer");
            Assert.Contains("Army Is Dead", conquer.Conditions.Select(c => c.Name));
            // Once the defending army is dead, the conquer trigger converts that army to player 2.
            Assert.Equal("2", conquer.Effects.Single(e => e.Name == "Army Convert")["PlayerID"]);
        }
        // Player 7 owns the eight wall groupings.
        Assert.Equal(8, MapEngine.Placements.Count(p => p.Kind == "Grouping" && p.Name.EndsWith(" Walls") && p.Owner == 7));

        // There are two attack triggers. test0 fires on timer 10 for player 2 and test1 on timer
        // 12 for player 3; each one initialises arrays with 21, adds 21 random indices and sets
        // objective village 16.
        for (int i = 0; i < 2; i++)
        {
            Trigger attack = Kit.Trigger("AI attack test" + i);
            Assert.Equal((10 + 2 * i).ToString(), attack.Conditions.Single(c => c.Name == "Timer")["Param1"]);
            List<TriggerPart> ai = attack.Effects.Where(e => e.Name == "AI Func").ToList();
            Assert.All(ai, e => Assert.Equal((2 + i).ToString(), e["PlayerID"]));
            Assert.Equal("21", ai.Single(e => e["FnName"] == "initializeArrays")["Parameter"]);
            Assert.Equal(21, ai.Count(e => e["FnName"] == "addRandomIndex"));
            Assert.Equal("16", ai.Single(e => e["FnName"] == "setObjectiveVillageID")["Parameter"]);
        }

        // Item order is fixed: infantry, then archery, with the hero at index 3.
        Placement player = Kit.Placed("Player Units").Single();
        Assert.Equal(1, player.Owner);
        Assert.Matches("^Gr_Inf_", player.Items[0].Key);
        Assert.Matches("^Gr_Arc_", player.Items[1].Key);
        Assert.Equal("A01_Hero01", player.Items[3].Key);
        Assert.Equal("Gr_Sie_Ballista", Kit.Placed("Enemy Units").Single().Items[2].Key);
        Assert.Equal(3, Kit.Placed("Enemy Units 2").Single().Owner);
        // A failed civ lookup returns the text INVALID, and none may reach a placement.
        Assert.DoesNotContain(MapEngine.Placements, p => p.Items.Any(i => i.Key.Contains("INVALID")));

        // The counts are 20 gold, 20 stone and 15 times 6 = 90 berries, plus 25 hills and 30
        // forests that were actually built.
        Assert.Equal(20, Kit.Placed("gold").Single().Placed);
        Assert.Equal(20, Kit.Placed("stone").Single().Placed);
        Assert.Equal(15 * 6, Kit.Placed("berries").Single().Placed);
        Assert.Equal(25, MapEngine.Areas.Count(a => a.Built && a.Name.StartsWith("hills")));
        Assert.Equal(30, MapEngine.Areas.Count(a => a.Built && a.Name.StartsWith("forest")));
    }

    [Fact]
    public void CoopPlayerGetsTheHeroAndJoinsEveryCapture()
    {
        RunMain(true);

        Assert.Equal(4, Kit.Placed("Coop Player Units").Single().Owner);
        Assert.Contains(Kit.Placed("Coop Player Units").Single().Items, i => i.Key == "A01_Hero01");
        Assert.DoesNotContain(Kit.Placed("Player Units").Single().Items, i => i.Key == "A01_Hero01");
        foreach (string village in Villages)
            Assert.Single(MapEngine.Triggers, t => t.Name == village + " Player 4 Conquer");
        // The age-up trigger ends with an effect for player 4.
        Assert.Equal("4", Kit.Trigger("age up").Effects.Last()["PlayerID"]);
    }

    /// <summary>
    /// Persian player 1 starts with 10 spearmen and age value 2; Babylonian player 1 starts with 8
    /// spearmen or hoplites and age value 3.
    /// </summary>
    [Theory]
    [InlineData("Persian", 10, "^Pe_Inf_Spearman$", "2")]
    [InlineData("Babylonian", 8, "^Ba_Inf_(Spearman|Hoplite)$", "3")]
    public void CivBranchesChangeStartUnitsAndAge(string civ, int infantry, string unit, string age)
    {
        RunMain(false, civ);

        KeyValuePair<string, int> first = Kit.Placed("Player Units").Single().Items[0];
        Assert.Equal(infantry, first.Value);
        Assert.Matches(unit, first.Key);
        Assert.Equal(age, Kit.Trigger("age up").Effects[0]["Age"]);
    }

    [Fact]
    public void CaptureBoostCountsTheVillageBuildingPlayersStatues()
    {
        RunMain(false);

        // Player 2's boost counts player 6's archer statues. Player 6 owns one statue in every
        // village but one, which makes 22 of 23.
        TriggerPart count = Kit.Trigger("VillagesCapturedBoost_P2").Conditions.Single(c => c.Name == "Player Unit Count");
        Assert.Equal("6", count["PlayerID"]);
        Assert.Equal("Van_Cap_StatueArcher", count["ProtoUnit"]);
        Assert.Equal(Villages.Length - 1, MapEngine.Placements.Where(p => p.Owner == 6).Sum(p => p.Items.Where(i => i.Key == "Van_Cap_StatueArcher").Sum(i => i.Value)));
    }

    [Fact]
    public void ResourcesKeepClearOfStartsVillagesAndEachOther()
    {
        RunMain(false);

        // The constraint lists compare in sequence, so their order matters.
        Area hill = MapEngine.Areas.First(a => a.Name == "hills0");
        Assert.Equal(new[] { "avoid Starts", "avoid Villages", "avoid forest", "avoid path" }, hill.Constraints.Select(c => c.Name));
        Assert.Equal("hill", hill.Classes.Single().Name);
        Area forest = MapEngine.Areas.First(a => a.Name == "forest0");
        Assert.Equal("forest vs forest", forest.Constraints.Last().Name);
        Assert.Equal("Greek Coast Forest", forest.Settings["ForestType"]);
        Assert.Equal(new[] { "avoid Starts", "avoid Villages", "avoid forest", "avoid path", "gold vs gold" }, Kit.Placed("gold").Single().Def.Constraints.Select(c => c.Name));
        Assert.Equal(new[] { "avoid Starts", "avoid Villages", "avoid path", "avoid all" }, Kit.Placed("stragglers").Single().Def.Constraints.Select(c => c.Name));
    }

    [Fact]
    public void BuildersTakeEqualHillSizesWholePathLegsAndSkippedPlayers()
    {
        RMScript script = Kit.Script(true);
        // Kit.Call runs the named script method with these arguments, and the hill's base height
        // must land between 2 and 6.
        Kit.Call(script, "createHills", null, "hill", 1, 100, 100, 1f, 1f, 2, 2, 1, 1, 5f, 5f, 6f, 9f, 3f, 2);
        Assert.InRange(float.Parse(MapEngine.Areas.Single().Settings["BaseHeight"], System.Globalization.CultureInfo.InvariantCulture), 2f, 6f);

        // A new Kit.Script clears what MapEngine recorded, so each builder's areas are checked on
        // their own.
        Kit.Script(true);
        List<RMScript.InfluencePoint> waypoints = new List<RMScript.InfluencePoint> { new RMScript.InfluencePoint(0f, 0.5f), new RMScript.InfluencePoint(1f, 0.5f) };
        // Two waypoints with a count of 4 give four areas, named path00 to path03.
        Kit.Call(script, "createPath", waypoints, 4, "path", "Dirt", 0.01f, 0.01f, 1f, 2, 0f);
        Assert.Equal(new[] { "path00", "path01", "path02", "path03" }, MapEngine.Areas.Select(a => a.Name));

        Kit.Script(true);
        // In coop, only Player1 and Player2 get areas and centre quest targets.
        Kit.Call(script, "CreatePlayerAreas", new Class("players"), 100);
        Assert.Equal(new[] { "Player1", "Player2" }, MapEngine.Areas.Select(a => a.Name));
        Assert.Equal(new[] { "Player1", "Player2" }, RandomMap.mQuestTargetPlaceAtCenter.Keys);
    }

    [Fact]
    public void StartingGroupingsFaceTheCentreAtEachPlayersSpot()
    {
        RMScript script = Kit.Script();
        // There are seven placements; the second grouping belongs to player 2 at x 0.1 and z 0.9.
        script.PlaceStartingUnits();

        Assert.Equal(7, MapEngine.Placements.Count);
        Placement second = Kit.Placed("Player Grouping2").Single();
        Assert.Equal(new[] { 2f, 0.1f, 0.9f }, new[] { second.Owner, second.X, second.Z });
        Assert.Equal("Shared_Start_Small", second.Items.Single().Key);
    }
}
