/*
 * Checks the UtilsCH helpers of RMScript against the civ tables. Each test builds a fresh script
 * through Kit.Script with a chosen civ for player 1 and calls the helpers. It then reads back the
 * returned names, or the triggers and info lines that MapEngine recorded. Helpers that return a
 * trigger ID are read through the Effects helper, and helpers that only add triggers are found
 * again by their name prefix. Player 2 keeps names prefixed Gr_, which the unknown-civ test shows
 * is also the civ at index 0.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>UtilsCH: civ units, factories, techs, unit locks, walls and advisors from the civ tables.</summary>
public class CivTests
{
    /// <summary>
    /// Looks up the trigger whose ID a UtilsCH call returned and collects the given parameter from
    /// each effect with the given name. Tests compare the result as an ordered list, so effect
    /// order matters.
    /// </summary>
    static List<string> Effects(int trigger, string name, string param)
    {
        return Kit.Values(Kit.Trigger(trigger).Effects, name, param);
    }

    [Fact]
    public void UnitsAndFactoriesComeFromThePlayersCiv()
    {
        // Player 1 is Egyptian and the game is not coop; player 2 keeps its own civ, so its scout
        // comes out with the Gr_ prefix.
        RMScript script = Kit.Script(false, "Egyptian");

        Assert.Equal("Eg_Inf_Hoplite", script.UtilsCH_GetCivUnitBuiltBy_INF01(1, 2, 2));
        Assert.Equal("Eg_Bldg_Stables", script.UtilsCH_GetCivFactory_CAV01(1));
        Assert.Equal("Eg_Bldg_Temple1", script.UtilsCH_GetCivFactory_SPC01(1));
        Assert.Equal("Eg_Spc_PriestRa", script.UtilsCH_GetCivUnitBuiltBy_SPC01(1, 3, 3));
        Assert.Equal("Eg_Spc_PriestRa", script.UtilsCH_GetExtraStartingUnit(1));
        Assert.Equal("Gr_Cav_Scout", script.UtilsCH_GetScout(2));
        // Egyptian player 1 has nine military units across the infantry, archery and cavalry lists
        // together, so a change to any one of those tables moves this total.
        Assert.Equal(9, script.UtilsCH_GetInfantryMilitaryUnits(1).Count + script.UtilsCH_GetArcheryMilitaryUnits(1).Count + script.UtilsCH_GetCavalryMilitaryUnits(1).Count);
    }

    [Fact]
    public void LookupsFallBackThroughAgesAndToTheFirstCiv()
    {
        // The civ name cannot be found in the tables, so the index is forced to 0 and every lookup
        // below reads the first civ, whose names start Gr_; the info line and the index of 0
        // checked further down prove this fallback.
        RMScript script = Kit.Script(false, "Martian");

        // No siege unit before age 3: age 2, then age 1, then every age.
        Assert.Equal("Gr_Sie_Ballista", script.UtilsCH_GetCivUnitBuiltBy_SIE01(1, 2, 2));
        // With both age arguments at 4 the infantry lookup returns the Hypaspist.
        Assert.Equal("Gr_Inf_Hypaspist", script.UtilsCH_GetCivUnitBuiltBy_INF01(1, 4, 4));
        // No age from 1 to 4 has a second infantry unit, so the literal text INVALID comes back
        // rather than null, and callers must test for that string.
        Assert.Equal("INVALID", script.UtilsCH_GetCivUnitBuiltBy_INF02(1, 1, 4));
        // The main fort unit carries no civ prefix.
        Assert.Equal("NPC_MercenaryDefender", script.UtilsCH_GetCivUnitBuiltBy_FORT_MAIN(1, 1, 4));
        Assert.Equal("Gr_Bldg_Barracks", script.UtilsCH_GetCivFactory_INF01(1));
        Assert.Contains("UtilsCH Core_GetCivUnitBySubType: Invalid CivArrayIndex... Forcing to Value 0", MapEngine.InfoLines);
        Assert.Equal(0, script.UtilsCH_GetCivArrayIndex(1));
        // The first civ has no economy research techs, so the list is empty rather than null.
        Assert.Empty(script.UtilsCH_GetAllResearchTechsByType(1, RMScript.MiscTechType.TechECO));
    }

    [Fact]
    public void ClassRoleAndAttackLookupsFollowTheirFallbacks()
    {
        RMScript script = Kit.Script(false, "Roman");

        // The last argument decides whether the unit must stay in the class: with true, a convert
        // role inside cavalry still yields a Ro_Cav_ unit; with false it leaves the class and
        // yields the priest.
        Assert.Equal("Ro_Cav_Sarissophoroi", script.UtilsCH_GetCivUnitByClassAndRole(1, RMScript.UnitClassType.Cavalry, RMScript.UnitRoleType.Heavy, true));
        Assert.StartsWith("Ro_Cav_", script.UtilsCH_GetCivUnitByClassAndRole(1, RMScript.UnitClassType.Cavalry, RMScript.UnitRoleType.Convert, true));
        Assert.Equal("Ro_Spc_PriestRa", script.UtilsCH_GetCivUnitByClassAndRole(1, RMScript.UnitClassType.Cavalry, RMScript.UnitRoleType.Convert, false));
        // With no heavy ship available, the lookup takes a heavy unit from another class, and the
        // pick between the two listed names is random.
        Assert.Contains(script.UtilsCH_GetCivUnitByClassAndRole(1, RMScript.UnitClassType.Ship, RMScript.UnitRoleType.Heavy, false), new[] { "Ro_Arc_Gastrophes", "Ro_Cav_Sarissophoroi" });
        Assert.StartsWith("Ro_Arc_", script.UtilsCH_GetCivUnitRandomlyByClass(1, RMScript.UnitClassType.Archery));

        // Melee units come infantry first and then cavalry, each in table order.
        Assert.Equal(new[] { "Ro_Inf_Spearman", "Ro_Inf_Hoplite", "Ro_Inf_Hypaspist", "Ro_Cav_Hippikon", "Ro_Cav_Sarissophoroi" }, script.UtilsCH_GetMilitaryByAttackType(1, RMScript.UnitAttackInfo.Melee));
        Assert.Contains("Ro_Cav_Podromos", script.UtilsCH_GetMilitaryByAttackType(1, RMScript.UnitAttackInfo.Ranged));
        // With the first and fourth flags set, the list is the three infantry units followed by
        // the warship.
        Assert.Equal(new[] { "Ro_Inf_Spearman", "Ro_Inf_Hoplite", "Ro_Inf_Hypaspist", "Ro_Shp_Warship" }, script.UtilsCH_GetDisallowedUnits(1, true, false, false, true, false, false));
    }

    [Fact]
    public void TechStatusSetsAgeAndCivTechsAtOnceAfterADelayOrAtAnAge()
    {
        RMScript script = Kit.Script(false, "Persian");
        RMScript.TechLevelSet levels = new RMScript.TechLevelSet(1) { PlayerAge = 3, ECO_TechLevel = 2, SPC_TechLevel = 3 };

        // A delay of 0 gives a trigger that runs immediately and sets all four tech IDs to status
        // 2. The suffix of the trigger name is that status.
        script.UtilsCH_UpgradeTech(1, levels, 0f);
        Trigger upgrade = Kit.Triggers("UtilsCH_SETTECH_P1_STATUS_2").Single();
        Assert.True(upgrade.RunImmediately);
        Assert.Equal(new[] { "830", "831", "931", "930" }, Kit.Values(upgrade.Effects, "Set Tech Status", "TechID"));
        Assert.Equal(new[] { "2", "2", "2", "2" }, Kit.Values(upgrade.Effects, "Set Tech Status", "Status"));

        // A 5 second delay appears as the Timer condition instead, and an unlock sets status 1.
        script.UtilsCH_UnlockTech(1, new RMScript.TechLevelSet(1) { PlayerAge = 2 }, 5f, false);
        Trigger unlock = Kit.Triggers("UtilsCH_SETTECH_P1_STATUS_1").Single();
        Assert.Equal("5", unlock.Conditions.Single(c => c.Name == "Timer")["Param1"]);
        Assert.Equal(new[] { "1" }, Kit.Values(unlock.Effects, "Set Tech Status", "Status"));

        // Passing an age (3) splits the work. The status trigger is created inactive, and a
        // separate age-requirement trigger waits for tech 831 and then fires it through its single
        // effect, whose EventID is the waiting trigger's ID.
        script.UtilsCH_UpgradeTech(1, new RMScript.TechLevelSet(1), 3, 0f);
        Trigger waiting = Kit.Triggers("UtilsCH_SETTECH_P1_STATUS_2").Last();
        Assert.False(waiting.Active);
        Trigger ageReq = Kit.Triggers("UtilsCH_SETTECH_AGEREQ_P1").Single();
        Assert.Equal("831", ageReq.Conditions.Single(c => c.Name == "Tech Status Equals")["TechID"]);
        Assert.Equal(waiting.ID.ToString(), ageReq.Effects.Single()["EventID"]);

        // The alt-civ unlock at age 4 adds one trigger that sets a single tech.
        script.UtilsCH_UnlockTechAsAltCiv(1, new RMScript.TechLevelSet(1), 0f, 4, false);
        Assert.Equal(new[] { "1916" }, Kit.Values(MapEngine.Triggers.Last().Effects, "Set Tech Status", "TechID"));

        // The disable trigger for player 1 comes back with no effects.
        Assert.Empty(Kit.Trigger(script.UtilsCH_DisableAllCivTech(1)).Effects);
    }

    [Fact]
    public void AgeCapForbidsTemplesOrTheNextAgeTech()
    {
        RMScript script = Kit.Script(false, "Egyptian");
        // Player 1 is capped at 2, player 2 at 0 and player 3 at 4. Only two triggers result, so a
        // cap of 0 adds nothing.
        script.UtilsCH_SetAgeCap(1, 2);
        script.UtilsCH_SetAgeCap(2, 0);
        script.UtilsCH_SetAgeCap(3, 4);

        List<Trigger> caps = Kit.Triggers("UtilsCH_AGECAP_").ToList();
        Assert.Equal(2, caps.Count);
        // For player 1 the cap forbids Temple3 first and then Temple2.
        Assert.Equal(new[] { "Eg_Bldg_Temple3", "Eg_Bldg_Temple2" }, Kit.Values(caps[0].Effects, "Forbid and Disable Unit", "ProtoUnit"));
        // The second trigger, for player 3, sets tech ID 0 to status 0.
        Assert.Equal(new[] { "0" }, Kit.Values(caps[1].Effects, "Set Tech Status", "TechID"));
        Assert.Equal(new[] { "0" }, Kit.Values(caps[1].Effects, "Set Tech Status", "Status"));
    }

    [Fact]
    public void ForbiddingAndEnablingUnitsUsesTheCivPrefixAndAgeCap()
    {
        RMScript script = Kit.Script(false, "Egyptian");

        // Player 2's wall gate stays unprefixed while Egyptian player 1 gets Eg_WallGate, which
        // matches the first-civ-only rule tested further down.
        List<string> greek = Effects(script.UtilsCH_ForbidAllUnits(2), "Forbid and Disable Unit", "ProtoUnit");
        Assert.Contains("Gr_Inf_Hoplite", greek);
        Assert.Contains("WallGate", greek);
        List<string> egyptian = Effects(script.UtilsCH_ForbidAllUnits(1), "Forbid and Disable Unit", "ProtoUnit");
        Assert.Contains("Eg_Bldg_Temple1", egyptian);
        Assert.Contains("Eg_WallGate", egyptian);

        // Enabling cavalry for player 2 over ages 0 to 2 unlocks the stables first and then the
        // cavalry units of those ages. The trigger is read as the last one MapEngine recorded.
        script.UtilsCH_EnableFactoryAndUnits_CAV01(2, 0, 2);
        Assert.Equal(new[] { "Gr_Bldg_Stables", "Gr_Cav_Hippikon", "Gr_Cav_Podromos" }, Kit.Values(MapEngine.Triggers.Last().Effects, "Unforbid and Enable Unit", "ProtoUnit"));
        // The suffix gets the player's civ prefix put in front of it.
        Assert.Equal(new[] { "Eg_Cav_Scout" }, Effects(script.UtilsCH_EnableUnitTypeBySuffix(1, "Cav_Scout"), "Unforbid and Enable Unit", "ProtoUnit"));
    }

    [Fact]
    public void BulkUnlockOfAnotherCivForbidsEverythingFirstAndSkipsWalls()
    {
        // Player 1's bulk unlock of another civ first adds one trigger that forbids all units and
        // one that forbids techs, with 1544 effects.
        RMScript script = Kit.Script();
        script.UtilsCH_BulkTechUnlock(1, 1, 1, 2, true, true, true);

        Assert.Single(Kit.Triggers("UtilsCH_FORBIDUNITS_P1"));
        Assert.Equal(1544, Kit.Triggers("UtilsCH_FORBIDTECH_P1").Single().Effects.Count);
        // Units are unlocked up to age 2 only, so Temple2 is in while Temple3 and the Hypaspist
        // are not.
        List<string> unlocked = Kit.Values(Kit.Triggers("UtilsCH_BULKUNLOCK_P1").Single().Effects, "Unforbid and Enable Unit", "ProtoUnit");
        Assert.Contains("Eg_Bldg_Temple2", unlocked);
        Assert.DoesNotContain("Eg_Bldg_Temple3", unlocked);
        Assert.DoesNotContain("Eg_Inf_Hypaspist", unlocked);
        Assert.Equal(new[] { "398" }, Kit.Values(Kit.Triggers("UtilsCH_BULKUNLOCK_P1").Single().Effects, "Set Tech Status", "TechID"));
        // This call creates no wall-enabling trigger.
        Assert.Empty(Kit.Triggers("UtilsCH_ENABLE_WALLS"));

        // A full unlock for player 2 at age 4 with false skips the forbid-units step but does add
        // the walls trigger.
        script.UtilsCH_FullTechUnlock(2, 4, false);
        Assert.Empty(Kit.Triggers("UtilsCH_FORBIDUNITS_P2"));
        Assert.Single(Kit.Triggers("UtilsCH_ENABLE_WALLS_P2"));
    }

    [Fact]
    public void WallsAreUnprefixedForTheFirstCivOnly()
    {
        RMScript script = Kit.Script(false, "Norse");

        // Passing 0 gives the unprefixed wall set, CWallGate first, even though player 1 is Norse;
        // passing -1 gives the No_ set instead.
        Assert.Equal(new[] { "CWallGate", "WallConnector", "WallStraight1", "WallStraight2", "WallStraight5" }, Effects(script.UtilsCH_SetWallsEnabled(1, 0, false), "Forbid and Disable Unit", "ProtoUnit"));
        Assert.All(Effects(script.UtilsCH_SetWallsEnabled(1, -1, true), "Unforbid and Enable Unit", "ProtoUnit"), w => Assert.StartsWith("No_", w));
        Assert.All(script.UtilsCH_GetListOfWalls(1), w => Assert.StartsWith("No_", w));
        // Player 2's list starts with WallGate, not CWallGate.
        Assert.Equal("WallGate", script.UtilsCH_GetListOfWalls(2)[0]);

        // The replacement maps the unprefixed CWallGate to the civ's No_WallGate. No replacement
        // is keyed by a No_ name, so the civ's own walls are left as they are.
        script.UtilsCH_ForceWallsToMatchPlayerCiv(1);
        Assert.Contains(new KeyValuePair<string, string>("CWallGate", "No_WallGate"), MapEngine.ObjectReplacements);
        Assert.DoesNotContain(MapEngine.ObjectReplacements, r => r.Key == "No_WallGate");
    }

    [Fact]
    public void AdvisorsWaitForTheirAgeAtTheClampedDifficulty()
    {
        // dAdvisorList is static and shared by every test in the process, so the added entry is
        // removed in finally even when an assertion fails.
        Dictionary<string, List<int>> advisors = Kit.Static<Dictionary<string, List<int>>>("dAdvisorList");
        // The first value, 2, is the age in the trigger name. Difficulty 9 is clamped to 4, so the
        // name ends D4 and the effect sets 40, the value at position 4.
        advisors["Test Advisor"] = new List<int> { 2, 10, 20, 30, 40 };
        try
        {
            RMScript script = Kit.Script(false, "Egyptian");
            // Unknown is not in the list and adds no trigger, which the single-trigger check below
            // confirms.
            script.UtilsCH_AddAdvisors(1, new List<string> { "Unknown", "Test Advisor" }, 9);

            Trigger age2 = Kit.Trigger("UtilsCH_ADVISORS_AGE2_P1_D4");
            Assert.Equal("110", age2.Conditions.Single(c => c.Name == "Tech Status Equals")["TechID"]);
            Assert.Equal(new[] { "40" }, Kit.Values(age2.Effects, "Set Tech Status", "TechID"));
            Assert.Single(Kit.Triggers("UtilsCH_ADVISORS"));
        }
        finally
        {
            advisors.Remove("Test Advisor");
        }
    }
}
