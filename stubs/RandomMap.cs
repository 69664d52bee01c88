// Stand-in for the game engine's map-script API (not the real engine): the base class that a map
// script derives from. Every call is kept in MapEngine; what it returns comes from there.
using System;
using System.Collections.Generic;
using System.Globalization;

public enum ElevationType { HillElevation }

public enum GroupingRotationType { UnitToCenter, DiagonalSEToNW, DiagonalNWToSE, DiagonalSWToNE, DiagonalNEToSW }

public abstract class RandomMap
{
    public abstract void Main();

    // Map ---------------------------------------------------------------------

    public static void SetMapSize(float x, float z) { MapEngine.MapX = x; MapEngine.MapZ = z; }

    public static void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float variation)
    {
        MapEngine.Elevation = string.Join(" ", type, MapEngine.Format(frequency), octaves, MapEngine.Format(persistence), MapEngine.Format(variation));
    }

    public static void InitializeAsLandWithMix(string mix, float height, float variation) { MapEngine.BaseMix = mix; }
    public static void SetMapType(string type) { MapEngine.MapType = type; }
    public static void SetLightingSet(string name) { MapEngine.LightingSet = name; }
    public static void SetStatusText(string text, float progress) { MapEngine.StatusText = text; MapEngine.Progress = progress; }

    public static void AddObjectReplacement(string from, string to)
    {
        MapEngine.ObjectReplacements.Add(new KeyValuePair<string, string>(from, to));
    }

    public static void AddCliffReplacement(string from, string to)
    {
        MapEngine.CliffReplacements.Add(new KeyValuePair<string, string>(from, to));
    }

    public static void BuildAllAreas()
    {
        foreach (Area area in MapEngine.Areas.ToArray())
            if (!area.Built)
                area.Build();
    }

    public static Area FindArea(string name)
    {
        return MapEngine.Areas.Find(a => a.Built && a.Name == name);
    }

    // Units and conversions ---------------------------------------------------

    public static float XFractionToMeters(float f) { return f * MapEngine.MapX; }
    public static float ZFractionToMeters(float f) { return f * MapEngine.MapZ; }
    public static float XMetersToFraction(float m) { return m / MapEngine.MapX; }
    public static float ZMetersToFraction(float m) { return m / MapEngine.MapZ; }
    public static float XTilesToFraction(int tiles) { return tiles * MapEngine.TileSize / MapEngine.MapX; }

    public static float AreaTilesToFraction(int tiles)
    {
        return tiles * MapEngine.TileSize * MapEngine.TileSize / (MapEngine.MapX * MapEngine.MapZ);
    }

    public static string GetTriggerLocationString(float x, float z)
    {
        return MapEngine.Format(x) + ",0," + MapEngine.Format(z);
    }

    public static void GetUnitPosition(int unitID, out float x, out float z)
    {
        Unit unit = MapEngine.Units.Find(u => u.ID == unitID);
        x = unit == null ? -1f : unit.X;
        z = unit == null ? -1f : unit.Z;
    }

    // Players -----------------------------------------------------------------

    public static int cNumberPlayers { get { return MapEngine.Players.Length; } }

    public static int cNumberTeams
    {
        get
        {
            int max = 0;
            foreach (Player p in MapEngine.Players)
                max = Math.Max(max, p.Team);
            return max + 1;
        }
    }

    public static int cNumberNonSpectatorPlayers
    {
        get
        {
            int count = 0;
            for (int i = 1; i < MapEngine.Players.Length; i++)
                if (!MapEngine.Players[i].Spectator)
                    count++;
            return count;
        }
    }

    public static bool IsPlayerHuman(int player) { return MapEngine.Players[player].Human; }
    public static bool IsPlayerSpectator(int player) { return MapEngine.Players[player].Spectator; }
    public static int GetPlayerTeam(int player) { return MapEngine.Players[player].Team; }
    public static string GetPlayerCiv(int player) { return MapEngine.Players[player].Civ; }
    public static int GetCivID(string civ) { return Array.IndexOf(MapEngine.Civs, civ); }
    public static float PlayerLocXFraction(int player) { return MapEngine.Players[player].X; }
    public static float PlayerLocZFraction(int player) { return MapEngine.Players[player].Z; }

    // Script support ----------------------------------------------------------

    static T Variable<T>(string name, T defaultValue)
    {
        string value;
        if (!MapEngine.Variables.TryGetValue(name, out value))
            return defaultValue;
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }

    public static int VariableGet(string name, int defaultValue) { return Variable(name, defaultValue); }
    public static bool VariableGet(string name, bool defaultValue) { return Variable(name, defaultValue); }
    public static string VariableGet(string name, string defaultValue) { return Variable(name, defaultValue); }
    public static float VariableGet(string name, float defaultValue) { return Variable(name, defaultValue); }

    /// <summary>Both bounds inclusive.</summary>
    public static int RandInt(int min, int max) { return MapEngine.Random.Next(min, max + 1); }

    public static float RandFloat(float min, float max) { return min + (float)MapEngine.Random.NextDouble() * (max - min); }

    public static void Info(string text) { MapEngine.InfoLines.Add(text); }

    public static bool NoCaseCompare(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

    // Triggers ----------------------------------------------------------------

    public static int CreateTrigger(string name)
    {
        Trigger trigger = new Trigger { ID = MapEngine.Triggers.Count, Name = name };
        MapEngine.Triggers.Add(trigger);
        MapEngine.Current = trigger;
        AddTriggerCondition("Always");
        return trigger.ID;
    }

    public static void SwitchToTrigger(int id) { MapEngine.Current = MapEngine.Triggers[id]; }
    public static void SetTriggerActive(bool value) { MapEngine.Current.Active = value; }
    public static void SetTriggerRunImmediately(bool value) { MapEngine.Current.RunImmediately = value; }
    public static void SetTriggerLoop(bool value) { MapEngine.Current.Loop = value; }
    public static void SetTriggerPriority(int value) { MapEngine.Current.Priority = value; }
    public static void SetTriggerNot(bool value) { MapEngine.Current.Not = value; }
    public static void SetTriggerOr(bool value) { MapEngine.Current.Or = value; }

    public static void AddTriggerCondition(string name) { MapEngine.Current.Conditions.Add(new TriggerPart { Name = name }); }

    public static void RemoveTriggerCondition(string name)
    {
        int index = MapEngine.Current.Conditions.FindLastIndex(c => c.Name == name);
        if (index >= 0)
            MapEngine.Current.Conditions.RemoveAt(index);
    }

    public static void AddTriggerEffect(string name) { MapEngine.Current.Effects.Add(new TriggerPart { Name = name }); }

    static void SetParam(bool condition, string name, string value)
    {
        MapEngine.Last(condition).Params.Add(new KeyValuePair<string, string>(name, value));
    }

    public static void SetTriggerConditionParam(string name, string value, bool useDefault) { SetParam(true, name, value); }
    public static void SetTriggerConditionParamInt(string name, int value, bool useDefault) { SetParam(true, name, value.ToString(CultureInfo.InvariantCulture)); }
    public static void SetTriggerConditionParamFloat(string name, float value, bool useDefault) { SetParam(true, name, MapEngine.Format(value)); }
    public static void SetTriggerConditionParamUnit(string name, int unitID, bool useDefault) { SetParam(true, name, unitID.ToString(CultureInfo.InvariantCulture)); }
    public static void SetTriggerConditionParamArmy(string name, int player, int armyID, bool useDefault) { SetParam(true, name, player + "," + armyID); }
    public static void SetTriggerEffectParam(string name, string value) { SetParam(false, name, value); }
    public static void SetTriggerEffectParamInt(string name, int value) { SetParam(false, name, value.ToString(CultureInfo.InvariantCulture)); }
    public static void SetTriggerEffectParamFloat(string name, float value) { SetParam(false, name, MapEngine.Format(value)); }
    public static void SetTriggerEffectParamUnit(string name, int unitID) { SetParam(false, name, unitID.ToString(CultureInfo.InvariantCulture)); }
    public static void SetTriggerEffectParamArmy(string name, int player, int armyID) { SetParam(false, name, player + "," + armyID); }

    // Armies ------------------------------------------------------------------

    public static int CreateArmy(int owner, string name)
    {
        Army army = new Army { ID = MapEngine.Armies.Count, Owner = owner, Name = name };
        MapEngine.Armies.Add(army);
        return army.ID;
    }

    /// <summary>Adds every unit that the def with this ID has placed.</summary>
    public static void AddUnitsToArmy(int player, int armyID, int defID)
    {
        MapEngine.Armies[armyID].Units.AddRange(MapEngine.Defs[defID].UnitIDs);
    }

    // Quest editor objects ----------------------------------------------------

    public static Dictionary<string, List<Constraint>> mQuestTargetConstraints;
    public static Dictionary<string, bool> mQuestTargetPlaceAtCenter;

    public static void SetQuestTargetPlaceAtCenter(string areaName, bool value) { mQuestTargetPlaceAtCenter[areaName] = value; }

    public static int cNumberExternalObjects { get { return MapEngine.ExternalObjects.Count; } }
    public static string ExternObjGetArea(int i) { return MapEngine.ExternalObjects[i].Area; }
    public static int ExternObjGetTeam(int i) { return MapEngine.ExternalObjects[i].Team; }
    public static string ExternObjGetData(int i) { return MapEngine.ExternalObjects[i].Data; }
    public static bool ExternObjGetForceToCenter(int i) { return MapEngine.ExternalObjects[i].ForceToCenter; }
    public static string ExternObjGetType(int i) { return MapEngine.ExternalObjects[i].Type; }
    public static string ExternObjGetName(int i) { return MapEngine.ExternalObjects[i].Name; }
    public static int ExternObjGetCount(int i) { return MapEngine.ExternalObjects[i].Count; }
    public static bool ExternObjGetUseQuestTargetIndicator(int i) { return MapEngine.ExternalObjects[i].UseQuestTargetIndicator; }
    public static GroupingRotationType ExternObjGetGroupingRotationType(int i) { return MapEngine.ExternalObjects[i].RotationType; }
    public static bool ExternObjGetGroupingRotateUnitOrientations(int i) { return MapEngine.ExternalObjects[i].RotateUnitOrientations; }
}
