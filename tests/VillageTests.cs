/*
 * Exercises the UtilsCV village helpers: data sets chosen by civilization, type and size;
 * placement of buildings, defenders and areas; and capture triggers built from army numbers.
 * Placed villages are numbered from 0 in a fresh script. Their objects, armies and triggers carry
 * names such as "Village 0 tower", which the tests read back from MapEngine. The capture tests
 * pass hand-built data sets, so only the fields they set, such as VillageSize and GrantedFood,
 * shape the trigger text.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>UtilsCV: village data sets, placing villages and their capture triggers.</summary>
public class VillageTests
{
    /// <summary>
    /// Conquering players 1 to 3, used by the placement tests.
    /// </summary>
    static readonly List<int> Three = new List<int> { 1, 2, 3 };

    [Fact]
    public void DataSetsFollowTypeAndSize()
    {
        // Player 1 is given the Celt civilization, so only that player's data sets use Ce_ units,
        // while player 2 keeps Gr_ units.
        RMScript script = Kit.Script(false, "Celt");

        // A small cavalry village has size 15, a stables factory, and four each of cavalry and
        // archers.
        RMScript.UtilsCV_VillageDataSet cavalry = script.UtilsCV_GetVillageDataSet(2, RMScript.UtilsCV_VillageType.Cavalry, RMScript.UtilsCV_VillageSize.Small);
        Assert.Equal(15, cavalry.VillageSize);
        Assert.Equal("Gr_Bldg_Stables", cavalry.FactoryName);
        Assert.Equal(4, cavalry.Units.Single(u => u.Key.StartsWith("Gr_Cav_")).Value);
        Assert.Equal(4, cavalry.Units.Single(u => u.Key.StartsWith("Gr_Arc_")).Value);

        RMScript.UtilsCV_VillageDataSet celtCavalry = script.UtilsCV_GetVillageDataSet(1, RMScript.UtilsCV_VillageType.Cavalry, RMScript.UtilsCV_VillageSize.Tiny);
        Assert.Equal("Ce_Cav_Sarissophoroi", celtCavalry.Units.Keys.First());

        // A huge economic village has no factory and size 24. It grants 300 food and 200 stone,
        // and has six houses, ten villagers and one resource.
        RMScript.UtilsCV_VillageDataSet econ = script.UtilsCV_GetVillageDataSet(2, RMScript.UtilsCV_VillageType.Econ, RMScript.UtilsCV_VillageSize.Huge);
        Assert.Null(econ.FactoryName);
        Assert.Equal(24, econ.VillageSize);
        Assert.Equal(new[] { 300, 200, 6, 10 }, new[] { econ.GrantedFood, econ.GrantedStone, econ.HouseCount, econ.Units["Gr_Civ_Villager"] });
        Assert.Single(econ.Resources);
    }

    [Fact]
    public void PlacedVillageHasItsBuildingsDefendersAndCaptureTriggers()
    {
        RMScript script = Kit.Script();
        RMScript.UtilsCV_VillageDataSet data = script.UtilsCV_GetVillageDataSet(2, RMScript.UtilsCV_VillageType.Infantry, RMScript.UtilsCV_VillageSize.Small);
        // Swapping the first resource shows the data set is used as given: the gold mine is placed
        // as MineGold.
        data.Resources[0] = RMScript.UtilsCV_VillageDataSet.UtilsCV_VillageDataSetResourceTypes.GoldMine;
        script.UtilsCV_PlaceVillage(Three, 5, 6, 0.5f, 0.5f, data, false, null, null, true);

        // A small infantry village yields four towers, one factory, four houses and ten units, in
        // two armies of ten. It also gets a single defend-plan effect, one conquer trigger per
        // player in Three, and an area in Class Villages.
        Assert.Equal(4, Kit.Placed("Village 0 tower").Count);
        Assert.Equal(1, Kit.Placed("Village 0 Factories").Single().Placed);
        Assert.Equal(4, Kit.Placed("Village 0 Houses").Single().Placed);
        Assert.Equal("MineGold", Kit.Placed("Village 0 Resources").Single().Items.Single().Key);
        Assert.Equal(10, Kit.Placed("Village 0 Units").Single().Placed);
        Assert.Equal(new[] { 10, 10 }, MapEngine.Armies.Select(a => a.Units.Count));
        Assert.Equal(new[] { "AI Create Defend Plan" }, Kit.Trigger("Village 0 Army Defend").Effects.Select(e => e.Name));
        Assert.Equal(3, Kit.Triggers("Village 0 Player ").Count(t => t.Name.EndsWith(" Conquer")));
        Assert.Equal("Class Villages", MapEngine.Areas.Single(a => a.Name == "Village 0 area").Classes.Single().Name);

        // On a 650 by 400 map, fractions 0.2 and 0.2 put the defend area at 130,0,80. This
        // economic village places no factory and no area.
        RandomMap.SetMapSize(650f, 400f);
        script.UtilsCV_PlaceVillage(Three, 5, 6, 0.2f, 0.2f, RMScript.UtilsCV_VillageType.Econ, RMScript.UtilsCV_VillageSize.Tiny);
        Assert.Equal("130,0,80", Kit.Trigger("Village 1 Army Defend").Effects[0]["Area"]);
        Assert.Empty(Kit.Placed("Village 1 Factories"));
        Assert.Empty(MapEngine.Areas.Where(a => a.Name == "Village 1 area"));
    }

    [Fact]
    public void CustomVillageSkipsObjectsBeyondItsRadius()
    {
        RMScript script = Kit.Script();
        // One entry places four hoplites. Of the two houses only the first is placed; the second
        // is logged and skipped.
        List<RMScript.UtilsCV_ObjectLocationPair> units = new List<RMScript.UtilsCV_ObjectLocationPair> { new RMScript.UtilsCV_ObjectLocationPair("Gr_Inf_Hoplite", 0f, 0f, 4, 3f) };
        List<RMScript.UtilsCV_ObjectLocationPair> buildings = new List<RMScript.UtilsCV_ObjectLocationPair>
        {
            new RMScript.UtilsCV_ObjectLocationPair("Gr_Bldg_House", 9f, -9f),
            new RMScript.UtilsCV_ObjectLocationPair("Gr_Bldg_House", 0f, -10f)
        };
        int unitArmy, villageArmy;
        script.UtilsCV_CreateCustomVillage(RMScript.UtilsCV_VillageSize.Tiny, new RMScript.Vector<float>(100f, 100f), 5, units, 6, buildings, out unitArmy, out villageArmy, false);

        Assert.Single(Kit.Placed("Village 0 Building 0"));
        Assert.Empty(Kit.Placed("Village 0 Building 1"));
        Assert.Contains("Building 1 has an offset larger than the specified size and will not be placed.", MapEngine.InfoLines);
        // The village army holds one unit and the unit army four. The defend trigger's second
        // effect sets the Defensive stance.
        Assert.Equal(new[] { 1, 4 }, new[] { MapEngine.Armies[villageArmy].Units.Count, MapEngine.Armies[unitArmy].Units.Count });
        Assert.Equal("Defensive", Kit.Trigger("Village 0 Army Defend").Effects[1]["Stance"]);
    }

    [Fact]
    public void OneConquererNeedsNoOccupancyFlags()
    {
        RMScript script = Kit.Script();
        // With one conquerer no occupancy triggers are made, only a priority 3 conquer trigger.
        RMScript.UtilsCV_VillageDataSet data = new RMScript.UtilsCV_VillageDataSet { VillageSize = 20, GrantedFood = 100 };
        script.UtilsCV_CreateVillageTriggersFromArmyNames("V", new List<int> { 2 }, 5, 6, 0, 1, 0.5f, 0.5f, data, false, null, null);

        Assert.Equal(new[] { "V Player 2 Conquer" }, MapEngine.Triggers.Select(t => t.Name));
        Trigger conquer = MapEngine.Triggers.Single();
        Assert.Equal(3, conquer.Priority);
        // Conditions keep this order. The area check uses 25 for a VillageSize of 20, army 6,1 is
        // converted to player 2, and 100 food is granted.
        Assert.Equal(new[] { "Always", "Army Is Dead", "Units in Area", "Quest Var Check" }, conquer.Conditions.Select(c => c.Name));
        Assert.Equal("25", conquer.Conditions[2]["Dist"]);
        Assert.Equal("Army Convert(SrcArmy=6,1, PlayerID=2)", Kit.Text(conquer.Effects)[0]);
        Assert.Contains("Grant Resources(PlayerID=2, ResName=food, Amount=100)", Kit.Text(conquer.Effects));
    }

    [Fact]
    public void SeveralConquerersMustHoldTheVillageAloneAndCoopTeamsSplitTheGrant()
    {
        // With several conquerers, each Occupy False trigger starts active and each Occupy True
        // trigger starts idle.
        RMScript script = Kit.Script(true);
        RMScript.UtilsCV_VillageDataSet data = new RMScript.UtilsCV_VillageDataSet { VillageSize = 20, GrantedFood = 101 };
        List<int> conquerers = new List<int> { 1, 2, 4 };
        List<List<int>> teams = new List<List<int>> { new List<int> { 1, 4 }, new List<int> { 2 } };
        List<string> handled = new List<string>();
        script.UtilsCV_CreateVillageTriggersFromArmyNames("V", conquerers, 5, 6, 0, 1, 0.5f, 0.5f, data, true, teams, (name, player, coop, t) => handled.Add(name));

        Assert.False(Kit.Trigger("V Player 1 Occupy True").Active);
        Assert.True(Kit.Trigger("V Player 1 Occupy False").Active);
        // Player 4 may conquer only while the village is unconquered, player 4 occupies it, and
        // players 1 and 2 do not.
        List<string> checks = Kit.Text(Kit.Trigger("V Player 4 Conquer").Conditions.Where(c => c.Name == "Quest Var Check"));
        Assert.Equal(new[] { "Quest Var Check(QuestVar=V Conquered, Op===, Value=0)", "Quest Var Check(QuestVar=V Player 4 Occupy, Op===, Value=1)", "Quest Var Check(QuestVar=V Player 1 Occupy, Op===, Value=0)", "Quest Var Check(QuestVar=V Player 2 Occupy, Op===, Value=0)" }, checks);
        // 101 food split between the two members of team 1,4 gives 50 each, the half lost to whole
        // numbers. Player 2 gets two revealers, and the callback sees each conquer trigger in
        // player order.
        Assert.Equal(new[] { "50", "50" }, Kit.Trigger("V Player 4 Conquer").Effects.Where(e => e["ResName"] == "food").Select(e => e["Amount"]));
        Assert.Equal(new[] { "SpyglassRevealer", "SpyglassRevealer" }, Kit.Values(Kit.Trigger("V Player 2 Conquer").Effects, "Unit Create", "ProtoName"));
        Assert.Equal(new[] { "V Player 1 Conquer", "V Player 2 Conquer", "V Player 4 Conquer" }, handled);
    }

    [Fact]
    public void LoopingCaptureHandsTheVillageUnitToTheTeamLeader()
    {
        RMScript script = Kit.Script(true);
        RMScript.UtilsCV_VillageDataSet data = new RMScript.UtilsCV_VillageDataSet { VillageSize = 20 };
        List<List<int>> teams = new List<List<int>> { new List<int> { 1, 4 }, new List<int> { 2 } };
        // Looping capture with village unit 42: the conquer triggers loop without an army-death
        // check. Player 4's trigger needs a Hero near the placed center.
        script.UtilsCV_CreateLoopingVillageTriggersFromArmyNames("L", new List<int> { 1, 2, 3, 4 }, 5, 6, -1, 42, 0.5f, 0.5f, data, true, teams, null, false, "Hero");

        Trigger conquer = Kit.Trigger("L Player 4 Conquer");
        Assert.True(conquer.Loop);
        Assert.DoesNotContain("Army Is Dead", conquer.Conditions.Select(c => c.Name));
        Assert.Contains("Units in Area(SrcObject=" + Kit.Placed("L center").Single().Def.GetUnitPlaced(0) + ", PlayerID=4, UnitType=Hero, Dist=25, Op=>=, Count=1)", Kit.Text(conquer.Conditions));
        // Player 4 hands unit 42 to player 1, the first member of its team, and ignores player 1's
        // occupancy. Player 3, in no team, takes the unit itself. Player 2's area check names no
        // Hero type.
        Assert.Equal("Convert(SrcObject=42, PlayerID=1)", Kit.Text(conquer.Effects)[0]);
        Assert.DoesNotContain("Quest Var Check(QuestVar=L Player 1 Occupy, Op===, Value=0)", Kit.Text(conquer.Conditions));
        Assert.DoesNotContain(Kit.Text(Kit.Trigger("L Player 2 Conquer").Conditions), c => c.Contains("UnitType=Hero"));
        Assert.Equal("Convert(SrcObject=42, PlayerID=3)", Kit.Text(Kit.Trigger("L Player 3 Conquer").Effects)[0]);
        // The Coverted False trigger is negated on a single Units Owned check, and player 1's
        // Occupy True trigger is an OR trigger.
        Trigger convertedFalse = Kit.Trigger("L Player 2 Coverted False");
        Assert.True(convertedFalse.Not);
        Assert.Equal(new[] { "Units Owned" }, convertedFalse.Conditions.Select(c => c.Name));
        Assert.True(Kit.Trigger("L Player 1 Occupy True").Or);
    }
}
