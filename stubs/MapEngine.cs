// Stand-in for the game engine's map-script API (not the real engine): it keeps what the script
// asked for, for the host program and the tests to read. Nothing is drawn or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;

public class Player
{
    public bool Human;
    public bool Spectator;
    public int Team;
    public string Civ = "Greek";
    public float X;
    public float Z;
}

public class TriggerPart
{
    public string Name;
    public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

    /// <summary>The last value set for the named parameter, or null.</summary>
    public string this[string name]
    {
        get
        {
            string value = null;
            foreach (KeyValuePair<string, string> p in Params)
                if (p.Key == name)
                    value = p.Value;
            return value;
        }
    }
}

public class Trigger
{
    public int ID;
    public string Name;
    public bool Active = true;
    public bool RunImmediately;
    public bool Loop;
    public bool Not;
    public bool Or;
    public int Priority;
    public List<TriggerPart> Conditions = new List<TriggerPart>();
    public List<TriggerPart> Effects = new List<TriggerPart>();
}

public class Army
{
    public int ID;
    public int Owner;
    public string Name;
    public List<int> Units = new List<int>();
}

public class Unit
{
    public int ID;
    public string Type;
    public int Owner;
    public float X;
    public float Z;
}

public class Placement
{
    public string Kind;
    public string Name;
    public int Owner;
    public List<KeyValuePair<string, int>> Items = new List<KeyValuePair<string, int>>();
    public float X;
    public float Z;
    public int Placed;
    /// <summary>The def, grouping or nugget placed, with its classes and constraints.</summary>
    public Placeable Def;
}

/// <summary>One object that a quest editor placed in a named area, as the ExternObj calls read it.</summary>
public class ExternalObject
{
    public string Area;
    public int Team;
    public string Data;
    public bool ForceToCenter;
    public string Type;
    public string Name;
    public int Count;
    public bool UseQuestTargetIndicator;
    public GroupingRotationType RotationType;
    public bool RotateUnitOrientations;
}

/// <summary>Everything the stand-in engine holds for one map run.</summary>
public static class MapEngine
{
    /// <summary>The engine's civs, in the order of their IDs.</summary>
    public static readonly string[] Civs = { "Greek", "Egyptian", "Celt", "Persian", "Roman", "Babylonian", "Norse", "Indian" };
    public const float TileSize = 2f;

    public static Player[] Players;
    public static Dictionary<string, string> Variables;
    public static Random Random;
    public static float MapX;
    public static float MapZ;
    public static string Elevation;
    public static string BaseMix;
    public static string MapType;
    public static string LightingSet;
    public static string StatusText;
    public static float Progress;
    public static List<KeyValuePair<string, string>> ObjectReplacements;
    public static List<KeyValuePair<string, string>> CliffReplacements;
    public static List<string> InfoLines;
    public static List<Area> Areas;
    public static List<Placement> Placements;
    public static List<Unit> Units;
    public static List<Army> Armies;
    public static List<Trigger> Triggers;
    public static Trigger Current;
    public static List<ExternalObject> ExternalObjects;
    /// <summary>Nuggets 1 to NuggetCount are defined; any other index is invalid.</summary>
    public static int NuggetCount;
    internal static Dictionary<int, Placeable> Defs;

    static MapEngine()
    {
        Reset(0);
    }

    /// <summary>Forgets every earlier run: 8 empty player slots, no variables, a new random source.</summary>
    public static void Reset(int seed)
    {
        Players = new Player[8];
        for (int i = 0; i < Players.Length; i++)
            Players[i] = new Player();
        Variables = new Dictionary<string, string>();
        Random = new Random(seed);
        MapX = MapZ = 0f;
        Elevation = BaseMix = MapType = LightingSet = StatusText = null;
        Progress = 0f;
        ObjectReplacements = new List<KeyValuePair<string, string>>();
        CliffReplacements = new List<KeyValuePair<string, string>>();
        InfoLines = new List<string>();
        Areas = new List<Area>();
        Placements = new List<Placement>();
        Units = new List<Unit>();
        Armies = new List<Army>();
        Triggers = new List<Trigger>();
        Current = null;
        ExternalObjects = new List<ExternalObject>();
        NuggetCount = 0;
        Defs = new Dictionary<int, Placeable>();
        RandomMap.mQuestTargetConstraints = new Dictionary<string, List<Constraint>>();
        RandomMap.mQuestTargetPlaceAtCenter = new Dictionary<string, bool>();
    }

    public static string Format(float value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The current trigger's last condition or effect.</summary>
    internal static TriggerPart Last(bool condition)
    {
        if (Current == null)
            throw new InvalidOperationException("No current trigger");
        List<TriggerPart> parts = condition ? Current.Conditions : Current.Effects;
        if (parts.Count == 0)
            throw new InvalidOperationException("Trigger " + Current.Name + " has no " + (condition ? "condition" : "effect"));
        return parts[parts.Count - 1];
    }
}
