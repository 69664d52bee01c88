/*
 * Builds civilization-specific unit names, tech changes and game triggers for one player at a
 * time. Most methods follow the same path: the player ID goes through RandomMap.GetPlayerCiv to
 * get a civ name. That name then becomes either a prefix, through Core_GetCivPrefix, or an index
 * into m_CivNameArray, and the index selects rows of the parallel tables m_CivPrefixArray,
 * m_MILITARY_UNITS, m_CUSTOM_UNITS and m_MISC_TECH. A civ name that is not found falls back to
 * index 0, and the Greek civ, or index 0, uses wall types with no prefix. Methods that build
 * triggers name each one with the shared counter m_CurrentCHTriggerIndex, add their effects,
 * advance the counter and return the trigger ID, so a caller can SwitchToTrigger and attach
 * conditions such as timers.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    // PUBLIC FUNCTIONS #######################################################
    //
    public string UtilsCH_GetScout(int PlayerID)
    {
        // The default is the player's civ prefix plus "Cav_Scout". The checks below replace it for
        // two civ matches, and only the first successful check applies, because the match on 6 is
        // tested before the match on 7.
        string strScoutUnit = UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Cav_Scout");

        // SUPER HACK
        // The No and In civs get the following:
        //
        // No gets an Inf_Scout1
        // In gets an Inf_Scout
        //
        if (UtilsCH_IsCivMatching(PlayerID, 6))
        {
            // The overrides are complete literal type names rather than prefix plus suffix, so
            // they do not change if Core_GetCivPrefix returns something different for these civs.
            strScoutUnit = "No_Inf_Scout1";
        }
        else if (UtilsCH_IsCivMatching(PlayerID, 7))
        {
            strScoutUnit = "In_Inf_Scout";
        }

        return strScoutUnit;
    }
    // ########################################################################
    //
    public string UtilsCH_GetExtraStartingUnit(int PlayerID)
    {
        // Starts empty, so a player whose civ matches none of the four checks gets an empty string
        // back. Callers have to treat that result as "no extra unit", not as a type name to spawn.
        string strExtraUnit = "";

        // SUPER HACK
        // The Eg, Ro, Ba and No civs get the following:
        //
        // Eg gets a priest
        // Ro gets an Engineer
        // Ba gets an Ox cart
        // No gets another scout
        //
        if (UtilsCH_IsCivMatching(PlayerID, 1))
        {
            // At most one extra unit is chosen. The else-if chain stops at the first civ match,
            // tested in the order 1, 4, 5, 6.
            strExtraUnit = "Eg_Spc_PriestRa";
        }
        else if (UtilsCH_IsCivMatching(PlayerID, 4))
        {
            strExtraUnit = "Ro_Civ_Engineer";
        }
        else if (UtilsCH_IsCivMatching(PlayerID, 5))
        {
            strExtraUnit = "Ba_Civ_OxCart";
        }
        else if (UtilsCH_IsCivMatching(PlayerID, 6))
        {
            // For the match on 6 this adds a second scout type next to the one UtilsCH_GetScout
            // returns for the same match.
            strExtraUnit = "No_Inf_Scout2";
        }
        return strExtraUnit;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetListOfWalls(int PlayerID)
    {
        // The civ name is read once and used for two things: building the prefix, and the
        // case-insensitive Greek test below.
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        string civPrefix = Core_GetCivPrefix(civName);
        List<string> wallList = new List<string>();
        // String.Compare with ignoreCase true returns 0 for any letter casing of "Greek", so only
        // that civ takes the unprefixed branch. Every other civ gets its prefix joined to each
        // base name. The result has the same count and order as m_WALL_UNITS.
        if (String.Compare(civName, "Greek", true) != 0)
        {
            foreach (string wallName in m_WALL_UNITS)
            {
                wallList.Add(civPrefix + wallName);
            }
        }
        else
        {
            // GRE WALLS DON'T HAVE THE PREFIX
            foreach (string wallName in m_WALL_UNITS)
            {
                // For the Greek civ the base names from m_WALL_UNITS are already the full type
                // names.
                wallList.Add(wallName);
            }
        }
        return wallList;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetAllMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        // Array.LastIndexOf returns -1 when the name is absent and the last position when the name
        // appears more than once. The -1 case is replaced by 0 below, so an unknown civ quietly
        // gets the first civ's units.
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetAllMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        // With no table row for the index, the method returns an empty list rather than null, so
        // callers can loop over the result without a null check.
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetAllMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // The prefix comes from m_CivPrefixArray at the resolved index, so m_CivPrefixArray,
            // m_CivNameArray and m_MILITARY_UNITS must stay aligned position by position. Example:
            // prefix "Pf_" with UnitType "Inf_Spear" yields "Pf_Inf_Spear". Every entry in the row
            // is included, whatever its subtype.
            string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
            listCurrentCivUnitTypes.Add(thisCivUnitName);
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetInfantryMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        // Uses the same lookup, fallback and null handling as UtilsCH_GetAllMilitaryUnits. This
        // method and the filtered ones after it differ only in which FactorySubType values they
        // keep.
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetInfantryMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetInfantryMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // Both infantry subtypes qualify, so entries from INF01 and INF02 end up together in
            // one list, in table order.
            if (UTechData.SubType == FactorySubType.INF01 || UTechData.SubType == FactorySubType.INF02)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetArcheryMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetArcheryMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetArcheryMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // Both ARC01 and ARC02 entries are kept. Any other subtype is skipped.
            if (UTechData.SubType == FactorySubType.ARC01 || UTechData.SubType == FactorySubType.ARC02)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetCavalryMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetCavalryMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetCavalryMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // Both CAV01 and CAV02 entries are kept, in the order they appear in the row.
            if (UTechData.SubType == FactorySubType.CAV01 || UTechData.SubType == FactorySubType.CAV02)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetSiegeMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetSiegeMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetSiegeMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // Only SIE01 is tested, so entries under every other subtype are left out.
            if (UTechData.SubType == FactorySubType.SIE01)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetSpecialMilitaryUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetSpecialMilitaryUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetSpecialMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // Groups three SPC subtypes together with OFC01 into one list.
            if (UTechData.SubType == FactorySubType.SPC01 || UTechData.SubType == FactorySubType.SPC02 || UTechData.SubType == FactorySubType.SPC03
                || UTechData.SubType == FactorySubType.OFC01)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public List<string> UtilsCH_GetHighPopCostUnits(int PlayerID)
    {
        List<string> listCurrentCivUnitTypes = new List<string>();
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        // Unlike the other filtered getters, this one also appends fixed entries after the loop,
        // as long as the table row exists.
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_GetHighPopCostUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_GetHighPopCostUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            // Returning here also skips the utility boat and the index-0 extras added after the
            // loop, so a missing row produces a completely empty list.
            return listCurrentCivUnitTypes;
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // HIGH POP UNITS
            if (UTechData.SubType == FactorySubType.SIE01 || UTechData.SubType == FactorySubType.NAV01)
            {
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
            // SPECIAL SUB-CASE - PALLY
            if (UTechData.SubType == FactorySubType.PALI)
            {
                // PALI entries are included at any MinAge.
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
            // SPECIAL SUB-CASE - FORTRESS
            if (UTechData.MinAge == 4 && UTechData.SubType == FactorySubType.FORT)
            {
                // A FORT entry is included only when its MinAge is exactly 4. FORT entries with
                // any other MinAge are skipped.
                string thisCivUnitName = m_CivPrefixArray[civArrayIndex] + UTechData.UnitType;
                listCurrentCivUnitTypes.Add(thisCivUnitName);
            }
        }
        // ALWAYS ADD THE UTILITY BOAT
        listCurrentCivUnitTypes.Add(m_CivPrefixArray[civArrayIndex] + "Civ_UtilityBoat");
        // SPECIAL NPC-CASED UNITS
        if (civArrayIndex == 0)
        {
            // Index 0 also receives unrecognised civs through the fallback above, so those players
            // get these four extra entries as well. Three of them are literal names with no civ
            // prefix.
            listCurrentCivUnitTypes.Add(m_CivPrefixArray[civArrayIndex] + "Sie_Catapult");
            listCurrentCivUnitTypes.Add("Npc_SP_Flagship");
            listCurrentCivUnitTypes.Add("NPC_SP_CatapultShip");
            listCurrentCivUnitTypes.Add("NPC_SP_TransportShip");
        }
        return listCurrentCivUnitTypes;
    }
    // ########################################################################
    //
    public void UtilsCH_EnableFactoryAndUnits_INF01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        // Each of these wrappers forwards to Core_EnableFactoryAndUnits with a fixed
        // FactorySubType, so the caller chooses the subtype by the method name. PlayerID,
        // CivArrayIndex and AgeCap are passed through unchanged.
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.INF01);
    }
    public void UtilsCH_EnableFactoryAndUnits_INF02(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.INF02);
    }
    public void UtilsCH_EnableFactoryAndUnits_ARC01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.ARC01);
    }
    public void UtilsCH_EnableFactoryAndUnits_ARC02(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.ARC02);
    }
    public void UtilsCH_EnableFactoryAndUnits_CAV01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.CAV01);
    }
    public void UtilsCH_EnableFactoryAndUnits_CAV02(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.CAV02);
    }
    public void UtilsCH_EnableFactoryAndUnits_NAV01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.NAV01);
    }
    public void UtilsCH_EnableFactoryAndUnits_SIE01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.SIE01);
    }
    public void UtilsCH_EnableFactoryAndUnits_SIE02(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.SIE01);
    }
    public void UtilsCH_EnableFactoryAndUnits_SPC01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.SPC01);
    }
    public void UtilsCH_EnableFactoryAndUnits_SPC02(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.SPC02);
    }
    public void UtilsCH_EnableFactoryAndUnits_SPC03(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.SPC03);
    }
    public void UtilsCH_EnableFactoryAndUnits_OFC01(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.OFC01);
    }
    public void UtilsCH_EnableFactoryAndUnits_FORT(int PlayerID, int CivArrayIndex, int AgeCap)
    {
        Core_EnableFactoryAndUnits(PlayerID, CivArrayIndex, AgeCap, FactorySubType.FORT);
    }
    // ########################################################################
    //
    public void UtilsCH_UnlockTech(int PlayerID, TechLevelSet Data, float nDelay, bool bChampionUpgradeOnly)
    {
        // The Unlock forms set m_TechStatusObtainable and pass -1 in the required-age slot. The
        // forms without AltCiv also pass -1 for the civ index, while the AltCiv forms pass the
        // caller's CivArrayIndex. The seventh argument is true only in the AutoGranted forms.
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusObtainable, -1, false, bChampionUpgradeOnly);
    }
    public void UtilsCH_UnlockAutoGrantedTech(int PlayerID, TechLevelSet Data, float nDelay, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusObtainable, -1, true, bChampionUpgradeOnly);
    }
    public void UtilsCH_UnlockTechAsAltCiv(int PlayerID, TechLevelSet Data, float nDelay, int CivArrayIndex, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusObtainable, CivArrayIndex, false, bChampionUpgradeOnly);
    }
    public void UtilsCH_UnlockAutoGrantedTechAsAltCiv(int PlayerID, TechLevelSet Data, float nDelay, int CivArrayIndex, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusObtainable, CivArrayIndex, true, bChampionUpgradeOnly);
    }
    // ########################################################################
    //
    public void UtilsCH_UpgradeTech(int PlayerID, TechLevelSet Data, float nDelay)
    {
        // The Upgrade forms pass m_TechStatusActive instead of Obtainable and always pass false
        // for the auto-granted flag. Overloads without nReqAge pass -1 in that slot, and overloads
        // without bChampionUpgradeOnly pass false for it.
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusActive, -1, false, false);
    }
    public void UtilsCH_UpgradeTech(int PlayerID, TechLevelSet Data, float nDelay, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusActive, -1, false, bChampionUpgradeOnly);
    }
    public void UtilsCH_UpgradeTech(int PlayerID, TechLevelSet Data, int nReqAge, float nDelay)
    {
        Core_SetTechStatus(PlayerID, Data, nReqAge, nDelay, m_TechStatusActive, -1, false, false);
    }
    public void UtilsCH_UpgradeTech(int PlayerID, TechLevelSet Data, int nReqAge, float nDelay, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, nReqAge, nDelay, m_TechStatusActive, -1, false, bChampionUpgradeOnly);
    }
    public void UtilsCH_UpgradeTechAsAltCiv(int PlayerID, TechLevelSet Data, float nDelay, int CivArrayIndex, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, -1, nDelay, m_TechStatusActive, CivArrayIndex, false, bChampionUpgradeOnly);
    }
    public void UtilsCH_UpgradeTechAsAltCiv(int PlayerID, TechLevelSet Data, int nReqAge, float nDelay, int CivArrayIndex, bool bChampionUpgradeOnly)
    {
        Core_SetTechStatus(PlayerID, Data, nReqAge, nDelay, m_TechStatusActive, CivArrayIndex, false, bChampionUpgradeOnly);
    }
    // ########################################################################
    //
    public void UtilsCH_ReplaceUnitToMatchPlayerCiv(string strCompareType, int PlayerID)
    {
        // Registers an object replacement so a type from another civ is swapped for the player's
        // own civ's version of it.
        string civName = RandomMap.GetPlayerCiv(PlayerID);

        // KEEP ONLY THE FIRST 3 CHARS (THE CIV PREFIX)
        string strBaseType = strCompareType.Remove(3);
        // Expects strCompareType to start with a three-character civ prefix, because Remove(3)
        // keeps only the first three characters. Example: "AbcInf_Spear" gives the base "Abc". If
        // the player's prefix is "Xyz", the replacement registered is "XyzInf_Spear".
        string civPrefix = Core_GetCivPrefix(civName);
        // When the existing prefix already matches the player's prefix, ignoring case, nothing is
        // registered or logged.
        if (String.Compare(strBaseType, civPrefix, true) != 0)
        {
            // String.Replace swaps every occurrence of those three characters, not only the
            // leading one, so a name that repeats them later is changed in that place too.
            string strReplaceType = strCompareType.Replace(strBaseType, civPrefix);
            AddObjectReplacement(strCompareType, strReplaceType);
            Info("UtilsCH REPLACING: [" + strCompareType + "] WITH [" + strReplaceType + "] FOR PLAYER [" + PlayerID + "]");
        }
    }
    // ########################################################################
    //
    public void UtilsCH_ForceWallsToMatchPlayerCiv(int PlayerID)
    {
        // Maps wall types from every culture onto the player's civ's wall set, using five
        // replacements per source set.
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        string civPrefix = Core_GetCivPrefix(civName);
        // For a civ other than Greek, the generic unprefixed wall types are mapped first. Note
        // that the generic gate is "CWallGate", while the prefixed gates are named prefix plus
        // "WallGate".
        if (String.Compare(civName, "Greek", true) != 0)
        {
            AddObjectReplacement("CWallGate", civPrefix + "WallGate");
            AddObjectReplacement("WallConnector", civPrefix + "WallConnector");
            AddObjectReplacement("WallStraight1", civPrefix + "WallStraight1");
            AddObjectReplacement("WallStraight2", civPrefix + "WallStraight2");
            AddObjectReplacement("WallStraight5", civPrefix + "WallStraight5");
            // The compare skips the player's own prefix, so no type is mapped onto itself. Every
            // other prefix in m_CivPrefixArray gets its five wall types redirected.
            foreach (string culture in m_CivPrefixArray)
            {
                if (String.Compare(culture, civPrefix, true) != 0)
                {
                    AddObjectReplacement(culture + "WallGate", civPrefix + "WallGate");
                    AddObjectReplacement(culture + "WallConnector", civPrefix + "WallConnector");
                    AddObjectReplacement(culture + "WallStraight1", civPrefix + "WallStraight1");
                    AddObjectReplacement(culture + "WallStraight2", civPrefix + "WallStraight2");
                    AddObjectReplacement(culture + "WallStraight5", civPrefix + "WallStraight5");
                }
            }
        }
        else
        {
            // For the Greek civ the targets are the unprefixed types, the same names
            // UtilsCH_GetListOfWalls and UtilsCH_ForbidAllUnits use for this civ. The generic
            // names need no mapping because they already are the targets.
            foreach (string culture in m_CivPrefixArray)
            {
                if (String.Compare(culture, civPrefix, true) != 0)
                {
                    AddObjectReplacement(culture + "WallGate", "CWallGate");
                    AddObjectReplacement(culture + "WallConnector", "WallConnector");
                    AddObjectReplacement(culture + "WallStraight1", "WallStraight1");
                    AddObjectReplacement(culture + "WallStraight2", "WallStraight2");
                    AddObjectReplacement(culture + "WallStraight5", "WallStraight5");
                }
            }
        }
    }
    // ########################################################################
    //
    public string UtilsCH_GetPlayerCivUnitBySuffix(int PlayerID, string strSuffix)
    {
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        string civPrefix = Core_GetCivPrefix(civName);
        // Plain concatenation with no lookup: prefix "Pf_" and suffix "Cav_Scout" give
        // "Pf_Cav_Scout".
        return civPrefix + strSuffix;
    }
    // ########################################################################
    //
    public int UtilsCH_ForbidUnitTypeBySuffix(int PlayerID, string strSuffix)
    {
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        string civPrefix = Core_GetCivPrefix(civName);
        // The prefix comes from the player's own civ, so this always forbids the player's own
        // version of the unit, unlike the enable overload that accepts an alternate civ index.
        string strUnitBaseType = civPrefix + strSuffix;

        // The name includes the unit type, the player and the running counter, so repeated calls
        // for the same unit and player still get distinct trigger names. The counter is advanced
        // only after the effect has been added.
        int newTrigger = CreateTrigger("UtilsCH_FORBID_" + strUnitBaseType + "_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        // The effect is added straight after creation with no SwitchToTrigger, so it goes into the
        // trigger just created. The returned ID lets a caller switch back later and add
        // conditions, as UtilsCH_DisableRamsEnableLater does.
        TriggerEffect_ForbidAndDisableUnit(PlayerID, strUnitBaseType);
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public int UtilsCH_EnableUnitTypeBySuffix(int PlayerID, string strSuffix)
    {
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        // The index may be -1 at this point. The overload below handles that case with its own
        // fallback.
        return UtilsCH_EnableUnitTypeBySuffix(PlayerID, strSuffix, civArrayIndex);
    }
    // ########################################################################
    //
    public int UtilsCH_EnableUnitTypeBySuffix(int PlayerID, string strSuffix, int CivArrayIndex)
    {
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        // Any negative index means "use the player's own civ". If that civ is also missing from
        // m_CivNameArray, the index falls back to 0. Passing a non-negative index lets a caller
        // enable another civ's version of the unit for this player.
        if (CivArrayIndex < 0)
        {
            Info("UtilsCH_EnableUnitTypeBySuffix: Invalid CivArrayIndex... Forcing to match player civ");
            CivArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
            if (CivArrayIndex < 0)
            {
                Info("UtilsCH_EnableUnitTypeBySuffix: Invalid CivArrayIndex... Forcing to Value 0");
                CivArrayIndex = 0;
            }
        }
        // The prefix comes from m_CivPrefixArray at the chosen index rather than from the player's
        // civ, which is what makes enabling an alternate civ's unit possible.
        string strWallType = m_CivPrefixArray[CivArrayIndex] + strSuffix;

        int newTrigger = CreateTrigger("UtilsCH_ENABLE_" + strWallType + "_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);    
        TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWallType);
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public void UtilsCH_DisableRamsEnableLater(int playerID, float time)
    {
        // Times below 5 seconds are rejected because the forbid step fires on a fixed 5-second
        // timer, so the re-enable timer must not come first. A time of exactly 5 is accepted.
        if (time < 5f)
        {
            Info("UtilsCH_DisableUnitEnableLater: Please provide a time greater than 5 seconds");
            return;
        }

        // GET THE UNIQUE PORTION OF THE SIEGE RAM'S NAME
        string strRam = Core_GetCivUnitBySubType(playerID, FactorySubType.SIE01, 3, 3);
        // Removes the first three characters, the civ prefix, because the BySuffix helpers add the
        // player's prefix back on.
        strRam = strRam.Substring(3);

        // FORBID THE SIEGE RAM AFTER A SMALL DELAY
        SwitchToTrigger(UtilsCH_ForbidUnitTypeBySuffix(playerID, strRam));
        // SwitchToTrigger makes the new forbid trigger current, so this timer condition delays the
        // forbid by 5 seconds.
        TriggerCondition_Timer(5.0f);

        // ADD THE SIEGE RAM BACK INTO THE PICKER
        SwitchToTrigger(UtilsCH_EnableUnitTypeBySuffix(playerID, strRam));
        // The second trigger waits the full time, measured by its own timer, before unforbidding
        // the ram. It then runs the AI function skirmishForceUnitPickerUpdate for the player.
        TriggerCondition_Timer(time);
        TriggerEffect_AIFunc(playerID, "skirmishForceUnitPickerUpdate", -1);
    }
    // ########################################################################
    //
    public int UtilsCH_SetWallsEnabled(int PlayerID, int CivArrayIndex, bool bAllowed)
    {
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        // Same fallback chain as UtilsCH_EnableUnitTypeBySuffix: a negative index means the
        // player's civ, and an unknown civ means index 0.
        if (CivArrayIndex < 0)
        {
            Info("UtilsCH_SetWallsEnabled: Invalid CivArrayIndex... Forcing to match player civ");
            CivArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
            if (CivArrayIndex < 0)
            {
                Info("UtilsCH_SetWallsEnabled: Invalid CivArrayIndex... Forcing to Value 0");
                CivArrayIndex = 0;
            }
        }
        // These placeholders are always overwritten by one of the two branches below.
        string strWallGate = "INVALID";
        string strWallConn = "INVALID";
        string strWall1WOW = "INVALID";
        string strWall2WOW = "INVALID";
        string strWallEnd0 = "INVALID";

        // The unprefixed wall set is chosen by index, not by civ name. As a result, a player whose
        // civ was not found, and so fell back to index 0, also gets the unprefixed walls.
        if (CivArrayIndex == 0)
        {
            //GRE DON'T HAVE A PREFIX
            strWallGate = "CWallGate";
            strWallConn = "WallConnector";
            strWall1WOW = "WallStraight1";
            strWall2WOW = "WallStraight2";
            strWallEnd0 = "WallStraight5";
        }
        else
        {
            string wallPrefix = m_CivPrefixArray[CivArrayIndex];
            strWallGate = wallPrefix + "WallGate";
            strWallConn = wallPrefix + "WallConnector";
            strWall1WOW = wallPrefix + "WallStraight1";
            strWall2WOW = wallPrefix + "WallStraight2";
            strWallEnd0 = wallPrefix + "WallStraight5";
        }

        // One trigger holds all five effects, so the gate, the connector and the three straight
        // pieces are always switched together. bAllowed chooses between unforbid-and-enable and
        // forbid-and-disable.
        int newTrigger = CreateTrigger("UtilsCH_ENABLE_WALLS_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        if (bAllowed)
        {            
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWallGate);
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWallConn);
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWall1WOW);
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWall2WOW);
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strWallEnd0);
        }
        else
        {
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strWallGate);
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strWallConn);
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strWall1WOW);
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strWall2WOW);
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strWallEnd0);
        }
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public int UtilsCH_ForbidAllUnits(int PlayerID)
    {
        // The prefix comes from Core_GetCivPrefix for the player's civ, while the table rows come
        // from the resolved index.
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        string civPrefix = Core_GetCivPrefix(civName);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH UtilsCH_ForbidAllUnits: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        // Both table rows must exist. If either is missing, -1 is returned before any trigger is
        // created and the counter is not advanced, so callers must check for -1 before calling
        // SwitchToTrigger.
        if (m_CUSTOM_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH UtilsCH_ForbidAllUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return -1;
        }
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH UtilsCH_ForbidAllUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return -1;
        }
        int newTrigger = CreateTrigger("UtilsCH_FORBIDUNITS_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        // Everything goes into one trigger, in this order: shared units from m_COMMON_UNITS, then
        // the civ's m_CUSTOM_UNITS, then every military unit regardless of subtype, then walls.
        // Only the dictionary keys are used; the int values are ignored here.
        foreach (KeyValuePair<string, int> commonUnit in m_COMMON_UNITS)
        {
            string strUnitType = civPrefix + commonUnit.Key;
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strUnitType);
        }
        foreach (KeyValuePair<string, int> customUnit in m_CUSTOM_UNITS[civArrayIndex])
        {
            string strUnitType = civPrefix + customUnit.Key;
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strUnitType);
        }
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            string strUnitType = civPrefix + UTechData.UnitType;
            TriggerEffect_ForbidAndDisableUnit(PlayerID, strUnitType);
        }
        //FORBID ANY WALLS
        if (String.Compare(civName, "Greek", true) != 0)
        {
            // Walls follow the same Greek rule as UtilsCH_GetListOfWalls: a prefix for every other
            // civ, bare names for the Greek civ.
            foreach (string wallName in m_WALL_UNITS)
            {
                string strUnitType = civPrefix + wallName;
                TriggerEffect_ForbidAndDisableUnit(PlayerID, strUnitType);
            }
        }
        else
        {
            // GRE WALLS DON'T HAVE THE PREFIX
            foreach (string wallName in m_WALL_UNITS)
            {
                TriggerEffect_ForbidAndDisableUnit(PlayerID, wallName);
            }
        }
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public int UtilsCH_DisableAllTech(int PlayerID)
    {
        // A single trigger receives one effect per tech ID from 0 to 1543, each set to
        // m_TechStatusInactive. Unlike UtilsCH_DisableAllCivTech, it needs no table lookup and
        // never returns -1.
        int newTrigger = CreateTrigger("UtilsCH_FORBIDTECH_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        for (int nTechID = 0; nTechID < 1544; nTechID++)
        {
            TriggerEffect_SetTechStatus(PlayerID, nTechID, m_TechStatusInactive);
        }
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public int UtilsCH_DisableAllCivTech(int PlayerID)
    {
        // Only turns off the champion techs of the civ's military units and the techs listed in
        // m_MISC_TECH, not the whole tech range.
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_DisableAllCivTech: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        // If either table row is missing, -1 is returned before a trigger is created, just as in
        // UtilsCH_ForbidAllUnits.
        if (m_MILITARY_UNITS[civArrayIndex] == null)
        {
            Info("UtilsCH_DisableAllCivTech: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return -1;
        }
        if (m_MISC_TECH[civArrayIndex] == null)
        {
            Info("UtilsCH_DisableAllCivTech: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + civArrayIndex + "]");
            return -1;
        }
        int newTrigger = CreateTrigger("UtilsCH_FORBIDCIVTECH_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        foreach (UnitTechInfo UTechData in m_MILITARY_UNITS[civArrayIndex])
        {
            // An entry whose ChampionTech is negative has no tech to turn off and is skipped.
            if (UTechData.ChampionTech > -1)
            {
                TriggerEffect_SetTechStatus(PlayerID, UTechData.ChampionTech, m_TechStatusInactive);
            }
        }
        foreach (MiscTechInfo miscData in m_MISC_TECH[civArrayIndex])
        {
            if (miscData.TechID > -1)
            {
                // Only non-negative TechID values get an effect; negative values are skipped.
                TriggerEffect_SetTechStatus(PlayerID, miscData.TechID, m_TechStatusInactive);
            }
        }
        m_CurrentCHTriggerIndex++;
        return newTrigger;
    }
    // ########################################################################
    //
    public void UtilsCH_AddAdvisors(int PlayerID, List<string> AdvisorList, int nDifficulty)
    {
        // A value of -1 means the trigger for that age has not been created yet. Each one is
        // created on the first advisor for that age, so an age with no advisors gets no trigger at
        // all.
        int nAge1Trigger = -1;
        int nAge2Trigger = -1;
        int nAge3Trigger = -1;
        int nAge4Trigger = -1;
        // Difficulty is clamped to the range 1 to 4 because it indexes advData directly, where
        // slot 0 holds the age. For example, 0 becomes 1 and 7 becomes 4.
        if (nDifficulty < 1)
        {
            Info("UtilsCH_AddAdvisors: Invalid nDifficulty... Forcing to Value 1");
            nDifficulty = 1;
        }
        else if (nDifficulty > 4)
        {
            Info("UtilsCH_AddAdvisors: Invalid nDifficulty... Forcing to Value 4");
            nDifficulty = 4;
        }
        string civName = RandomMap.GetPlayerCiv(PlayerID);
        int civArrayIndex = Array.LastIndexOf(m_CivNameArray, civName);
        if (civArrayIndex < 0)
        {
            Info("UtilsCH_AddAdvisors: Invalid CivArrayIndex... Forcing to Value 0");
            civArrayIndex = 0;
        }
        // Keys not found in dAdvisorList are skipped without a log message.
        foreach (String advKey in AdvisorList)
        {
            if (dAdvisorList.ContainsKey(advKey))
            {
                List<int> advData = dAdvisorList[advKey];
                // Example: the entry {2, 101, 102, 103, 104} with difficulty 3 gives tech 103,
                // which is placed in the age-2 trigger. Each entry therefore needs at least
                // nDifficulty + 1 values.
                int nTechID = advData[nDifficulty];

                switch (advData[0])
                {
                    case 1:
                        // The age-1 trigger carries no condition.
                        if (nAge1Trigger < 0)
                        {
                            nAge1Trigger = CreateTrigger("UtilsCH_ADVISORS_AGE1_P" + PlayerID + "_D" + nDifficulty, true, true);
                        }
                        SwitchToTrigger(nAge1Trigger);
                        break;
                    case 2:
                        if (nAge2Trigger < 0)
                        {
                            nAge2Trigger = CreateTrigger("UtilsCH_ADVISORS_AGE2_P" + PlayerID + "_D" + nDifficulty, true, true);
                            // Ages 2 to 4 wait for m_TechData_Age[civ, age - 2] to become active.
                            // The condition is added only once, right after creation, so it goes
                            // onto the new trigger before any effect is added.
                            int nTechAdvisorID = m_TechData_Age[civArrayIndex, 0];
                            TriggerCondition_TechStatusEquals(PlayerID, nTechAdvisorID, m_TechStatusActive);
                        }
                        SwitchToTrigger(nAge2Trigger);
                        break;
                    case 3:
                        if (nAge3Trigger < 0)
                        {
                            nAge3Trigger = CreateTrigger("UtilsCH_ADVISORS_AGE3_P" + PlayerID + "_D" + nDifficulty, true, true);
                            int nTechAdvisorID = m_TechData_Age[civArrayIndex, 1];
                            TriggerCondition_TechStatusEquals(PlayerID, nTechAdvisorID, m_TechStatusActive);
                        }
                        SwitchToTrigger(nAge3Trigger);
                        break;
                    case 4:
                        if (nAge4Trigger < 0)
                        {
                            nAge4Trigger = CreateTrigger("UtilsCH_ADVISORS_AGE4_P" + PlayerID + "_D" + nDifficulty, true, true);
                            int nTechAdvisorID = m_TechData_Age[civArrayIndex, 2];
                            TriggerCondition_TechStatusEquals(PlayerID, nTechAdvisorID, m_TechStatusActive);
                        }
                        SwitchToTrigger(nAge4Trigger);
                        break;
                    // An age outside 1 to 4 switches to nothing, so that entry's effect is added
                    // to whichever trigger was last made current.
                    default:
                        break;
                }
                // Runs for every matched key after the switch, so the tech is set active when the
                // trigger for its age fires.
                TriggerEffect_SetTechStatus(PlayerID, nTechID, m_TechStatusActive);
            }
        }
    }
}
