// Stand-in for the game engine's map-script API (not the real engine): areas, object defs,
// groupings, nuggets, classes and constraints. They keep their settings and placements in
// MapEngine; constraints are recorded, not enforced.
using System;
using System.Collections.Generic;

public class Class
{
    public static readonly Class All = new Class("All");
    public string Name;

    public Class(string name) { Name = name; }
}

public class Constraint
{
    public string Name;
    public string Rule;
    public float BufferDistance;

    protected Constraint(string name, string rule) { Name = name; Rule = rule; }

    public void SetBufferDistance(float distance) { BufferDistance = distance; }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class c, float distance) : base(name, "away from class " + c.Name + " by " + distance) { }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name, "away from type " + type + " by " + distance) { }
}

public class TerrainDistanceConstraint : Constraint
{
    public TerrainDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name, "away from terrain " + terrain + (passable ? "" : " (impassable)") + " by " + distance) { }
}

public class TerrainMaxDistanceConstraint : Constraint
{
    public TerrainMaxDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name, "within " + distance + " of terrain " + terrain + (passable ? "" : " (impassable)")) { }
}

public class AreaMaxDistanceConstraint : Constraint
{
    public AreaMaxDistanceConstraint(string name, Area area, float distance) : base(name, "within " + distance + " of area " + area.Name) { }
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name, "away from the edge of area " + area.Name + " by " + distance) { }
}

public class EdgeMaxDistanceConstraint : Constraint
{
    public EdgeMaxDistanceConstraint(string name, Area area, float distance) : base(name, "within " + distance + " of the edge of area " + area.Name) { }
}

public class BoxConstraint : Constraint
{
    public BoxConstraint(string name, float minX, float minZ, float maxX, float maxZ) : base(name, "inside box " + minX + "," + minZ + " to " + maxX + "," + maxZ) { }
}

public class Area
{
    public string Name;
    public float X = -1f;
    public float Z = -1f;
    public bool Built;
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();
    /// <summary>Every other setting by name, as text.</summary>
    public Dictionary<string, string> Settings = new Dictionary<string, string>();
    int playerLoc = -1;

    public Area(string name)
    {
        Name = name;
        MapEngine.Areas.Add(this);
    }

    void Set(string name, params object[] values)
    {
        Settings[name] = string.Join(" ", Array.ConvertAll(values, v => v is float f ? MapEngine.Format(f) : v.ToString()));
    }

    public void AddConstraint(Constraint c) { Constraints.Add(c); }
    public void AddToClass(Class c) { Classes.Add(c); }
    public void AddInfluencePoint(float x, float z) { Set("InfluencePoint" + Settings.Count, x, z); }
    public void AddInfluenceSegment(float x1, float z1, float x2, float z2) { Set("InfluenceSegment" + Settings.Count, x1, z1, x2, z2); }
    public void SetAsPlayersArea(int player) { Set("Player", player); }
    public void SetBaseHeight(float height) { Set("BaseHeight", height); }
    public void SetBlobParams(int minBlobs, int maxBlobs, float minDistance, float maxDistance) { Set("Blobs", minBlobs, maxBlobs, minDistance, maxDistance); }
    public void SetCliffEdge(int count, float size, float variance, float spacing, int mapEdge) { Set("CliffEdge", count, size, variance, spacing, mapEdge); }
    public void SetCliffHeight(float height, float variance, float ramp, bool clampHighEdgeOnRamp) { Set("CliffHeight", height, variance, ramp, clampHighEdgeOnRamp); }
    public void SetCliffType(string type) { Set("CliffType", type); }
    public void SetCoherence(float coherence) { Set("Coherence", coherence); }
    public void SetConstraintBufferParameters(float distance, float min, float max) { Set("ConstraintBuffer", distance, min, max); }
    public void SetElevationEdgeFalloffDist(float distance) { Set("ElevationEdgeFalloff", distance); }
    public void SetElevationNoiseParams(float frequency, int octaves, float persistence, float variation, float bias) { Set("ElevationNoise", frequency, octaves, persistence, variation, bias); }
    public void SetElevationRelative(bool relative) { Set("ElevationRelative", relative); }
    public void SetElevationType(ElevationType type) { Set("ElevationType", type); }
    public void SetForestClumpiness(float clumpiness) { Set("ForestClumpiness", clumpiness); }
    public void SetForestDensity(float density) { Set("ForestDensity", density); }
    public void SetForestType(string type) { Set("ForestType", type); }
    public void SetForestUnderbrush(float underbrush) { Set("ForestUnderbrush", underbrush); }
    public void SetHeightBlend(int blend) { Set("HeightBlend", blend); }
    public void SetMaxBlobDistance(float distance) { Set("MaxBlobDistance", distance); }
    public void SetMaxBlobs(int count) { Set("MaxBlobs", count); }
    public void SetMinBlobDistance(float distance) { Set("MinBlobDistance", distance); }
    public void SetMinBlobs(int count) { Set("MinBlobs", count); }
    public void SetMix(string mix) { Set("Mix", mix); }
    public void SetQuest(bool quest) { Set("Quest", quest); }
    public void SetSize(float min, float max) { Set("Size", min, max); }
    public void SetSmoothDistance(int distance) { Set("SmoothDistance", distance); }
    public void SetTerrainType(string type) { Set("TerrainType", type); }
    public void SetWarnFailure(bool warn) { Set("WarnFailure", warn); }
    public void SetWaterType(string type) { Set("WaterType", type); }
    public void SetLocation(float x, float z) { X = x; Z = z; }
    public void SetToPlayerLoc(int player) { playerLoc = player; }

    /// <summary>Places the area at its set location, the player's, or a random one.</summary>
    public bool Build()
    {
        if (playerLoc >= 0)
            SetLocation(RandomMap.PlayerLocXFraction(playerLoc), RandomMap.PlayerLocZFraction(playerLoc));
        else if (X < 0f || Z < 0f)
            SetLocation(RandomMap.RandFloat(0f, 1f), RandomMap.RandFloat(0f, 1f));
        Built = true;
        return true;
    }

    public void GetLocation(ref float x, ref float z) { x = X; z = Z; }
}

/// <summary>What ObjectDef, Grouping and Nugget share: items, distances, classes and placements.</summary>
public abstract class Placeable
{
    public string Name;
    public int mID;
    public List<KeyValuePair<string, int>> Items = new List<KeyValuePair<string, int>>();
    public List<Class> Classes = new List<Class>();
    public List<Constraint> Constraints = new List<Constraint>();
    public List<int> UnitIDs = new List<int>();
    protected float minDistance;
    protected float maxDistance;

    protected Placeable(string name)
    {
        Name = name;
        mID = MapEngine.Defs.Count;
        MapEngine.Defs[mID] = this;
    }

    public void AddConstraint(Constraint c) { Constraints.Add(c); }
    public void AddToClass(Class c) { Classes.Add(c); }
    public void SetMinDistance(float distance) { minDistance = distance; }
    public void SetMaxDistance(float distance) { maxDistance = distance; }

    /// <summary>The i-th unit placed, or -1.</summary>
    public int GetUnitPlaced(int i) { return i >= 0 && i < UnitIDs.Count ? UnitIDs[i] : -1; }

    /// <summary>Creates count times every item's units around (x, z) in fractions; returns the number placed.</summary>
    public int PlaceAtLoc(int owner, float x, float z, int count = 1)
    {
        Placement placement = new Placement { Kind = GetType().Name, Name = Name, Owner = owner, X = x, Z = z, Def = this };
        placement.Items.AddRange(Items);
        for (int n = 0; n < count; n++)
            foreach (KeyValuePair<string, int> item in Items)
                for (int i = 0; i < item.Value; i++)
                {
                    double angle = MapEngine.Random.NextDouble() * 2 * Math.PI;
                    float distance = RandomMap.RandFloat(minDistance, maxDistance);
                    Unit unit = new Unit { ID = MapEngine.Units.Count, Type = item.Key, Owner = owner };
                    unit.X = RandomMap.XFractionToMeters(x) + distance * (float)Math.Cos(angle);
                    unit.Z = RandomMap.ZFractionToMeters(z) + distance * (float)Math.Sin(angle);
                    MapEngine.Units.Add(unit);
                    UnitIDs.Add(unit.ID);
                    placement.Placed++;
                }
        MapEngine.Placements.Add(placement);
        return placement.Placed;
    }

    public int PlaceInArea(int owner, Area area, int count = 1) { return PlaceAtLoc(owner, area.X, area.Z, count); }
    public int PlaceAtAreaLoc(int owner, Area area, int count = 1) { return PlaceAtLoc(owner, area.X, area.Z, count); }
}

public class ObjectDef : Placeable
{
    public bool CreateHerd;
    public string QuestTargetIndicator;

    public ObjectDef(string name) : base(name) { }

    /// <summary>An item needs a type name and a positive count.</summary>
    public bool AddItem(string type, int count, float clusterDistance = 0f)
    {
        if (string.IsNullOrEmpty(type) || count <= 0)
            return false;
        Items.Add(new KeyValuePair<string, int>(type, count));
        return true;
    }

    public void SetCreateHerd(bool herd) { CreateHerd = herd; }
    public void SetQuestTargetIndicator(string effect) { QuestTargetIndicator = effect; }
}

/// <summary>A named grouping file placed as one unit of that name.</summary>
public class Grouping : Placeable
{
    public bool PlaceOffMapOK;
    public GroupingRotationType RotationType;
    public bool RotateUnitOrientations;

    public Grouping(string name, string grouping) : base(name)
    {
        Items.Add(new KeyValuePair<string, int>(grouping, 1));
    }

    public void SetGroupingPlaceOffMapOK(bool ok = true) { PlaceOffMapOK = ok; }
    public void SetRotationType(GroupingRotationType type) { RotationType = type; }
    public void SetRotateUnitOrientations(bool rotate = true) { RotateUnitOrientations = rotate; }
}

/// <summary>Nugget number index from the map's nugget table, placed as one unit.</summary>
public class Nugget : Placeable
{
    int index;

    public Nugget(int index) : base("Nugget" + index)
    {
        this.index = index;
        Items.Add(new KeyValuePair<string, int>(Name, 1));
    }

    public bool IsValid() { return index >= 1 && index <= MapEngine.NuggetCount; }
}
