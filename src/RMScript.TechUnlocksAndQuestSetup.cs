/*
 * Turns per-civilization unit and tech tables into trigger effects and lookup results for a
 * player. The player's civ name is looked up in m_CivNameArray, and that index selects rows from
 * shared tables such as m_MILITARY_UNITS, m_CUSTOM_UNITS and m_MISC_TECH. Unknown civs usually
 * fall back to index 0. The UtilsCH methods that create triggers name them with
 * m_CurrentCHTriggerIndex and advance it, so names stay distinct across calls. The UtilsGT part
 * builds player-tier tracking, nugget scaling and a quest defeat trigger once, guarded by
 * _gtInitComplete.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
  /// <summary>
  /// Blocks a player from advancing past nAgeCap. The trigger is created before any validation, so
  /// its effects attach to it.
  /// </summary>
  public void UtilsCH_SetAgeCap(int PlayerID, int nAgeCap)
  {
    // Caps above 3 leave nothing to block, so the method returns without creating a trigger or
    // advancing the trigger index.
    if (nAgeCap > 3)
    {
      return;
    }

    CreateTrigger("UtilsCH_AGECAP_" + m_CurrentCHTriggerIndex, true, true);

    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    // LastIndexOf returns -1 when the civ name is missing from m_CivNameArray. That case is mapped
    // to row 0 below.
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_SetAgeCap: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    // Clamps the cap up to 1, so that nAgeCap - 1 below is at least 0 and stays a valid column.
    if (nAgeCap < 1)
    {
      Info("UtilsCH_SetAgeCap: Invalid nAgeCap... Forcing to Value 1");
      nAgeCap = 1;
    }

    // Civ index 1 advances through temple buildings rather than a single age tech, so each higher
    // temple is forbidden. Example: cap 2 forbids Temple3 and Temple2 but leaves Temple1
    // available.
    if (nCivArrayIndex == 1)
    {
      string strCivPrefix = Core_GetCivPrefix(strPlayerCiv);
      string strAgeBldg = "";
      // Caps above 3 already returned, so this condition always holds here and Temple3 is always
      // forbidden for this civ.
      if (nAgeCap < 4)
      {
        strAgeBldg = strCivPrefix + "Bldg_Temple3";
        TriggerEffect_ForbidAndDisableUnit(PlayerID, strAgeBldg);
        Info("UtilsCH_SetAgeCap: Building AgeUp: strAgeBldg:[" + strAgeBldg + "] CivArrayIndex:[" + nCivArrayIndex + "]");
      }

      if (nAgeCap < 3)
      {
        strAgeBldg = strCivPrefix + "Bldg_Temple2";
        TriggerEffect_ForbidAndDisableUnit(PlayerID, strAgeBldg);
        Info("UtilsCH_SetAgeCap: Building AgeUp: strAgeBldg:[" + strAgeBldg + "] CivArrayIndex:[" + nCivArrayIndex + "]");
      }

      if (nAgeCap < 2)
      {
        strAgeBldg = strCivPrefix + "Bldg_Temple1";
        TriggerEffect_ForbidAndDisableUnit(PlayerID, strAgeBldg);
        Info("UtilsCH_SetAgeCap: Building AgeUp: strAgeBldg:[" + strAgeBldg + "] CivArrayIndex:[" + nCivArrayIndex + "]");
      }
    }
    else
    {
      // Column nAgeCap - 1 holds the tech for the next age after the cap. Example: cap 2 sets
      // m_TechData_Age[civ, 1] inactive.
      TriggerEffect_SetTechStatus(PlayerID, m_TechData_Age[nCivArrayIndex, nAgeCap - 1], m_TechStatusInactive);
      Info("UtilsCH_SetAgeCap: Standard Age Up: strCompareCiv:[" + strPlayerCiv + "] CivArrayIndex:[" + nCivArrayIndex + "]");
    }

    // Advanced only at the end, so every trigger created by this method gets the index value it
    // had on entry.
    m_CurrentCHTriggerIndex++;
  }

  /// <summary>
  /// Unlocks the player's own roster from age 1 up to nAgeCap and keeps upgrades. Advisor units are
  /// always skipped. An unknown civ passes -1, which BulkTechUnlock resolves to row 0.
  /// </summary>
  public void UtilsCH_FullTechUnlock(int PlayerID, int nAgeCap, bool bSkipPalintonons)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    UtilsCH_BulkTechUnlock(PlayerID, nCivArrayIndex, 1, nAgeCap, true, bSkipPalintonons, false);
  }

  /// <summary>
  /// Same as FullTechUnlock, except that bSkipUpgrades is true, so only auto-granted techs are
  /// unlocked.
  /// </summary>
  public void UtilsCH_FullUnitUnlock(int PlayerID, int nAgeCap, bool bSkipPalintonons)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    UtilsCH_BulkTechUnlock(PlayerID, nCivArrayIndex, 1, nAgeCap, true, bSkipPalintonons, true);
  }

  /// <summary>
  /// Unlocks the units and techs of civ row DesiredCivArrayIndex for the player, up to nAgeCap.
  /// When that row is not the player's own civ, the player's roster is wiped first and the alt-civ
  /// tech helpers are used.
  /// </summary>
  public void UtilsCH_BulkTechUnlock(int PlayerID, int DesiredCivArrayIndex, int nStartAge, int nAgeCap, bool bSkipAdvisorUnits, bool bSkipPalintonons, bool bSkipUpgrades)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    // Forbidding all units and disabling all tech before unlocking another civ's entries keeps the
    // player's own roster from mixing with the borrowed one.
    if (nCivArrayIndex != DesiredCivArrayIndex)
    {
      UtilsCH_ForbidAllUnits(PlayerID);
      UtilsCH_DisableAllTech(PlayerID);
    }

    int nCivUnlockIndex = DesiredCivArrayIndex;
    // A negative request falls back to the player's own row when that row is above 0, and to row 0
    // otherwise. A player whose row is 0 ends up at row 0 either way.
    if (nCivUnlockIndex < 0)
    {
      if (nCivArrayIndex > 0)
      {
        Info("UtilsCH_BulkTechUnlock: Invalid DesiredCivArrayIndex Passed in... Defaulting to PlayerCivArrayIndex");
        nCivUnlockIndex = nCivArrayIndex;
      }
      else
      {
        Info("UtilsCH_BulkTechUnlock: Invalid CivArrayIndex... Forcing to Value 0");
        nCivUnlockIndex = 0;
      }
    }

    // All three tables must have a row for the civ. The method returns before creating any
    // trigger, so a failed call leaves m_CurrentCHTriggerIndex unchanged.
    if (RMScript.m_CUSTOM_UNITS[nCivUnlockIndex] == null)
    {
      Info("UtilsCH UtilsCH_BulkTechUnlock: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivUnlockIndex + "]");
      return;
    }

    if (RMScript.m_MILITARY_UNITS[nCivUnlockIndex] == null)
    {
      Info("UtilsCH UtilsCH_BulkTechUnlock: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivUnlockIndex + "]");
      return;
    }

    if (RMScript.m_MILITARY_FACTORIES[nCivUnlockIndex] == null)
    {
      Info("UtilsCH UtilsCH_BulkTechUnlock: m_MILITARY_FACTORIES has no valid entry for CivArrayIndex[" + nCivUnlockIndex + "]");
      return;
    }

    CreateTrigger("UtilsCH_BULKUNLOCK_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
    m_CurrentCHTriggerIndex++;
    // The common unit names carry no civ prefix. Each is prefixed with the selected civ's prefix
    // and kept only if its required age is at or below nAgeCap.
    foreach (KeyValuePair<string, int> pair in m_COMMON_UNITS)
    {
      if (pair.Value > nAgeCap)
      {
        continue;
      }

      // For civ row 5, the storehouse is left locked for human players only. AI players of that
      // civ still get it.
      if (nCivUnlockIndex == 5 && RandomMap.IsPlayerHuman(PlayerID) == true)
      {
        if (pair.Key == "Bldg_StoreHouse")
        {
          continue;
        }
      }

      string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + pair.Key;
      TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
    }

    // Dictionary values are the minimum age, so equal to the cap counts as allowed.
    foreach (KeyValuePair<string, int> pair in m_CUSTOM_UNITS[nCivUnlockIndex])
    {
      if (pair.Value <= nAgeCap)
      {
        string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + pair.Key;
        TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
      }
    }

    // These flags limit advisor siege to the first MinAge 3 entry and the first MinAge 4 entry, in
    // table order. Advisor entries with any other MinAge are never unlocked here.
    bool bSiege1Enabled = false;
    bool bSiege2Enabled = false;
    foreach (UnitTechInfo militaryUnit in m_MILITARY_UNITS[nCivUnlockIndex])
    {
      if (militaryUnit.MinAge <= nAgeCap)
      {
        // Units with the PALI subtype are the only ones that bSkipPalintonons can hold back.
        if (militaryUnit.SubType == FactorySubType.PALI)
        {
          if (bSkipPalintonons)
          {
            continue;
          }

          string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + militaryUnit.UnitType;
          TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
        }
        else if (militaryUnit.SubType == FactorySubType.FORT)
        {
          if (!militaryUnit.IsAdvisor)
          { // Fort Units that are not Advisors are fortress weapons
            string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + militaryUnit.UnitType;
            TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
          }
          else if (!bSkipAdvisorUnits)
          { // if we are not to skip advisor units
            // With nAgeCap 3, only the MinAge 3 entry passes the age filter above. Cap 4 unlocks
            // both entries.
            if (militaryUnit.MinAge == 3 && bSiege1Enabled == false)
            { // Normal Heavy Siege unlocks in Age 3
              bSiege1Enabled = true;
              string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + militaryUnit.UnitType;
              TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
            }

            if (militaryUnit.MinAge == 4 && bSiege2Enabled == false)
            { // Elite Heavy Siege unlocks in Age 4
              bSiege2Enabled = true;
              string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + militaryUnit.UnitType;
              TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
            }
          }
        }
        else
        {
          string strPrefixedType = m_CivPrefixArray[nCivUnlockIndex] + militaryUnit.UnitType;
          TriggerEffect_UnforbidAndEnableUnit(PlayerID, strPrefixedType);
        }
      }
    }

    // Custom Hackies
    if (nCivUnlockIndex == 1) // Maya
    {
      // Unlock Age Up Techs
      if (nAgeCap > 3)
      {
        TriggerEffect_SetTechStatus(PlayerID, 400, m_TechStatusObtainable);
      }

      if (nAgeCap > 2)
      {
        TriggerEffect_SetTechStatus(PlayerID, 399, m_TechStatusObtainable);
      }

      if (nAgeCap > 1)
      {
        TriggerEffect_SetTechStatus(PlayerID, 398, m_TechStatusObtainable);
      }
    }
    else if (nCivUnlockIndex == 2) // Aztec
    {
      if (nAgeCap > 2)
      {
        // The gold mine is unlocked only for human players of this civ at cap 3 or more.
        if (RandomMap.IsPlayerHuman(PlayerID) == true)
        {
          string strGoldMine = m_CivPrefixArray[nCivUnlockIndex] + "Bldg_GoldMine";
          TriggerEffect_UnforbidAndEnableUnit(PlayerID, strGoldMine);
        }
      }

      if (nAgeCap > 1)
      {
        TriggerEffect_SetTechStatus(PlayerID, 985, m_TechStatusActive);
      }
    }
    else if (nCivUnlockIndex == 6) // Ottoman
    {
      if (nAgeCap > 2 && RandomMap.IsPlayerHuman(PlayerID) == true)
      {
        TriggerEffect_SetTechStatus(PlayerID, 1600, m_TechStatusActive);
      }
    }

    // Walls are unlocked only when the player's own civ is unlocked. For an unknown civ, -1 equals
    // -1 here, so walls are unlocked with row 0.
    if (nCivArrayIndex == DesiredCivArrayIndex)
    { // Unlock Walls if we are unlocking techs for ourselves
      UtilsCH_SetWallsEnabled(PlayerID, nCivUnlockIndex, true);
    }

    // Every tech category gets the same level as the age cap, so no category is researched past
    // the player's allowed age.
    RMScript.TechLevelSet agesSet = new RMScript.TechLevelSet();
    agesSet.PlayerAge = nAgeCap;
    agesSet.TOW_TechLevel = nAgeCap;
    agesSet.WAL_TechLevel = nAgeCap;
    agesSet.ECO_TechLevel = nAgeCap;
    agesSet.ARM_TechLevel = nAgeCap;
    agesSet.HAL_TechLevel = nAgeCap;
    agesSet.INF_TechLevel = nAgeCap;
    agesSet.ARC_TechLevel = nAgeCap;
    agesSet.CAV_TechLevel = nAgeCap;
    agesSet.NAV_TechLevel = nAgeCap;
    agesSet.SIE_TechLevel = nAgeCap;
    agesSet.SPC_TechLevel = nAgeCap;
    if (nCivArrayIndex != DesiredCivArrayIndex)
    {
      // bSkipUpgrades picks the auto-granted variant, which is what FullUnitUnlock relies on. The
      // other variant also unlocks upgrade techs.
      if (bSkipUpgrades)
      {
        UtilsCH_UnlockAutoGrantedTechAsAltCiv(PlayerID, agesSet, 0.0f, nCivUnlockIndex, false);
      }
      else
      {
        UtilsCH_UnlockTechAsAltCiv(PlayerID, agesSet, 0.0f, nCivUnlockIndex, false);
      }

      // A start age above 1 is then granted directly. Only PlayerAge is set, so the category
      // levels keep the TechLevelSet defaults.
      if (nStartAge > 1)
      {
        RMScript.TechLevelSet startingAgeSet = new RMScript.TechLevelSet();
        startingAgeSet.PlayerAge = nStartAge;
        UtilsCH_UpgradeTechAsAltCiv(PlayerID, startingAgeSet, 0.0f, nCivUnlockIndex, false);
      }
    }
    else
    {
      if (bSkipUpgrades)
      {
        UtilsCH_UnlockAutoGrantedTech(PlayerID, agesSet, 0.0f, false);
      }
      else
      {
        UtilsCH_UnlockTech(PlayerID, agesSet, 0.0f, false);
      }

      if (nStartAge > 1)
      {
        RMScript.TechLevelSet startingAgeSet = new RMScript.TechLevelSet();
        startingAgeSet.PlayerAge = nStartAge;
        UtilsCH_UpgradeTech(PlayerID, startingAgeSet, 0.0f);
      }
    }
  }

  /// <summary>
  /// Builds the prefixed names of the player's military units that belong to the requested
  /// categories. The result is a list of names to exclude.
  /// </summary>
  public List<string> UtilsCH_GetDisallowedUnits(int PlayerID, bool bOptionalRestrictInf, bool bOptionalRestrictArc, bool bOptionalRestrictCav, bool bOptionalRestrictShp, bool bOptionalRestrictSpc, bool bOptionalRestrictSie)
  {
    List<string> restrictedUnits = new List<string>();

    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    // Unknown civs use row 0's units but the player's own prefix, so the names are built from that
    // prefix and row 0's unit types.
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetDisallowedUnits: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    if (RMScript.m_MILITARY_UNITS[nCivArrayIndex] == null)
    {
      Info("UtilsCH_GetAllMilitaryUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
      // Returns null rather than an empty list when the row is missing, so callers must tell the
      // two apart.
      return null;
    }

    // The else-if chain adds each unit at most once. The first matching category wins, in the
    // order Inf, Arc, Cav, Sie, Spc, Shp. Matching is by substring anywhere in UnitType.
    foreach (UnitTechInfo militaryUnit in m_MILITARY_UNITS[nCivArrayIndex])
    {
      // Chief and monkey infantry types are kept out of the infantry restriction even when that
      // category is requested. Monkey archers and war dogs are exempted the same way below.
      if (bOptionalRestrictInf && militaryUnit.UnitType.Contains("Inf") && !militaryUnit.UnitType.Contains("Inf_Chief") && !militaryUnit.UnitType.Contains("Inf_Monkey"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
      else if (bOptionalRestrictArc && militaryUnit.UnitType.Contains("Arc") && !militaryUnit.UnitType.Contains("Arc_Monkey"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
      else if (bOptionalRestrictCav && militaryUnit.UnitType.Contains("Cav") && !militaryUnit.UnitType.Contains("Cav_WarDog"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
      else if (bOptionalRestrictSie && militaryUnit.UnitType.Contains("Sie"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
      else if (bOptionalRestrictSpc && militaryUnit.UnitType.Contains("Spc"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
      else if (bOptionalRestrictShp && militaryUnit.UnitType.Contains("Shp"))
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        Info("Adding " + strPrefixedType + " to exclusion list");
        restrictedUnits.Add(strPrefixedType);
      }
    }

    return restrictedUnits;
  }

  /// <summary>
  /// Lists the player's military units that match an attack kind, with names prefixed by the civ
  /// prefix.
  /// </summary>
  public List<string> UtilsCH_GetMilitaryByAttackType(int PlayerID, UnitAttackInfo AttackInfo)
  {
    List<string> unitAttackTypes = new List<string>();

    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetMilitary: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    if (RMScript.m_MILITARY_UNITS[nCivArrayIndex] == null)
    {
      Info("UtilsCH_GetUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
      return null;
    }

    foreach (UnitTechInfo militaryUnit in m_MILITARY_UNITS[nCivArrayIndex])
    {
      // A Melee request matches only units that are exactly Melee. Any other request also matches
      // units marked Both, so Both units appear in every non-melee result but never in the melee
      // list.
      if (AttackInfo == UnitAttackInfo.Melee)
      {
        if (militaryUnit.Attack == UnitAttackInfo.Melee)
        {
          string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
          unitAttackTypes.Add(strPrefixedType);
        }
      }
      else if (militaryUnit.Attack == AttackInfo || militaryUnit.Attack == UnitAttackInfo.Both)
      {
        string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
        unitAttackTypes.Add(strPrefixedType);
      }
    }

    return unitAttackTypes;
  }

  /// <summary>
  /// Lists every unit name known for the player's civ: common, custom, military and wall types,
  /// with no age filtering.
  /// </summary>
  public List<string> UtilsCH_GetEverything(int PlayerID)
  {
    List<string> unitList = new List<string>();

    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH UtilsCH_GetBuildings: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    if (RMScript.m_CUSTOM_UNITS[nCivArrayIndex] == null)
    {
      Info("UtilsCH UtilsCH_GetBuildings: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
      return null;
    }

    if (RMScript.m_MILITARY_UNITS[nCivArrayIndex] == null)
    {
      Info("UtilsCH UtilsCH_GetBuildings: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
      return null;
    }

    foreach (KeyValuePair<string, int> pair in m_COMMON_UNITS)
    {
      string strPrefixedType = strPlayerCivPrefix + pair.Key;
      unitList.Add(strPrefixedType);
    }

    foreach (KeyValuePair<string, int> pair in m_CUSTOM_UNITS[nCivArrayIndex])
    {
      string strPrefixedType = strPlayerCivPrefix + pair.Key;
      unitList.Add(strPrefixedType);
    }

    foreach (UnitTechInfo militaryUnit in m_MILITARY_UNITS[nCivArrayIndex])
    {
      string strPrefixedType = strPlayerCivPrefix + militaryUnit.UnitType;
      unitList.Add(strPrefixedType);
    }

    // string.Compare with true ignores case. Wall names get the civ prefix for every civ except
    // Greek, whose wall types are added as stored.
    if (string.Compare(strPlayerCiv, "Greek", true) != 0)
    {
      foreach (string strWallType in m_WALL_UNITS)
      {
        string strPrefixedType = strPlayerCivPrefix + strWallType;
        unitList.Add(strPrefixedType);
      }
    }
    else
    {
      foreach (string strWallType in m_WALL_UNITS)
      {
        unitList.Add(strWallType);
      }
    }

    return unitList;
  }

  /// <summary>
  /// Makes the age-up techs above nMinimumAllowAge unavailable, both the real and the dummy age
  /// tech for each blocked age.
  /// </summary>
  void UtilsCH_DisableAgeUpTech(int PlayerID, int nMinimumAllowAge)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_DisableAgeUpTech: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    CreateTrigger("UtilsCH_AGELOCK_P" + PlayerID + "_" + m_CurrentCHTriggerIndex, true, true);
    // Clamps the minimum to 1 through 4. Example: 2 loops nAge 2 then 1, touching columns 1 and 2.
    // 1 touches columns 0 to 2. 4 runs no iterations but still creates the trigger.
    int nAgeCheck = System.Math.Min(4, System.Math.Max(1, nMinimumAllowAge));
    for (int nAge = 4 - nAgeCheck; nAge > 0; nAge--)
    { // We have 4 ages. We don't want to grant age 4 unless minimum age level is 4. 
      // age3 - nAge: 
      // if nAgeCheck = 2 then for loop -> i = 2; i = 1
      // if nAgeCheck = 3 then for loop -> i = 1
      TriggerEffect_SetTechStatus(PlayerID, m_TechData_Age[nCivArrayIndex, 3 - nAge], m_TechStatusInactive);
      TriggerEffect_SetTechStatus(PlayerID, m_TechData_DummyAge[nCivArrayIndex, 3 - nAge], m_TechStatusInactive);
    }

    m_CurrentCHTriggerIndex++;
  }

  /// <summary>
  /// Returns the table entry itself. The dictionary is a reference type, so any change the caller
  /// makes to it shows up in later calls for that civ.
  /// </summary>
  public Dictionary<string, int> UtilsCH_GetNodeCaptureUnits(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetNodeCaptureUnits: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    return RMScript.m_NODE_CAPTURE_UNITS[nCivArrayIndex];
  }

  public List<int> UtilsCH_GetAllResearchTechsByType(int playerID, MiscTechType techType)
  {
    List<int> output = new List<int>();

    string strPlayerCiv = RandomMap.GetPlayerCiv(playerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    // Unlike most lookups here, an unknown civ gives an empty list instead of row 0's techs.
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetAllResearchTechsByType: Invalid CivArrayIndex... Returning an empty List of Techs");
      return output;
    }

    foreach (MiscTechInfo techInfo in m_MISC_TECH[nCivArrayIndex])
    {
      if (techInfo.TechType == techType)
      {
        output.Add(techInfo.TechID);
      }
    }

    return output;
  }

  /// <summary>
  /// Picks the tech of the given type with the highest MinAge not above maxAge. Returns -1 if none
  /// matches.
  /// </summary>
  public int UtilsCH_GetMiscTechByTypeAndAge(int playerID, MiscTechType techType, int maxAge)
  {
    int output = -1;

    string strPlayerCiv = RandomMap.GetPlayerCiv(playerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetMiscTechByTypeAndAge: Invalid CivArrayIndex... Returning an invalid tech ID of -1.");
      return output;
    }

    int minAgeLevel = -1;
    foreach (MiscTechInfo techInfo in m_MISC_TECH[nCivArrayIndex])
    {
      if (techInfo.TechType == techType)
      {
        // Because the test is >=, a later entry with an equal MinAge replaces an earlier one.
        // Example: MinAges 1, 3, 2 with maxAge 2 pick 1, skip 3, then settle on the MinAge 2
        // entry.
        if (techInfo.MinAge <= maxAge && techInfo.MinAge >= minAgeLevel)
        {
          minAgeLevel = techInfo.MinAge;
          output = techInfo.TechID;
        }
      }
    }

    if (output == -1)
    {
      Info("UtilsCH_GetMiscTechByTypeAndAge: No tech was found that matched the supplied criteria. Returning -1");
    }

    return output;
  }

  /// <summary>
  /// Returns the civ's survival unit name with the player's prefix. Unknown civs read row 0 of
  /// m_CUSTOM_SURVIVAL_UNIT.
  /// </summary>
  public string UtilsCH_GetCustomSurvivalUnit(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetCustomSurvivalUnit: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    return strPlayerCivPrefix + m_CUSTOM_SURVIVAL_UNIT[nCivArrayIndex];
  }

  /// <summary>
  /// The shared resolver used by the siege lookups below. Unknown civs map to row 0.
  /// </summary>
  public int UtilsCH_GetCivArrayIndex(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetCivArrayIndex: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    return nCivArrayIndex;
  }

  /// <summary>
  /// Returns an empty string when the civ has no PALI unit, and null when the row is missing.
  /// </summary>
  public string UtilsCH_GetCivPalintonon(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    int nCivArrayIndex = System.Array.LastIndexOf(m_CivNameArray, strPlayerCiv);
    if (nCivArrayIndex < 0)
    {
      Info("UtilsCH_GetMilitary: Invalid CivArrayIndex... Forcing to Value 0");
      nCivArrayIndex = 0;
    }

    if (RMScript.m_MILITARY_UNITS[nCivArrayIndex] == null)
    {
      Info("UtilsCH_GetUnits: m_MILITARY_UNITS has no valid entry for CivArrayIndex[" + nCivArrayIndex + "]");
      return null;
    }

    string sRet = "";
    // The loop does not stop at a match, so if several PALI entries exist, the last one in table
    // order is returned.
    foreach (UnitTechInfo militaryUnit in m_MILITARY_UNITS[nCivArrayIndex])
    {
      if (militaryUnit.SubType == FactorySubType.PALI)
      {
        sRet = strPlayerCivPrefix + militaryUnit.UnitType;
      }
    }

    return sRet;
  }

  /// <summary>
  /// Both siege lookups go through UtilsCH_GetCivArrayIndex, so an unknown civ reads row 0 of the
  /// table with the player's own prefix.
  /// </summary>
  public string UtilsCH_GetCustomSiegeBuilding(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = UtilsCH_GetCivArrayIndex(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    return strPlayerCivPrefix + m_CUSTOM_SIEGE_BUILDING[nCivArrayIndex];
  }

  public string UtilsCH_GetCustomSiegeUnit(int PlayerID)
  {
    string strPlayerCiv = RandomMap.GetPlayerCiv(PlayerID);
    int nCivArrayIndex = UtilsCH_GetCivArrayIndex(PlayerID);
    string strPlayerCivPrefix = Core_GetCivPrefix(strPlayerCiv);
    return strPlayerCivPrefix + m_CUSTOM_SIEGE_UNIT[nCivArrayIndex];
  }
  /******************************************************************
   *********** UtilsGT Code - Do not modify below this line *********
   ******************************************************************/

  public void UtilsGT_PreInit()
  {
    // Only records that pre-init ran. A second call does nothing.
    if (_gtPreInitComplete == true)
    {
      return;
    }

    _gtPreInitComplete = true;
  }

  /// <summary>
  /// Runs the setup managers once. The flag is set only after all of them finish.
  /// </summary>
  public void UtilsGT_Init()
  {
    if (_gtInitComplete == true)
    {
      return;
    }

    // Each Core_ manager below returns early if _gtInitComplete is already true. They do their
    // work while called from here, and become no-ops if called again later.
    Core_SetPlayerTier();
    Core_SetNuggetDifficulty();
    Core_DefeatManager();
    Core_OptionalManager();
    Core_QuestTypeManager();
    Core_Celeste_EventManager();
    Core_SetAIData();

    _gtInitComplete = true;
  }

  /// <summary>
  /// Builds the triggers that track player 1's level as a tier quest variable and report levels to
  /// every non-human player from slot 2 up.
  /// </summary>
  void Core_SetPlayerTier()
  {
    if (_gtInitComplete == true)
    {
      return;
    }

    // A positive ForcedPlayerLevel replaces level tracking with one immediate trigger and returns
    // early.
    int forcedPlayerLevel = VariableGet("ForcedPlayerLevel", 0);
    if (forcedPlayerLevel > 0)
    {
      CreateTrigger("UtilsGT_ForcedPlayerLevel", true, true);
      if (forcedPlayerLevel > _gtStartingPlayerLevel)
      { //Set VariableGet level if it is greater than the base level of 1
        // Integer division sets the tier. Example: with a starting level of 1 and 5 levels per
        // tier, forced level 12 gives 1 + 11 / 5 = 3.
        int tier = 1 + (forcedPlayerLevel - _gtStartingPlayerLevel) / _gtLevelsPerTier;
        TriggerEffect_QuestVarModify(_gtPlayerTier, "=", tier);
      }

      for (int i = 2; i < cNumberPlayers; i++)
      {
        if (RMScript.IsPlayerHuman(i) == false) //VariableGet Playerlevel is not AI compatible. 
        {
          TriggerEffect_AIFunc(i, "RMUpdate_SetPlayerLevel", forcedPlayerLevel);
        }
      }

      return; //Don't dynamically set player level
    }

    // One trigger per tier step. Each fires when player 1 reaches that step's level and adds 1 to
    // the tier variable, so the variable counts the thresholds reached.
    int currentTier = 1;
    for (int lvl = _gtStartingPlayerLevel; lvl <= _gtMaxPlayerLevel; lvl += _gtLevelsPerTier)
    {
      CreateTrigger("UtilsGT_SetPlayerTier_" + currentTier++, true, true);
      TriggerCondition_PlayerLevel(1, ">=", lvl);
      TriggerEffect_QuestVarModify(_gtPlayerTier, "+", 1);

      for (int i = 2; i < cNumberPlayers; i++)
      {
        if (IsPlayerHuman(i) == false)
        {
          TriggerEffect_AIFunc(i, "RMUpdate_SetPlayerLevel", lvl);
        }
      }

      // Each tier trigger also advances _gtCurrentTrackingIndex, so later code that uses it sees
      // one step per trigger made here.
      _gtCurrentTrackingIndex++;
    }

    //Start at level one
    CreateTrigger("UtilsGT_PlayerLevel_1", true, true);
    TriggerCondition_PlayerLevel(1, ">=", 1);

    for (int i = 2; i < cNumberPlayers; i++)
    {
      if (IsPlayerHuman(i) == false)
      {
        TriggerEffect_AIFunc(i, "RMUpdate_SetPlayerLevel", 1);
      }
    }

    CreateTrigger("UtilsGT_PlayerLevel_8", true, true);
    TriggerCondition_PlayerLevel(1, ">=", 8);

    for (int i = 2; i < cNumberPlayers; i++)
    {
      if (IsPlayerHuman(i) == false)
      {
        TriggerEffect_AIFunc(i, "RMUpdate_SetPlayerLevel", 8);
      }
    }

    CreateTrigger("UtilsGT_PlayerLevel_16", true, true);
    TriggerCondition_PlayerLevel(1, ">=", 16);

    for (int i = 2; i < cNumberPlayers; i++)
    {
      if (IsPlayerHuman(i) == false)
      {
        TriggerEffect_AIFunc(i, "RMUpdate_SetPlayerLevel", 16);
      }
    }
  }

  /// <summary>
  /// Scales the stats of the listed nugget guard units by player tier, unless the
  /// RestrictNuggetScaling variable is set.
  /// </summary>
  void Core_SetNuggetDifficulty()
  {
    if (_gtInitComplete == true)
    {
      return;
    }

    if (RandomMap.VariableGet("RestrictNuggetScaling", false))
    {
      return;
    }

    List<string> unitsToBuff = new List<string>() {
      "Nugget_Npc_Hoplite", "Nugget_Npc_Hippikon", "Nugget_Npc_Toxotai", "Nugget_Npc_RaiderArcher", "Nugget_Npc_RaiderChief", "Nugget_Npc_Raider",
      "Nugget_Npc_Bandit", "Nugget_Npc_BanditChief", "Nugget_Npc_BanditArcher", "Nugget_Npc_GuardWolf", "Nugget_Npc_NubianArcher", "Nugget_Npc_BadariChief",
      "Nugget_Npc_NubianWarrior", "Nugget_Npc_NomadCavalry", "Nugget_Npc_NomadArcher", "Nugget_Npc_BadariSlinger", "Nugget_Npc_NomadWarrior", "Nugget_Npc_BadariWarrior",
      "Nugget_Npc_NubianChief", "Nugget_Npc_BarbarianClubman", "Nugget_Npc_BarbarianSpearman", "Nugget_Npc_BarbarianWarLeader", "Nugget_Npc_MummyFighter_Common", "Nugget_Npc_MummyFighter_Uncommon",
      "Nugget_Npc_MummyFighter_Rare", "Nugget_Npc_MummyFighter_Epic", "Nugget_Npc_MummyFighter_Leg", "Nugget_Npc_Halloween_BossCamp1", "Nugget_Npc_Halloween_BossCamp2",
      "Nugget_Npc_AbominableSnowmanFighter_Common", "Nugget_Npc_AbominableSnowmanFighter_Uncommon", "Nugget_Npc_AbominableSnowmanFighter_Rare", "Nugget_Npc_AbominableSnowmanFighter_Epic", "Nugget_Npc_AbominableSnowmanFighter_Leg",
      "Nugget_Npc_Winter_BossCamp1", "Nugget_Npc_Winter_BossCamp2", "Nugget_Npc_SummerElephantArcher_Common", "Nugget_Npc_SummerArmoredElephant_Common", "Nugget_Npc_SummerElephantArcher_Uncommon", "Nugget_Npc_SummerArmoredElephant_Uncommon",
      "Nugget_Npc_SummerElephantArcher_Rare", "Nugget_Npc_SummerArmoredElephant_Rare", "Nugget_Npc_SummerElephantArcher_Epic", "Nugget_Npc_SummerArmoredElephant_Epic", "Nugget_Npc_SummerArmoredElephant_Legendary", "Nugget_Npc_SummerElephantArcher_Legendary"
    };

    // Each tier gets a trigger that fires once the tier variable reaches it. Later tiers fire
    // later and set the same fields again with the values for their tier.
    int currentTier = 1;
    for (int lvl = _gtStartingPlayerLevel; lvl <= _gtMaxPlayerLevel; lvl += _gtLevelsPerTier)
    {
      CreateTrigger("UtilsGT_SetNuggetDifficulty_" + currentTier, true, true);
      TriggerCondition_QuestVarCheck(_gtPlayerTier, ">=", currentTier); // The player tier starts at 1. 
      // Tier values come from Core_GetArrayValue. A tier past the end of an array gets that
      // array's last value, so the stats stop rising.
      float nuggetHp = Core_GetArrayValue(currentTier, _gtNuggetHp);
      float nuggetMeleeDps = Core_GetArrayValue(currentTier, _gtNuggetMeleeDps);
      float nuggetRangedDps = Core_GetArrayValue(currentTier, _gtNuggetRangedDps);
      foreach (string unit in unitsToBuff)
      { // If your number of levels is less than the last array level then they just max out to the last value
        // The changes are made for player 0, which owns the nugget guards. One melee value covers
        // all three target classes, and likewise one ranged value.
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.Hitpoints, nuggetHp); // Player is 0
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.HandBonusVsAbstractInfantry, nuggetMeleeDps);
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.HandBonusVsAbstractCavalry, nuggetMeleeDps);
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.HandBonusVsAbstractArcher, nuggetMeleeDps);
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.RangedBonusVsAbstractInfantry, nuggetRangedDps);
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.RangedBonusVsAbstractCavalry, nuggetRangedDps);
        TriggerEffect_ModifyProtounit(0, unit, ModifyProtoUnitFields.RangedBonusVsAbstractArcher, nuggetRangedDps);
      }

      currentTier++;
      _gtCurrentTrackingIndex++;
    }
  }

  /// <summary>
  /// This is a quest manager specific to the nomad quest with the same name.
  /// </summary>
  void Core_Selmevo_SpecificEnemiesDefeated(int questId, List<int> playerIds, int minUnitCount, bool includeMilitaryBuildings)
  {
    // The guard returns if the setup has already completed.
    if (_gtInitComplete)
    {
      return;
    }

    // Both triggers are created with the same extra arguments. The first only collects one
    // auto-resign permission per AI player, and the second completes the quest once every AI
    // player's variable is 1.
    int allowAutoResetTriggerId = CreateTrigger("UtilsGT_SpecificEnemiesDefeated_AllowAutoResign", true, true, false, 4, false, false);
    int mainTriggerId = CreateTrigger("UtilsGT_SpecificEnemiesDefeated", true, true, false, 4, false, false);
    TriggerEffect_QuestVarSet("ENEMIES_DEFEATED", 1);
    TriggerEffect_QuestObjectiveComplete(questId, "EnemiesDefeated");
    // Human players are skipped, so the quest waits only on the AI players in the list.
    foreach (int playerId in playerIds)
    {
      if (RandomMap.IsPlayerHuman(playerId) == true)
      {
        continue;
      }

      string questVarName = "PLAYER" + playerId + "_DefeatedOrNonEnemy";
      // The fallback trigger created just below receives the following conditions and effects, so
      // the loop switches back to the main trigger first to add this player's condition.
      SwitchToTrigger(mainTriggerId);
      TriggerCondition_QuestVarCheck(questVarName, "==", 1);
      RandomMap.CreateTrigger($"UtilsGT_SpecificEnemiesDefeated_P{playerId}_Fallback");
      // The fallback marks the player defeated and forces the AI to resign once it has no town
      // center and fewer than minUnitCount victory-relevant units.
      TriggerEffect_QuestVarSet(questVarName, 1);
      TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgTownCenter", "<", 1);

      // With includeMilitaryBuildings, the player must also have lost every stable, archery range,
      // barracks and siege workshop.
      if (includeMilitaryBuildings)
      {
        TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgStables", "<", 1);
        TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgArcheryRange", "<", 1);
        TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgBarracks", "<", 1);
        TriggerCondition_PlayerUnitCount(playerId, "UnitTypeBldgSiegeWorkshop", "<", 1);
      }

      TriggerCondition_PlayerUnitCount(playerId, "LogicalTypeNeededForVictory", "<", minUnitCount);
      TriggerEffect_AIFunc(playerId, "RMUpdate_ForcedResign", 1);

      // The loop then switches to the allow-auto-resign trigger, so each AI player's permission
      // lands on that trigger and not on its fallback.
      SwitchToTrigger(allowAutoResetTriggerId);
      TriggerEffect_AIFunc(playerId, "RMUpdate_AllowAutoResign", 1);
    }
  }
}
