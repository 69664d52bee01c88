using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    //============================================================================//
    // Civ and tech tables
    //============================================================================//

    /// <summary>
    /// Fills the civ and tech tables declared in RMScript.cs the first time the class is used.
    /// Every table has an entry for each of the 8 civs, in m_CivNameArray order. Unit and building
    /// names are suffixes that the helpers put behind the civ prefix; a civ whose own names the
    /// script does not give takes the Greek ones. Tech IDs are only those the script itself names;
    /// ChampionTech is -1, the script's mark for "no tech".
    /// </summary>
    static RMScript()
    {
        // Parallel arrays: index i names a civ and gives its prefix, so index 4 is Roman with
        // "Ro_".
        m_CivNameArray = new string[] { "Greek", "Egyptian", "Celt", "Persian", "Roman", "Babylonian", "Norse", "Indian" };
        m_CivPrefixArray = new string[] { "Gr_", "Eg_", "Ce_", "Pe_", "Ro_", "Ba_", "No_", "In_" };
        // Sizes every per-civ array below; a ninth civ would also need a prefix and another entry
        // in the 8-element priest literal.
        int civCount = m_CivNameArray.Length;

        // Shared by all civs rather than indexed by civ; a civ's own additions live in
        // m_CUSTOM_UNITS.
        m_COMMON_UNITS = new Dictionary<string, int>
        {
            { "Civ_Villager", 1 }, { "Cav_Scout", 1 }, { "Civ_UtilityBoat", 1 }, { "Civ_Caravan", 2 },
            { "Bldg_Towncenter", 1 }, { "Bldg_House", 1 }, { "Bldg_Farm", 1 }, { "Bldg_StoreHouse", 1 },
            { "Bldg_Lookouttower", 1 }, { "Bldg_Barracks", 1 }, { "Bldg_ArcheryRange", 1 }, { "Bldg_Stables", 2 },
            { "Bldg_Dock", 1 }, { "Bldg_Market", 2 }, { "Bldg_Armory", 2 }, { "Bldg_GuardTower", 2 },
            { "Bldg_SiegeWorkshop", 3 }, { "Bldg_Fortress", 3 }, { "Bldg_Wonder", 4 }
        };

        m_WALL_UNITS = new string[] { "WallGate", "WallConnector", "WallStraight1", "WallStraight2", "WallStraight5" };

        // Only the names the script gives for one civ alone.
        m_CUSTOM_UNITS = new Dictionary<string, int>[civCount];
        // Every civ gets a dictionary, so a lookup by civ never finds null; civs 0 and 3 keep
        // theirs empty. Add throws on a name repeated for the same civ.
        for (int civ = 0; civ < civCount; civ++)
            m_CUSTOM_UNITS[civ] = new Dictionary<string, int>();
        m_CUSTOM_UNITS[1].Add("Bldg_Temple1", 1);
        m_CUSTOM_UNITS[1].Add("Bldg_Temple2", 2);
        m_CUSTOM_UNITS[1].Add("Bldg_Temple3", 3);
        m_CUSTOM_UNITS[2].Add("Bldg_GoldMine", 3);
        m_CUSTOM_UNITS[4].Add("Civ_Engineer", 1);
        m_CUSTOM_UNITS[5].Add("Civ_OxCart", 1);
        m_CUSTOM_UNITS[6].Add("Inf_Scout1", 1);
        m_CUSTOM_UNITS[6].Add("Inf_Scout2", 1);
        m_CUSTOM_UNITS[7].Add("Inf_Scout", 1);

        // The priest of civ 1 and the two of civ 6 are named by the script; the others take civ 1's.
        m_CONVERTING_PRIEST_UNITS = new string[] { "Spc_PriestRa", "Spc_PriestRa", "Spc_PriestRa", "Spc_PriestRa", "Spc_PriestRa", "Spc_PriestRa", "Spc_Seer", "Spc_PriestRa" };

        // The arrays are allocated once here and each slot is filled by the loop.
        // m_NODE_CAPTURE_UNITS is a list, so a civ's entry lands at that civ's index only because
        // the loop adds one entry per pass, starting at 0.
        m_MILITARY_UNITS = new List<UnitTechInfo>[civCount];
        m_MILITARY_FACTORIES = new List<FactoryTechInfo>[civCount];
        m_MISC_TECH = new List<MiscTechInfo>[civCount];
        m_MILESTONE_TECH = new List<MilestoneTechInfo>[civCount];
        m_NODE_CAPTURE_UNITS = new List<Dictionary<string, int>>();
        // Indexed [civ, slot], with slot 0 infantry, 1 archer and 2 cavalry; every civ gets the
        // same three units.
        m_SKIRMISH_GUARD_UNITS = new string[civCount, 3];
        m_SKIRMISH_HIGH_RESOURCES_UNIT = new string[civCount];
        m_CUSTOM_SURVIVAL_UNIT = new string[civCount];
        m_CUSTOM_SIEGE_BUILDING = new string[civCount];
        m_CUSTOM_SIEGE_UNIT = new string[civCount];
        for (int civ = 0; civ < civCount; civ++)
        {
            // A new list is built for each civ, so a later change to one civ's list leaves the
            // others alone. Each civ's 12th entry is its own priest, for example Spc_Seer for civ
            // 6.
            m_MILITARY_UNITS[civ] = new List<UnitTechInfo>
            {
                new UnitTechInfo("Inf_Spearman",      -1, 1, FactorySubType.INF01, false, UnitClassType.Infantry, UnitRoleType.AntiCavalry,  UnitAttackInfo.Melee),
                new UnitTechInfo("Inf_Hoplite",       -1, 2, FactorySubType.INF01, false, UnitClassType.Infantry, UnitRoleType.Basic,        UnitAttackInfo.Melee),
                new UnitTechInfo("Inf_Hypaspist",     -1, 3, FactorySubType.INF01, false, UnitClassType.Infantry, UnitRoleType.AntiInfantry, UnitAttackInfo.Melee),
                new UnitTechInfo("Arc_Toxotai",       -1, 2, FactorySubType.ARC01, false, UnitClassType.Archery,  UnitRoleType.Ranged,       UnitAttackInfo.Ranged),
                new UnitTechInfo("Arc_Peltast",       -1, 2, FactorySubType.ARC01, false, UnitClassType.Archery,  UnitRoleType.AntiInfantry, UnitAttackInfo.Ranged),
                new UnitTechInfo("Arc_Gastrophes",    -1, 3, FactorySubType.ARC01, false, UnitClassType.Archery,  UnitRoleType.Heavy,        UnitAttackInfo.Ranged),
                new UnitTechInfo("Cav_Hippikon",      -1, 2, FactorySubType.CAV01, false, UnitClassType.Cavalry,  UnitRoleType.Basic,        UnitAttackInfo.Melee),
                new UnitTechInfo("Cav_Podromos",      -1, 2, FactorySubType.CAV01, false, UnitClassType.Cavalry,  UnitRoleType.AntiArchery,  UnitAttackInfo.Ranged),
                new UnitTechInfo("Cav_Sarissophoroi", -1, 3, FactorySubType.CAV01, false, UnitClassType.Cavalry,  UnitRoleType.Heavy,        UnitAttackInfo.Melee),
                new UnitTechInfo("Shp_Warship",       -1, 2, FactorySubType.NAV01, false, UnitClassType.Ship,     UnitRoleType.AntiShip,     UnitAttackInfo.Ranged),
                new UnitTechInfo("Sie_Ballista",      -1, 3, FactorySubType.SIE01, false, UnitClassType.Siege,    UnitRoleType.RangedSiege,  UnitAttackInfo.Ranged),
                new UnitTechInfo(m_CONVERTING_PRIEST_UNITS[civ], -1, 3, FactorySubType.SPC01, false, UnitClassType.Priest, UnitRoleType.Convert, UnitAttackInfo.None)
            };
            // Civ 6 ends with 13 entries, so the lists are not all the same length.
            if (civ == 6)
                m_MILITARY_UNITS[civ].Add(new UnitTechInfo("Spc_Bard", -1, 3, FactorySubType.SPC01, false, UnitClassType.Priest, UnitRoleType.HealOnly, UnitAttackInfo.None));

            // One factory per FactorySubType, in enum order, as (int)SubType reads them.
            string temple = civ == 1 ? "Bldg_Temple1" : "Bldg_Temple";
            // A factory's position in the list must match its subtype's enum value, so inserting
            // or dropping an entry shifts every later subtype onto the wrong building. In the
            // order shown, index 8 is SPC01, the temple.
            m_MILITARY_FACTORIES[civ] = new List<FactoryTechInfo>
            {
                new FactoryTechInfo("Bldg_Barracks",      1, FactorySubType.INF01, FactorySubType.INF01),
                new FactoryTechInfo("Bldg_Barracks",      1, FactorySubType.INF02, FactorySubType.INF02),
                new FactoryTechInfo("Bldg_ArcheryRange",  1, FactorySubType.ARC01, FactorySubType.ARC01),
                new FactoryTechInfo("Bldg_ArcheryRange",  1, FactorySubType.ARC02, FactorySubType.ARC02),
                new FactoryTechInfo("Bldg_Stables",       2, FactorySubType.CAV01, FactorySubType.CAV01),
                new FactoryTechInfo("Bldg_Stables",       2, FactorySubType.CAV02, FactorySubType.CAV02),
                new FactoryTechInfo("Bldg_Dock",          1, FactorySubType.NAV01, FactorySubType.NAV01),
                new FactoryTechInfo("Bldg_SiegeWorkshop", 3, FactorySubType.SIE01, FactorySubType.SIE01),
                new FactoryTechInfo(temple,               1, FactorySubType.SPC01, FactorySubType.SPC01),
                new FactoryTechInfo(temple,               1, FactorySubType.SPC02, FactorySubType.SPC02),
                new FactoryTechInfo(temple,               1, FactorySubType.SPC03, FactorySubType.SPC03),
                new FactoryTechInfo("Bldg_Towncenter",    1, FactorySubType.OFC01, FactorySubType.OFC01),
                new FactoryTechInfo("Bldg_Fortress",      3, FactorySubType.FORT,  FactorySubType.FORT),
                new FactoryTechInfo("Bldg_Fortress",      3, FactorySubType.PALI,  FactorySubType.PALI)
            };

            // Left empty for every civ, so code that walks these lists or dictionaries finds
            // nothing to do.
            m_MISC_TECH[civ] = new List<MiscTechInfo>();
            m_MILESTONE_TECH[civ] = new List<MilestoneTechInfo>();
            m_NODE_CAPTURE_UNITS.Add(new Dictionary<string, int>());
            m_SKIRMISH_GUARD_UNITS[civ, 0] = "Inf_Hoplite";
            m_SKIRMISH_GUARD_UNITS[civ, 1] = "Arc_Toxotai";
            m_SKIRMISH_GUARD_UNITS[civ, 2] = "Cav_Hippikon";
            m_SKIRMISH_HIGH_RESOURCES_UNIT[civ] = "Civ_Villager";
            m_CUSTOM_SURVIVAL_UNIT[civ] = "Inf_Hoplite";
            m_CUSTOM_SIEGE_BUILDING[civ] = "Bldg_SiegeWorkshop";
            m_CUSTOM_SIEGE_UNIT[civ] = "Sie_Ballista";
        }

        // The only techs the script names are the two resource-trickle milestones
        // (RMScript.RestrictionsAndTriggerConditions.cs); it names no advisor.
        dTechList = new Dictionary<string, int>
        {
            { "milestone_resourcetrickle_1", 1183 }, { "milestone_resourcetrickle_3", 1196 }
        };
        // Empty, so every advisor lookup finds nothing.
        dAdvisorList = new Dictionary<string, List<int>>();
    }
}
