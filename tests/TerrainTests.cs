/*
 * Drives the script's terrain and lighting choice through a fresh script per test, then reads the
 * engine's shared MapType, LightingSet, replacement lists and info lines. Map variables given to
 * Kit.Script, such as region= and lighting=, steer GetTerrain. GetRandomTerrain and SetTimeOfDay
 * take their choices as arguments. Private members are reached by reflection through Kit.Call and
 * Kit.Set, and the tests run one at a time because they share the engine's static state.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The terrain picker: regions, lighting, replacements, skirmish animals and the time of day.</summary>
public class TerrainTests
{
    /// <summary>
    /// Single throws unless exactly one replacement has this key, so a duplicate or absent entry
    /// fails the test just as a wrong value does.
    /// </summary>
    static string Replacement(string from)
    {
        return MapEngine.ObjectReplacements.Single(r => r.Key == from).Value;
    }

    [Fact]
    public void RegionVariableChoosesTheTerrainAndItsReplacements()
    {
        // The region variable overrides the "Greek Coast" argument: the map type becomes
        // CelticAlps, animal and forest replacements switch, and all 10 cliff replacements point
        // to the Celtic Alps set.
        RMScript script = Kit.Script(false, null, "region=Celtic Alps");
        Kit.Call(script, "GetTerrain", "Greek Coast");

        Assert.Equal("CelticAlps", MapEngine.MapType);
        Assert.Equal("DeerAlpine", Replacement("Deer"));
        Assert.Equal("WolfAlpine", Replacement("Wolf"));
        Assert.Equal("TreeCeltAlpPine", Replacement("TreeGreekPine"));
        // TreeCeltBare must get no replacement at all under this region.
        Assert.DoesNotContain(MapEngine.ObjectReplacements, r => r.Key == "TreeCeltBare");
        Assert.Equal(10, MapEngine.CliffReplacements.Count);
        Assert.All(MapEngine.CliffReplacements, r => Assert.Equal("Celtic Alps", r.Value));
        Assert.Contains(MapEngine.LightingSet, new[] { "CeltAlps_BrightAfternoon", "CeltAlps_CloudyAfternoon", "CeltAlps_Sunset", "Evening" });
    }

    /// <summary>
    /// Without a region the argument gives GreekCoast, and an unknown region name falls back to
    /// GreekInland. A lighting variable is used as given; without one the set is drawn from four
    /// daytime names.
    /// </summary>
    [Theory]
    [InlineData(null, null, "GreekCoast")]
    [InlineData("Atlantis", null, "GreekInland")]
    [InlineData(null, "Noon", "GreekCoast")]
    public void MissingOrUnknownRegionAndLightingFallBack(string region, string lighting, string mix)
    {
        List<string> vars = new List<string>();
        if (region != null)
            vars.Add("region=" + region);
        if (lighting != null)
            vars.Add("lighting=" + lighting);
        RMScript script = Kit.Script(false, null, vars.ToArray());
        Kit.Call(script, "GetTerrain", "Greek Coast");

        Assert.Equal(mix, MapEngine.MapType);
        if (lighting != null)
            Assert.Equal(lighting, MapEngine.LightingSet);
        else
            Assert.Contains(MapEngine.LightingSet, new[] { "Morning", "Noon", "Afternoon", "Evening" });
    }

    [Fact]
    public void RandomTerrainPicksFromTheListThePvPSetOrGreekInland()
    {
        // With no list the result is GreekInland, and a one-item list yields that terrain. With
        // the first argument true, the listed terrain is never chosen in 30 draws.
        RMScript script = Kit.Script();
        Kit.Call(script, "GetRandomTerrain", false, null);
        Assert.Equal("GreekInland", MapEngine.MapType);

        Kit.Call(script, "GetRandomTerrain", false, new List<string> { "Egyptian Sand" });
        Assert.Equal("EgyptianSand", MapEngine.MapType);

        for (int i = 0; i < 30; i++)
        {
            Kit.Call(script, "GetRandomTerrain", true, new List<string> { "Northern Snow" });
            Assert.NotEqual("NorthernSnow", MapEngine.MapType);
        }
    }

    [Fact]
    public void SkirmishLoadsAnimalsAllowedInTheRegion()
    {
        RMScript script = Kit.Script(false, null, "region=Celtic Alps");
        // Skirmish mode, set on the private field, turns the deer into DeerCelt and draws the wolf
        // replacement from five animals.
        Kit.Set(script, "isMapSkirmish", true);
        Kit.Call(script, "GetTerrain", "Greek Coast");

        Assert.Equal("DeerCelt", Replacement("Deer"));
        Assert.Contains(Replacement("Wolf"), new[] { "WolfAlpine", "WolfBrown", "WolfBlack", "BearPolar", "Lynx" });
    }

    [Fact]
    public void TimeOfDayMapsToItsLightingSet()
    {
        RMScript script = Kit.Script();
        // An explicit time maps straight to its set, and a random time with a one-item list picks
        // that item. A list holding only eTimeOfDayRandom ends on Afternoon, with an info line
        // recording the random pick.
        script.SetTimeOfDay(RMScript.timeOfDay.eTimeOfDayEvening, null);
        Assert.Equal("Evening", MapEngine.LightingSet);

        script.SetTimeOfDay(RMScript.timeOfDay.eTimeOfDayRandom, new List<RMScript.timeOfDay> { RMScript.timeOfDay.eTimeOfDayNoon });
        Assert.Equal("Noon", MapEngine.LightingSet);

        script.SetTimeOfDay(RMScript.timeOfDay.eTimeOfDayRandom, new List<RMScript.timeOfDay> { RMScript.timeOfDay.eTimeOfDayRandom });
        Assert.Equal("Afternoon", MapEngine.LightingSet);
        Assert.Contains("SetTimeOfDay Setting random time of day 0", MapEngine.InfoLines);
    }
}
