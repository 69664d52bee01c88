using System;
using System.Collections.Generic;

#region RMScript
public partial class RMScript : RandomMap
{
    #region Core Helpers

    /// <summary>
    /// Returns a prefixed unit name picked at random, or "INVALID" when the civ has no unit or
    /// factory table or nothing matches.
    /// </summary>
    private string Core_GetCivUnitBySubType(int PlayerID, FactorySubType SubType, int nMinAge, int nMaxAge)
    {
        // Ages run 1..4. Only the lower bound is clamped, so nMaxAge above 4 still passes through
        // and later widens to 1..4.
        if (nMinAge < 1)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: Invalid nMinAge... Forcing to Value 1");
            nMinAge = 1;
        }
        if (nMinAge > nMaxAge)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: Invalid nMinAge... Forcing to Value nMaxAge");
            nMinAge = nMaxAge;
        }

        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        // An unknown civ name gives -1 and falls back to index 0, so that civ's tables are used
        // instead.
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }

        string strUnit = "INVALID";
        if (m_MILITARY_UNITS[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return strUnit;
        }
        if (m_MILITARY_FACTORIES[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: m_MILITARY_FACTORIES has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return strUnit;
        }

        List<string> candidates = new List<string>();
        // SubType picks a factory, and that factory's UnitProductionType is what filters the
        // units. The unit list is matched on the factory's production type, not on SubType
        // directly.
        FactorySubType productionType = m_MILITARY_FACTORIES[nCivArrayIndex][(int)SubType].UnitProductionType;
        foreach (UnitTechInfo unitInfo in m_MILITARY_UNITS[nCivArrayIndex])
        {
            if (unitInfo.SubType == productionType && unitInfo.MinAge >= nMinAge && unitInfo.MinAge <= nMaxAge)
            {
                candidates.Add(m_CivPrefixArray[nCivArrayIndex] + unitInfo.UnitType);
            }
        }

        int nCount = candidates.Count;
        if (nCount > 0)
        {
            strUnit = candidates[RandomMap.RandInt(0, nCount - 1)];
        }
        else if (nMinAge == nMaxAge && nMinAge > 1)
        {
            //Nothing in this age, try the age before
            strUnit = Core_GetCivUnitBySubType(PlayerID, SubType, nMinAge - 1, nMinAge - 1);
        }
        else if (nMinAge != 1 || nMaxAge != 4)
        {
            //Widen the search to all ages
            strUnit = Core_GetCivUnitBySubType(PlayerID, SubType, 1, 4);
        }

        RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: CIV[" + strCiv + "]SubType[" + productionType + "] UnitType[" + strUnit + "]");
        return strUnit;
    }

    private string Core_GetCivBuilding(int PlayerID, FactorySubType SubType)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH Core_GetCivBuilding: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }
        return Core_GetCivBuilding(nCivArrayIndex, SubType, true);
    }

    /// <summary>
    /// This overload takes a civ index, not a player ID. The bool parameter keeps its signature
    /// apart from the PlayerID overload, which also starts with an int.
    /// </summary>
    private string Core_GetCivBuilding(int CivArrayIndex, FactorySubType SubType, bool bIsOverload)
    {
        if (CivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH Core_GetCivBuilding: Invalid CivArrayIndex... Forcing to Value 0");
            CivArrayIndex = 0;
        }
        if (m_MILITARY_FACTORIES[CivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: m_MILITARY_FACTORIES has no valid entry for CivArrayIndex[" + CivArrayIndex + "]");
            return "INVALID";
        }
        return m_CivPrefixArray[CivArrayIndex] + m_MILITARY_FACTORIES[CivArrayIndex][(int)SubType].FactoryType;
    }

    /// <summary>
    /// Builds a trigger that sets the player's age, misc and champion techs to TechStatus, up to
    /// the levels in Data. The trigger can be delayed and can be gated on reaching nReqAge.
    /// </summary>
    private void Core_SetTechStatus(int PlayerID, TechLevelSet Data, int nReqAge, float nDelay, int TechStatus, int DesiredCivArrayIndex, bool bAutoGrantedOnly, bool bChampionUpgradesOnly)
    {
        bool bIsForeignCiv = false;
        string strCompareCiv = RandomMap.GetPlayerCiv(PlayerID);
        // A negative DesiredCivArrayIndex means use the player's own civ. A non-negative one
        // grants that civ's techs, and it is flagged foreign when it differs from the player's
        // civ.
        int nCivArrayIndex = DesiredCivArrayIndex;
        if (nCivArrayIndex < 0)
        {
            nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCompareCiv);
            if (nCivArrayIndex < 0)
            {
                RandomMap.Info("UtilsCH Core_SetTechStatus: Invalid CivArrayIndex... Forcing to Value 0");
                nCivArrayIndex = 0;
            }
        }
        else if (Array.LastIndexOf(m_CivNameArray, strCompareCiv) != nCivArrayIndex)
        {
            bIsForeignCiv = true;
        }

        if (m_MILITARY_UNITS[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_SetTechStatus: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return;
        }
        if (m_MISC_TECH[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_SetTechStatus: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return;
        }

        int nTechTrigger = RandomMap.CreateTrigger("UtilsCH_SETTECH_P" + PlayerID + "_STATUS_" + TechStatus + "_" + m_CurrentCHTriggerIndex);
        // The effects added below attach to this trigger. It runs after nDelay seconds, or at once
        // when nDelay is zero or negative.
        if (nDelay > 0f)
        {
            TriggerCondition_Timer(nDelay);
        }
        else
        {
            RandomMap.SetTriggerRunImmediately(true);
        }

        // For a foreign civ, that civ's start tech is set active first, whatever TechStatus is.
        if (bIsForeignCiv)
        {
            TriggerEffect_SetTechStatus(PlayerID, m_TechData_Start[nCivArrayIndex], m_TechStatusActive);
        }

        if (!bChampionUpgradesOnly)
        {
            int nPlayerAge = Data.PlayerAge;
            if (nPlayerAge > 1)
            {
                if (nPlayerAge > 4)
                {
                    RandomMap.Info("UtilsCH UPGRADE TECH: Invalid Data.PlayerAge... Forcing to Value 4");
                    nPlayerAge = 4;
                }
                RandomMap.Info("UtilsCH Core_SetTechStatus: Setting player Age [" + nPlayerAge + "]");
                // Column nAgeIndex holds the tech for age nAgeIndex + 2. For example, PlayerAge 3
                // sets columns 0 and 1, the techs for ages 2 and 3. Age 1 has no age tech.
                for (int nAgeIndex = 0; nAgeIndex <= nPlayerAge - 2; nAgeIndex++)
                {
                    TriggerEffect_SetTechStatus(PlayerID, m_TechData_Age[nCivArrayIndex, nAgeIndex], TechStatus);
                }
            }

            foreach (MiscTechInfo techInfo in m_MISC_TECH[nCivArrayIndex])
            {
                // A TechID of -1 or less marks an entry with no tech to set.
                if (techInfo.TechID <= -1)
                    continue;

                bool bWithinLevel = false;
                // Each tech type is compared against its own category level. A type not listed
                // here leaves bWithinLevel false, so that tech is never set.
                switch (techInfo.TechType)
                {
                    case MiscTechType.TechTOW: bWithinLevel = techInfo.MinAge <= Data.TOW_TechLevel; break;
                    case MiscTechType.TechWAL: bWithinLevel = techInfo.MinAge <= Data.WAL_TechLevel; break;
                    case MiscTechType.TechECO: bWithinLevel = techInfo.MinAge <= Data.ECO_TechLevel; break;
                    case MiscTechType.TechARM: bWithinLevel = techInfo.MinAge <= Data.ARM_TechLevel; break;
                    case MiscTechType.TechHAL: bWithinLevel = techInfo.MinAge <= Data.HAL_TechLevel; break;
                    case MiscTechType.TechINF: bWithinLevel = techInfo.MinAge <= Data.INF_TechLevel; break;
                    case MiscTechType.TechARC: bWithinLevel = techInfo.MinAge <= Data.ARC_TechLevel; break;
                    case MiscTechType.TechCAV: bWithinLevel = techInfo.MinAge <= Data.CAV_TechLevel; break;
                    case MiscTechType.TechNAV: bWithinLevel = techInfo.MinAge <= Data.NAV_TechLevel; break;
                    case MiscTechType.TechSIE: bWithinLevel = techInfo.MinAge <= Data.SIE_TechLevel; break;
                    case MiscTechType.TechSPC: bWithinLevel = techInfo.MinAge <= Data.SPC_TechLevel; break;
                }

                if (bWithinLevel && (!bAutoGrantedOnly || techInfo.IsAutoGranted))
                {
                    TriggerEffect_SetTechStatus(PlayerID, techInfo.TechID, TechStatus);
                }
            }

            // These per-civ techs are always set to the active status, not to TechStatus, whenever
            // the matching tech level is high enough.
            if (nCivArrayIndex == 3 && Data.ECO_TechLevel > 1)
            {
                TriggerEffect_SetTechStatus(PlayerID, 931, m_TechStatusActive);
            }
            if (nCivArrayIndex == 4 && Data.ECO_TechLevel > 1)
            {
                TriggerEffect_SetTechStatus(PlayerID, 1069, m_TechStatusActive);
            }
            if (nCivArrayIndex == 3 && Data.SPC_TechLevel > 2)
            {
                TriggerEffect_SetTechStatus(PlayerID, 930, m_TechStatusActive);
            }
        }

        // This loop runs even when bChampionUpgradesOnly is set, so champion techs are applied in
        // both modes. With bAutoGrantedOnly, none of them are applied.
        foreach (UnitTechInfo unitInfo in m_MILITARY_UNITS[nCivArrayIndex])
        {
            if (unitInfo.ChampionTech <= -1)
                continue;

            bool bWithinLevel = false;
            // Each unit subtype is gated by a category level. OFC01 follows the infantry level,
            // and FORT and PALI follow the siege level. Any other subtype stays outside the level
            // and is skipped.
            switch (unitInfo.SubType)
            {
                case FactorySubType.INF01:
                case FactorySubType.INF02:
                case FactorySubType.OFC01:
                    bWithinLevel = unitInfo.MinAge <= Data.INF_TechLevel;
                    break;
                case FactorySubType.ARC01:
                case FactorySubType.ARC02:
                    bWithinLevel = unitInfo.MinAge <= Data.ARC_TechLevel;
                    break;
                case FactorySubType.CAV01:
                case FactorySubType.CAV02:
                    bWithinLevel = unitInfo.MinAge <= Data.CAV_TechLevel;
                    break;
                case FactorySubType.NAV01:
                    bWithinLevel = unitInfo.MinAge <= Data.NAV_TechLevel;
                    break;
                case FactorySubType.SIE01:
                case FactorySubType.FORT:
                case FactorySubType.PALI:
                    bWithinLevel = unitInfo.MinAge <= Data.SIE_TechLevel;
                    break;
                case FactorySubType.SPC01:
                case FactorySubType.SPC02:
                case FactorySubType.SPC03:
                    bWithinLevel = unitInfo.MinAge <= Data.SPC_TechLevel;
                    break;
            }

            if (bWithinLevel && !bAutoGrantedOnly)
            {
                TriggerEffect_SetTechStatus(PlayerID, unitInfo.ChampionTech, TechStatus);
            }
        }

        if (nReqAge > 1)
        {
            if (nReqAge > 4)
            {
                RandomMap.Info("UtilsCH UPGRADE TECH: Invalid nReqAge... Forcing to Value 4");
                nReqAge = 4;
            }
            //Wait for the required age before firing the tech trigger
            RandomMap.SetTriggerActive(false);
            RandomMap.CreateTrigger("UtilsCH_SETTECH_AGEREQ_P" + PlayerID + "_STATUS_" + TechStatus + "_" + m_CurrentCHTriggerIndex);
            // nReqAge has been clamped to 2..4, so the column is 0..2.
            int nAgeTech = m_TechData_Age[nCivArrayIndex, nReqAge - 2];
            TriggerCondition_TechStatusEquals(PlayerID, nAgeTech, m_TechStatusActive);
            TriggerEffect_FireEvent(nTechTrigger);
        }

        RandomMap.Info("UtilsCH Core_SetTechStatus: PlayerID [" + PlayerID + "] CivArrayIndex [" + nCivArrayIndex + "] strCompareCiv [" + strCompareCiv + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: TOW_TechLevel [" + Data.TOW_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: WAL_TechLevel [" + Data.WAL_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: ECO_TechLevel [" + Data.ECO_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: ARM_TechLevel [" + Data.ARM_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: HAL_TechLevel [" + Data.HAL_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: INF_TechLevel [" + Data.INF_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: ARC_TechLevel [" + Data.ARC_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: CAV_TechLevel [" + Data.CAV_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: NAV_TechLevel [" + Data.NAV_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: SIE_TechLevel [" + Data.SIE_TechLevel + "] Status[" + TechStatus + "]");
        RandomMap.Info("UtilsCH Core_SetTechStatus: SPC_TechLevel [" + Data.SPC_TechLevel + "] Status[" + TechStatus + "]");

        // The counter is part of every trigger name built here, so repeated calls for the same
        // player and status get distinct names. The age-requirement trigger shares the index with
        // the tech trigger it fires.
        m_CurrentCHTriggerIndex++;
    }

    /// <summary>
    /// A negative CivArrayIndex means the player's own civ. The factory and the units are unlocked
    /// in one trigger.
    /// </summary>
    private void Core_EnableFactoryAndUnits(int PlayerID, int CivArrayIndex, int AgeCap, FactorySubType SubType)
    {
        if (CivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: Invalid CivArrayIndex... Forcing to match player civ");
            string strCiv = RandomMap.GetPlayerCiv(PlayerID);
            CivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
            if (CivArrayIndex < 0)
            {
                RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: Invalid CivArrayIndex... Forcing to Value 0");
                CivArrayIndex = 0;
            }
        }
        // Only the upper bound is clamped, and the cap becomes 4.
        if (AgeCap > 4)
        {
            RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: Invalid AgeCap... Forcing to Value 0");
            AgeCap = 4;
        }
        if (m_MILITARY_UNITS[CivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + CivArrayIndex + "]");
            return;
        }
        if (m_MILITARY_FACTORIES[CivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_EnableFactoryAndUnits: m_MILITARY_FACTORIES has no valid entry for CivArrayIndex[" + CivArrayIndex + "]");
            return;
        }

        string strFactory = Core_GetCivBuilding(CivArrayIndex, SubType, true);
        CreateTrigger("UtilsCH_ENABLE_FACTORY_AND UNITS_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
        TriggerEffect_UnforbidAndEnableUnit(PlayerID, strFactory);

        FactorySubType productionType = m_MILITARY_FACTORIES[CivArrayIndex][(int)SubType].UnitProductionType;
        // Unlike the random pickers, there is no lower age bound here. Every unit of the factory's
        // production type up to AgeCap is enabled. An AgeCap below 1 enables the factory alone.
        foreach (UnitTechInfo unitInfo in m_MILITARY_UNITS[CivArrayIndex])
        {
            if (unitInfo.SubType == productionType && unitInfo.MinAge <= AgeCap)
            {
                TriggerEffect_UnforbidAndEnableUnit(PlayerID, m_CivPrefixArray[CivArrayIndex] + unitInfo.UnitType);
            }
        }

        m_CurrentCHTriggerIndex++;
    }

    #endregion

    #region Public Helpers

    public bool UtilsCH_IsCivMatching(int PlayerID, int CivID)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        // CivID is an index into m_CivNameArray. An unknown civ yields -1, which only matches a
        // CivID of -1.
        return Array.LastIndexOf(m_CivNameArray, strCiv) == CivID;
    }

    public int UtilsCH_GetAgeTechID(int PlayerID, int nAge)
    {
        int nTechID = -1;
        // Ages 1 and below have no age tech, so -1 is returned. Age 2 maps to column 0.
        if (nAge > 1)
        {
            string strCiv = RandomMap.GetPlayerCiv(PlayerID);
            int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
            if (nCivArrayIndex < 0)
            {
                RandomMap.Info("UtilsCH_GetAgeTechID: Invalid CivArrayIndex... Forcing to Value 0");
                nCivArrayIndex = 0;
            }
            nTechID = m_TechData_Age[nCivArrayIndex, nAge - 2];
        }
        return nTechID;
    }

    public int UtilsCH_GetChampionAgeTechID(int PlayerID, int nAge)
    {
        int nTechID = -1;
        // Follows the same age-to-column rule as UtilsCH_GetAgeTechID: age 2 is column 0, and -1
        // is returned below age 2.
        if (nAge > 1)
        {
            string strCiv = RandomMap.GetPlayerCiv(PlayerID);
            int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
            if (nCivArrayIndex < 0)
            {
                RandomMap.Info("UtilsCH_GetChampionAgeTechID: Invalid CivArrayIndex... Forcing to Value 0");
                nCivArrayIndex = 0;
            }
            nTechID = m_TechData_ChampionAge[nCivArrayIndex, nAge - 2];
        }
        return nTechID;
    }

    public string UtilsCH_GetCivUnitRandomlyByClass(int PlayerID, UnitClassType nClass)
    {
        // Picks from the given class, then from any class with role Any.
        return UtilsCH_GetCivUnitByClassAndRole(PlayerID, nClass, UnitRoleType.Any, true);
    }

    /// <summary>
    /// Returns "INVALID" when the civ has no unit table or no pass finds a unit.
    /// </summary>
    public string UtilsCH_GetCivUnitByClassAndRole(int PlayerID, UnitClassType nClass, UnitRoleType nRole, bool nDefaultToSameClass)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }

        string strUnit = "INVALID";
        if (m_MILITARY_UNITS[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH Core_GetCivUnitBySubType: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return strUnit;
        }

        // UnitRoleType.Any is compared by equality like any other role, so this first pass only
        // finds units whose role is literally Any. The class fallback below is what picks up units
        // of the same class with other roles.
        Predicate<UnitTechInfo> matchClassAndRole = unitInfo => unitInfo.UnitClass == nClass && unitInfo.UnitRole == nRole;
        Predicate<UnitTechInfo> matchClass = unitInfo => unitInfo.UnitClass == nClass && unitInfo.UnitRole != UnitRoleType.AdvisorUnit;
        Predicate<UnitTechInfo> matchRole = unitInfo => unitInfo.UnitRole == nRole && unitInfo.UnitClass != UnitClassType.Ship;

        List<UnitTechInfo> matches = m_MILITARY_UNITS[nCivArrayIndex].FindAll(matchClassAndRole);
        if (matches.Count > 0)
        {
            strUnit = m_CivPrefixArray[nCivArrayIndex] + matches[RandomMap.RandInt(0, matches.Count - 1)].UnitType;
        }
        else
        {
            //Fall back to the same class or the same role, in the requested order
            Predicate<UnitTechInfo> fallback = nDefaultToSameClass ? matchClass : matchRole;
            matches = m_MILITARY_UNITS[nCivArrayIndex].FindAll(fallback);
            if (matches.Count > 0)
            {
                strUnit = m_CivPrefixArray[nCivArrayIndex] + matches[RandomMap.RandInt(0, matches.Count - 1)].UnitType;
            }
            else
            {
                fallback = nDefaultToSameClass ? matchRole : matchClass;
                matches = m_MILITARY_UNITS[nCivArrayIndex].FindAll(fallback);
                if (matches.Count > 0)
                {
                    strUnit = m_CivPrefixArray[nCivArrayIndex] + matches[RandomMap.RandInt(0, matches.Count - 1)].UnitType;
                }
            }
        }
        return strUnit;
    }

    public string UtilsCH_GetCivFactory_INF01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.INF01); }
    public string UtilsCH_GetCivFactory_INF02(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.INF02); }
    public string UtilsCH_GetCivFactory_ARC01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.ARC01); }
    public string UtilsCH_GetCivFactory_ARC02(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.ARC02); }
    public string UtilsCH_GetCivFactory_CAV01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.CAV01); }
    public string UtilsCH_GetCivFactory_CAV02(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.CAV02); }
    public string UtilsCH_GetCivFactory_NAV01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.NAV01); }
    public string UtilsCH_GetCivFactory_SIE01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.SIE01); }
    public string UtilsCH_GetCivFactory_SPC01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.SPC01); }
    public string UtilsCH_GetCivFactory_SPC02(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.SPC02); }
    public string UtilsCH_GetCivFactory_SPC03(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.SPC03); }
    public string UtilsCH_GetCivFactory_OFC01(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.OFC01); }
    public string UtilsCH_GetCivFactory_FORT(int PlayerID) { return Core_GetCivBuilding(PlayerID, FactorySubType.FORT); }

    public string UtilsCH_GetCivUnitBuiltBy_INF01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.INF01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_INF02(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.INF02, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_ARC01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.ARC01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_ARC02(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.ARC02, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_CAV01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.CAV01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_CAV02(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.CAV02, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_NAV01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.NAV01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_SIE01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.SIE01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_SPC01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.SPC01, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_SPC02(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.SPC02, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_SPC03(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.SPC03, nMinAge, nMaxAge); }
    public string UtilsCH_GetCivUnitBuiltBy_OFC01(int PlayerID, int nMinAge, int nMaxAge) { return Core_GetCivUnitBySubType(PlayerID, FactorySubType.OFC01, nMinAge, nMaxAge); }

    public string UtilsCH_GetCivUnitBuiltBy_FORT_MAIN(int PlayerID, int nMinAge, int nMaxAge)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH_GetCivUnitBuiltBy_FORT_MAIN: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }

        // This default is returned when the civ has no unit table or no advisor matches in any
        // age.
        string strUnit = "NPC_MercenaryDefender";
        if (m_MILITARY_UNITS[nCivArrayIndex] == null)
        {
            RandomMap.Info("UtilsCH_GetCivUnitBuiltBy_FORT_MAIN: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
            return strUnit;
        }

        List<string> candidates = new List<string>();
        foreach (UnitTechInfo unitInfo in m_MILITARY_UNITS[nCivArrayIndex])
        {
            // Only FORT units flagged as advisors qualify. Ages are not clamped here, and an empty
            // range is widened to 1..4 once.
            if (unitInfo.SubType == FactorySubType.FORT && unitInfo.IsAdvisor && unitInfo.MinAge >= nMinAge && unitInfo.MinAge <= nMaxAge)
            {
                candidates.Add(m_CivPrefixArray[nCivArrayIndex] + unitInfo.UnitType);
            }
        }

        int nCount = candidates.Count;
        if (nCount > 0)
        {
            strUnit = candidates[RandomMap.RandInt(0, nCount - 1)];
        }
        else if (nMinAge != 1 || nMaxAge != 4)
        {
            strUnit = UtilsCH_GetCivUnitBuiltBy_FORT_MAIN(PlayerID, 1, 4);
        }

        if (string.Compare(strUnit, "INVALID", true) == 0)
        {
            strUnit = "NPC_MercenaryDefender";
        }
        return strUnit;
    }

    public string UtilsCH_GetSkirmishGuardUnit(int PlayerID, int personality)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH_GetSkirmishGuardUnit: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }
        // personality is 1-based. Personality 1 reads column 0, and a value of 0 or less indexes
        // out of range.
        return Core_GetCivPrefix(strCiv) + m_SKIRMISH_GUARD_UNITS[nCivArrayIndex, personality - 1];
    }

    public string UtilsCH_GetSkirmishHighResourcesUnit(int PlayerID)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH_GetSkirmishHighResourcesUnit: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }
        return Core_GetCivPrefix(strCiv) + m_SKIRMISH_HIGH_RESOURCES_UNIT[nCivArrayIndex];
    }

    public string UtilsCH_GetConvertingPriestUnit(int PlayerID)
    {
        string strCiv = RandomMap.GetPlayerCiv(PlayerID);
        int nCivArrayIndex = Array.LastIndexOf(m_CivNameArray, strCiv);
        if (nCivArrayIndex < 0)
        {
            RandomMap.Info("UtilsCH_GetSkirmishHighResourcesUnit: Invalid CivArrayIndex... Forcing to Value 0");
            nCivArrayIndex = 0;
        }
        return Core_GetCivPrefix(strCiv) + m_CONVERTING_PRIEST_UNITS[nCivArrayIndex];
    }

    public string UtilsCH_GetWonder(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_Wonder"); }
    public string UtilsCH_GetTownCenter(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_Towncenter"); }
    public string UtilsCH_GetVillager(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Civ_Villager"); }
    public string UtilsCH_GetHouse(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_House"); }
    public string UtilsCH_GetWatchtower(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_Lookouttower"); }
    public string UtilsCH_GetGuardtower(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_GuardTower"); }
    public string UtilsCH_GetCaravan(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Civ_Caravan"); }
    public string UtilsCH_GetUtilityBoat(int PlayerID) { return UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Civ_UtilityBoat"); }
    public string UtilsCH_GetArmory(int playerID) { return UtilsCH_GetPlayerCivUnitBySuffix(playerID, "Bldg_Armory"); }
    public string UtilsCH_GetFortress(int playerID) { return UtilsCH_GetPlayerCivUnitBySuffix(playerID, "Bldg_Fortress"); }

    public string UtilsCH_GetStoreHouse(int PlayerID)
    {
        string strUnit = UtilsCH_GetPlayerCivUnitBySuffix(PlayerID, "Bldg_StoreHouse");
        // Civ index 5 gets an ox cart in place of a storehouse building.
        if (UtilsCH_IsCivMatching(PlayerID, 5))
        {
            strUnit = "Ba_Civ_OxCart";
        }
        return strUnit;
    }

    #endregion
}
#endregion
