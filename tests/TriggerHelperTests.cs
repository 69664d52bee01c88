/*
 * Checks the UtilsCT trigger builders by calling them on a fresh script and reading the triggers
 * they leave in MapEngine.Triggers, turned into text by Kit.Text. Most builders return a trigger
 * ID, which the tests look up by index. Others are found by the names they derive from a given
 * prefix. In a fresh script the number appended to generated names reads 1001 for the first
 * trigger. The text form pins down part order, parameter names and number formatting.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>UtilsCT: the trigger helpers that maps call to change units, grant, scale, patrol and spawn.</summary>
public class TriggerHelperTests
{
    /// <summary>
    /// Renders the effects of the trigger with this ID, or its conditions when asked, one string
    /// per part.
    /// </summary>
    static List<string> Text(int trigger, bool conditions = false)
    {
        Trigger t = Kit.Trigger(trigger);
        return Kit.Text(conditions ? t.Conditions : t.Effects);
    }

    [Fact]
    public void UnitStatChangesGetNumberedTriggersWithTheirField()
    {
        RMScript script = Kit.Script();

        // The stat changes take the numbers 1001 to 1003 in call order. The speed change becomes
        // one absolute Modify ProtoUnit on field 1 with delta 0.5, and the two-unit range change
        // gives one effect per unit.
        int speed = script.UtilsCT_ModifyUnitSpeed(1, "Gr_Inf_Hoplite", 0.5f);
        int range = script.UtilsCT_ModifyUnitRange(1, new List<string> { "Gr_Arc_Toxotai", "Gr_Arc_Peltast" }, 2f);
        int costs = script.UtilsCT_ModifyUnitCosts(1, "Gr_Inf_Hoplite", 10f, 0f, -5f, 3f);
        int ships = script.UtilsCT_ModifyUnitDPSVsShips(1, "Gr_Arc_Toxotai", 1f, false);

        Assert.Equal(new[] { "UtilsCT_UNITSPEED_1001", "UtilsCT_UNITRANGE_1002", "UtilsCT_UNITCOST_1003" }, new[] { speed, range, costs }.Select(t => Kit.Trigger(t).Name));
        Assert.Equal(new[] { "Modify ProtoUnit(PlayerID=1, ProtoUnit=Gr_Inf_Hoplite, Field=1, Delta=0.5, Relativity=Absolute)" }, Text(speed));
        Assert.Equal(2, Text(range).Count);
        // For the cost arguments 10, 0, -5 and 3, only the gold and stone fields are written.
        Assert.Equal(new[] { ((int)RMScript.ModifyProtoUnitFields.CostGold).ToString(), ((int)RMScript.ModifyProtoUnitFields.CostStone).ToString() }, Kit.Values(Kit.Trigger(costs).Effects, "Modify ProtoUnit", "Field"));
        // The ships change targets RangedBonusVsShip in a single effect.
        Assert.Equal(((int)RMScript.ModifyProtoUnitFields.RangedBonusVsShip).ToString(), Kit.Trigger(ships).Effects.Single()["Field"]);
        // Stat triggers are marked to run at once.
        Assert.True(Kit.Trigger(speed).RunImmediately);
    }

    [Fact]
    public void HealthChangeWaitsForItsDelayAndUnitCheck()
    {
        RMScript script = Kit.Script();
        // A zero delay leaves only Always. A 30 second delay with a unit check adds a Timer and
        // then a Player Unit Count condition, in that order.
        int now = script.UtilsCT_ModifyUnitHealth(1, "Gr_Inf_Hoplite", 50f, 0f);
        int later = script.UtilsCT_ModifyUnitHealth(1, "Gr_Inf_Hoplite", 50f, 30f, 2, "Gr_Bldg_Barracks", "<", 1);

        Assert.True(Kit.Trigger(now).RunImmediately);
        Assert.Equal(new[] { "Always()" }, Text(now, true));
        Assert.Equal(new[] { "Always()", "Timer(Param1=30)", "Player Unit Count(PlayerID=2, ProtoUnit=Gr_Bldg_Barracks, Op=<, Count=1)" }, Text(later, true));
    }

    [Fact]
    public void ResourcesAreGrantedAtOnceOrAfterTheDelayAndZeroAmountsSkipped()
    {
        RMScript script = Kit.Script();
        // Amounts are cut to whole numbers, so 100.9 becomes 100. Negatives are kept and zeros
        // dropped. The last argument is the delay: 0 runs at once, while 60 adds a 60 second timer
        // and leaves the trigger not immediate.
        int now = script.UtilsCT_GrantResources(2, 100.9f, 0f, -20f, 0f, 0f);
        int later = script.UtilsCT_GrantResources(2, 0f, 5f, 0f, 0f, 60f);

        Assert.True(Kit.Trigger(now).RunImmediately);
        Assert.Equal(new[] { "Grant Resources(PlayerID=2, ResName=gold, Amount=100)", "Grant Resources(PlayerID=2, ResName=food, Amount=-20)" }, Text(now));
        Assert.False(Kit.Trigger(later).RunImmediately);
        Assert.Contains("Timer(Param1=60)", Text(later, true));
    }

    [Fact]
    public void TechActivationSetsOnlyKnownTechs()
    {
        RMScript script = Kit.Script();
        // The trigger keeps the given name as it is. The unknown tech yields no effect, and the
        // known one becomes Set Tech Status with status 2.
        int id = script.UtilsCT_SetTechActive(new List<string> { "milestone_resourcetrickle_3", "Unknown Tech" }, 1, "activate", 0f);
        Assert.Equal("activate", Kit.Trigger(id).Name);
        Assert.Equal(new[] { "Set Tech Status(PlayerID=1, TechID=1196, Status=2)" }, Text(id));
    }

    [Fact]
    public void LevelScalingAddsATierTriggerPerStepForEachHuman()
    {
        RMScript script = Kit.Script(true);
        // Levels 5 to 22 in steps of 5 give tiers 5, 10, 15 and 20, since 25 exceeds 22. The
        // second call, with a zero boost, adds no triggers.
        script.UtilsCT_AddLevelBasedDPSScaling("scale", 2, new List<string> { "Gr_Inf_Hoplite" }, 5, 22, 5, 0.1f, true);
        script.UtilsCT_AddLevelBasedDPSScaling("none", 2, new List<string> { "Gr_Inf_Hoplite" }, 5, 22, 5, 0f, true);

        Assert.Equal(new[] { "scaleDPSBoostTier5", "scaleDPSBoostTier10", "scaleDPSBoostTier15", "scaleDPSBoostTier20" }, MapEngine.Triggers.Select(t => t.Name));
        Trigger tier = Kit.Trigger("scaleDPSBoostTier10");
        // Each tier is an OR trigger with one Player Level check per human, here players 1 and 4
        // in the coop setup.
        Assert.True(tier.Or);
        Assert.Equal(new[] { "Player Level(PlayerID=1, Op=>=, Level=10)", "Player Level(PlayerID=4, Op=>=, Level=10)" }, Kit.Text(tier.Conditions.Where(c => c.Name != "Always")));
        Assert.Equal(4, tier.Effects.Count);
    }

    [Fact]
    public void PopulationToggleStartsOnTheIncreaseAndHandsOver()
    {
        RMScript script = Kit.Script();
        // The increase trigger starts active and the decrease trigger idle. Each fires the other
        // as its last effect, so the pair alternates around a population of 40, with the decrease
        // applying -20.
        script.UtilsCT_SetUnitHealthPopCheckToggle(20f, new List<string> { "Gr_Inf_Hoplite" }, 2, 1, 40);

        Trigger increase = MapEngine.Triggers[0], decrease = MapEngine.Triggers[1];
        Assert.True(increase.Active);
        Assert.False(decrease.Active);
        Assert.Contains("Player Population(PlayerID=1, Op=>, Count=40)", Kit.Text(increase.Conditions));
        Assert.Contains("Player Population(PlayerID=1, Op=<, Count=40)", Kit.Text(decrease.Conditions));
        Assert.Equal(decrease.ID.ToString(), increase.Effects.Last()["EventID"]);
        Assert.Equal(increase.ID.ToString(), decrease.Effects.Last()["EventID"]);
        Assert.Equal("-20", decrease.Effects[0]["Delta"]);
    }

    [Fact]
    public void DayNightCycleIsBuiltOnce()
    {
        RMScript script = Kit.Script();
        script.UtilsCT_StartDayNightCycle(1);
        // Clearing the lighting before the second call shows that the call neither rebuilds the
        // five UtilsCT_SET_ triggers nor sets lighting again.
        MapEngine.LightingSet = null;
        script.UtilsCT_StartDayNightCycle(3);

        Assert.Equal(5, Kit.Triggers("UtilsCT_SET_").Count());
        Assert.Null(MapEngine.LightingSet);
        Trigger start = Kit.Trigger("UtilsCT_SET_StartLighting");
        // The start trigger fades to Noon over 19 seconds, then fires the Noon trigger. The
        // Evening trigger waits on a 350 second timer.
        Assert.Equal(new[] { "Set Lighting(SetName=Noon, FadeTime=19)", "Fire Event(EventID=" + Kit.Trigger("UtilsCT_SET_Noon").ID + ")" }, Kit.Text(start.Effects));
        Assert.Equal("350", Kit.Trigger("UtilsCT_SET_Evening").Conditions.Single(c => c.Name == "Timer")["Param1"]);
    }

    [Fact]
    public void RecruitBuildingDeploysWhileTheHeroIsNear()
    {
        RMScript script = Kit.Script();
        // The deploy trigger loops but starts inactive, and deploys while fewer than 5 hoplites
        // exist. The deactivate trigger disables it, and the arrow trigger needs a death check and
        // a unit count.
        int deploy = script.UtilsCT_CreateRecruitBuildingAndTriggers("camp", 1, 0, "Hero", 0.5f, 0.5f, "Gr_Bldg_Barracks", "Gr_Inf_Hoplite", 20f, 5);

        Trigger t = Kit.Trigger(deploy);
        Assert.Equal("camp_Deploy", t.Name);
        Assert.True(t.Loop);
        Assert.False(t.Active);
        Assert.Contains("Player Unit Count(PlayerID=1, ProtoUnit=Gr_Inf_Hoplite, Op=<, Count=5)", Kit.Text(t.Conditions));
        Assert.Equal("Disable Trigger(EventID=" + deploy + ")", Kit.Text(Kit.Trigger("camp_Deactivate").Effects)[0]);
        Assert.Equal(new[] { "Is Dead", "Player Unit Count" }, Kit.Trigger("camp_ArrowDestory").Conditions.Select(c => c.Name));
        Placement start = Kit.Placed("camp starting unit").Single();
        // The starting unit sits at 319 of 650 on both axes, six short of the 325 that the 0.5
        // fraction gives.
        Assert.Equal(319f, start.X * 650f, 3);
        Assert.Equal(319f, start.Z * 650f, 3);
    }

    [Fact]
    public void PatrolNeedsTwoWaypointsAndWrapsToTheFirst()
    {
        RMScript script = Kit.Script();
        List<RMScript.Vector<float>> one = new List<RMScript.Vector<float>> { new RMScript.Vector<float>(10f, 10f) };
        // A single waypoint builds nothing. Three waypoints build one move trigger each, numbered
        // from 0, so pWaypoint2 attack-moves army 2,0 to 30,0,30.
        Kit.Call(script, "UtilsCT_createReliablePatrol", "lonely", 2, 0, one, true);
        Assert.Empty(MapEngine.Triggers);

        List<RMScript.Vector<float>> three = new List<RMScript.Vector<float>> { new RMScript.Vector<float>(10f, 10f), new RMScript.Vector<float>(20f, 20f), new RMScript.Vector<float>(30f, 30f) };
        Kit.Call(script, "UtilsCT_createReliablePatrol", "p", 2, 0, three, true);
        Assert.Equal(3, Kit.Triggers("pWaypoint").Count());
        Assert.Equal("Army Move(SrcArmy=2,0, DstPoint=30,0,30, AttackMove=True)", Kit.Text(Kit.Trigger("pWaypoint2").Effects).Single());
        // The pause value after the last waypoint is 0 and after the middle one 2, and arrival
        // counts within a distance of 10.
        Assert.Equal("0", Kit.Trigger("pDelayAttackAtWaypoint2").Effects.Single()["Value"]);
        Assert.Equal("2", Kit.Trigger("pDelayAttackAtWaypoint1").Effects.Single()["Value"]);
        Assert.Equal("10", Kit.Trigger("pArrivedAtWaypoint1").Conditions.Single(c => c.Name == "Army Distance to Point")["Dist"]);
    }

    [Fact]
    public void SpawnAndMoveDeploysThenKeepsResendingTheMove()
    {
        RMScript script = Kit.Script();
        Dictionary<string, int> units = new Dictionary<string, int> { { "Gr_Inf_Hoplite", 3 } };
        // With true, the call returns the index of the new army named raid. With false, it returns
        // the ID of the deploy-and-move trigger instead.
        int army = (int)Kit.Call(script, "UtilsCT_spawnAndReliablyMove", 2, "raid", units, 30f, 5f, new RMScript.Vector<float>(1f, 2f), new RMScript.Vector<float>(3f, 4f), true, "Aggressive");
        int deploy = (int)Kit.Call(script, "UtilsCT_spawnAndReliablyMove", 2, "raid2", units, 30f, 5f, new RMScript.Vector<float>(1f, 2f), new RMScript.Vector<float>(3f, 4f), false, "Passive", 1);

        Assert.Equal("raid", MapEngine.Armies[army].Name);
        Trigger repeat = Kit.Trigger("raidRepeatMove");
        Assert.True(repeat.Loop);
        Assert.False(repeat.Active);
        // The repeat trigger loops but starts inactive. Deployment runs in order: deploy, set
        // stance, move, then fire an event.
        Assert.Equal(new[] { "Army Deploy", "Army Set Stance", "Army Move", "Fire Event" }, Kit.Trigger("raidDeployAndMove").Effects.Select(e => e.Name));
        Assert.Equal("raid2DeployAndMove", Kit.Trigger(deploy).Name);
    }

    [Fact]
    public void LegendaryPlayerRefusesInvalidPlayers()
    {
        RMScript script = Kit.Script();
        // Players 0 and 8 are refused, each with one info line and no triggers.
        script.UtilsCT_makePlayerLegendary(0);
        script.UtilsCT_makePlayerLegendary(8);
        Assert.Empty(MapEngine.Triggers);
        Assert.Equal(2, MapEngine.InfoLines.Count(l => l == "UtilsCT_makePlayerLegendary: Invalid PlayerID!"));

        // For player 2 there are four tech-status triggers, 28 triggers checking player 1's
        // population, and one walls-and-towers trigger.
        script.UtilsCT_makePlayerLegendary(2);
        Assert.Equal(4, Kit.Triggers("UtilsCH_SETTECH_P2_STATUS_2").Count());
        Assert.Equal(14 * 2, MapEngine.Triggers.Count(t => t.Conditions.Any(c => c.Name == "Player Population" && c["PlayerID"] == "1")));
        Assert.Single(Kit.Triggers("p2setWallsAndTowersToAge4"));
    }

    [Fact]
    public void SpawnNearArmyNeedsAPlacedUnitAndCanDieWithTheArmy()
    {
        RMScript script = Kit.Script();
        ObjectDef empty = new ObjectDef("empty");
        // A definition with nothing placed builds no triggers.
        script.UtilsCT_SpawnUnitNearArmy(1, "Gr_Inf_Hoplite", empty, 2, 0, true);
        Assert.Empty(MapEngine.Triggers);

        ObjectDef marker = new ObjectDef("marker");
        marker.AddItem("Marker", 1);
        marker.PlaceAtLoc(0, 0.5f, 0.2f);
        // The marker at fractions 0.5 and 0.2 on the 650 map spawns at 325,0,130. The kill trigger
        // waits for army 2,7 to die and acts on the one army made for player 1.
        script.UtilsCT_SpawnUnitNearArmy(1, "Gr_Inf_Hoplite", marker, 2, 7, true);
        Assert.Equal("325,0,130", Kit.Trigger("SpawnUnitNearArmy_Spawn1001").Effects.Single()["Location"]);
        Trigger kill = Kit.Trigger("SpawnUnitNearArmy_Kill1001");
        Assert.Equal("2,7", kill.Conditions.Single(c => c.Name == "Army Is Dead")["SrcArmy"]);
        Assert.Equal("1," + MapEngine.Armies.Single().ID, kill.Effects.Single()["SrcArmy"]);
    }

    [Fact]
    public void DestroyAllUnitsAndBuildingsAreDifferentEffects()
    {
        RMScript script = Kit.Script();
        // The effect helpers append to the trigger just created, in call order.
        RandomMap.CreateTrigger("destroy");
        script.TriggerEffect_PlayerDestroyAllUnits(2);
        script.TriggerEffect_PlayerDestroyAllBuildings(3);

        Assert.Equal(new[] { "Player Destroy All Units(Player=2)", "Player Destroy All Buildings(Player=3)" }, Kit.Text(Kit.Trigger("destroy").Effects));
    }
}
