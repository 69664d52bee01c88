using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
   // Enumerations --------------------------------------------------------------

   public enum ModifyProtoUnitFields
   {
      /// <summary>
      /// Members take implicit values from 0 upward, so Hitpoints is 0 and XPRate is 68. Inserting
      /// or reordering a member renumbers every later one.
      /// </summary>
      Hitpoints,
      Speed,
      LOS,
      TrainPoints,
      BuildPoints,
      MaxContained,
      PopulationCount,
      PopCapAddition,
      Lifespan,
      RechargeTime,
      BuildLimit,
      Range,
      MinimumRange,
      HealingRate,
      HealingRange,
      CostGold,
      CostWood,
      CostFood,
      CostStone,
      CostHomeCityResources,
      CostXP,
      CostShips,
      CarryCapacityGold,
      CarryCapacityWood,
      CarryCapacityFood,
      CarryCapacityStone,
      CarryCapacityHomeCityResources,
      CarryCapacityXP,
      CarryCapacityShips,
      ArmorHack,
      ArmorPierce,
      ArmorCrush,
      HandAttackHack,
      HandAttackPierce,
      HandAttackCrush,
      RangedAttackHack,
      RangedAttackPierce,
      RangedAttackCrush,
      HandBonusVsHero,
      HandBonusVsAbstractCavalry,
      HandBonusVsAbstractInfantry,
      HandBonusVsAbstractArcher,
      HandBonusVsAbstractSiege,
      HandBonusVsTower,
      HandBonusVsShip,
      HandBonusVsBuilding,
      HandBonusVsAbstractVillager,
      HandBonusVsHuntable,
      RangedBonusVsHero,
      RangedBonusVsAbstractCavalry,
      RangedBonusVsAbstractInfantry,
      RangedBonusVsAbstractArcher,
      RangedBonusVsAbstractSiege,
      RangedBonusVsTower,
      RangedBonusVsShip,
      RangedBonusVsBuilding,
      RangedBonusVsAbstractVillager,
      RangedBonusVsHuntable,
      HitPercent,
      HitPercentDamageMultiplier,
      HitPercentType,
      BuildingWorkRate,
      ResearchPoints,
      BuildBounty,
      PopulationCapBonus,
      PopulationCapExtra,
      RevealLOS,
      WorkRateSpecific,
      XPRate,
   };

   public enum TerrainPickerRegionType
   { // must match data file and number of terrain data sets in end of script
      /// <summary>
      /// These have the implicit values 0, 1 and 2. A new set goes at the end so the existing
      /// values stay.
      /// </summary>
      Greek,
      Egypt,
      Celt
   };

   public enum FactorySubType
   {
      /// <summary>
      /// Implicit values run from INF01 at 0 to PALI at 13. Inserting a member shifts every later
      /// one.
      /// </summary>
      INF01,
      INF02,
      ARC01,
      ARC02,
      CAV01,
      CAV02,
      NAV01,
      SIE01,
      SPC01,
      SPC02,
      SPC03,
      OFC01,
      FORT,
      PALI
   };

   public enum MiscTechType
   {
      /// <summary>
      /// Implicit values run from TechTOW at 0 to TechSPC at 10.
      /// </summary>
      TechTOW,
      TechWAL,
      TechECO,
      TechARM,
      TechHAL,
      TechINF,
      TechARC,
      TechCAV,
      TechNAV,
      TechSIE,
      TechSPC
   };

   // Structs -------------------------------------------------------------------

   // Defines a location in one terrain generation step
   public class Vector<T>
   {
      /// <summary>
      /// This is a class, not a struct, so assigning a Vector shares one instance. The
      /// parameterless constructor leaves X and Z at default(T), which is 0 for float.
      /// </summary>
      public T X { get; set; }
      public T Z { get; set; }

      public Vector() { }
      
      public Vector(T newX, T newZ)
      {
         X = newX;
         Z = newZ;
      }
   };

   // object definitions and groupings keyed by name
   private struct ExternalObjectSet
   {
      public Dictionary<string, ObjectDef> ObjectList;
      public Dictionary<string, Grouping>  GroupingList;

      /// <summary>
      /// Stores the given dictionaries by reference, so changes made through either reference are
      /// seen by both.
      /// </summary>
      public ExternalObjectSet(Dictionary<string, ObjectDef> ObjectDefIDList, Dictionary<string, Grouping> GroupingIDList)
      {
         ObjectList = ObjectDefIDList;
         GroupingList = GroupingIDList;
      }
   };

   // defines a set of values that control village contents and appearance
   public class UtilsCV_VillageDataSet
   {
      // resource guards
      public enum UtilsCV_VillageDataSetResourceTypes
      {
         Berries,
         Trees,
         GoldMine,
         StoneMine
      };

      public string                  FactoryName;
      public int                     FactoryCount;
      public int                     HouseCount;
      public int                     VillageSize;
      public int                     GrantedFood;
      public int                     GrantedWood;
      public int                     GrantedGold;
      public int                     GrantedStone;
      /// <summary>
      /// Keys use the default string comparer, so unit names that differ only in case are separate
      /// entries.
      /// </summary>
      public Dictionary <string, int> Units = new Dictionary<string,int>();
      public bool                    PlaceWatchtowers = true;
      public bool                    RevealWhenCaptured = true;

      /// <summary>
      /// May hold repeats. Nothing here removes duplicates.
      /// </summary>
      public List<UtilsCV_VillageDataSetResourceTypes>  Resources = new List<UtilsCV_VillageDataSetResourceTypes>();

      // setter methods, for convenience
      public void SetAllResources(int amount)
      {
         // Overwrites all four granted amounts. A single resource that should differ has to be set
         // after this call.
         GrantedFood = amount;
         GrantedGold = amount;
         GrantedWood = amount;
         GrantedStone = amount;
      }

      /// <summary>
      /// Adds to an existing count or creates the entry. Counts are not checked, so a negative
      /// count lowers the total and can leave it at zero or below.
      /// </summary>
      public void AddUnits(string unit, int count)
      {
         if (Units.ContainsKey(unit))
         {
            Units[unit] += count;
         }
         else
         {
            Units[unit] = count;
         }
      }
   }

   /// <summary>
   /// Copying this struct copies the list references, so all copies share the same four lists. A
   /// default value has all four lists null.
   /// </summary>
   public struct AnimalCollective
   {
      public struct AnimalData
      {
         public string Protounit;
         public int SuggestedNumber;
         public List <string>  ExcludeList;
      };

      public List <AnimalData> Predators;
      public List <AnimalData> Dangerous;
      public List <AnimalData> Herdables;
      public List <AnimalData> Huntables;

      /// <summary>
      /// Picks entries at random until it finds one whose ExcludeList is null or lacks regionName.
      /// The loop has no other exit, so the caller must pass a list holding at least one entry
      /// allowed in that region. The check uses List.Contains, which compares exact, case-sensitive
      /// strings.
      /// </summary>
      public AnimalData GetRandomAnimalData(List <AnimalData> dataList, string regionName)
      {
         bool found = false;
         AnimalData animal = new AnimalData ();

         do
         {
            int index = RMScript.RandInt(0, dataList.Count - 1);
            animal = dataList[index];
            // A null ExcludeList means the animal is allowed in every region.
            if (animal.ExcludeList == null || !animal.ExcludeList.Contains(regionName))
            {
               found = true;
            }
         } while (!found);

         return animal;
      }
   };

   // An area of forest floor holding a herd of huntable animals and some decorations
   public class HuntingArea
   {
      private class ObjectInfo
      {
         public ObjectDef Def;
         public int       Count;
      }

      public Area       MainArea;
      public ObjectDef  Animals;
      public int        NumAnimals;

      private Constraint AreaEdgeConstraint;
      private Constraint AreaNearEdgeConstraint;
      /// <summary>
      /// Shared by all instances, so every area, constraint and object name carries a number no
      /// earlier instance used.
      /// </summary>
      private static int Counter;
      private List <ObjectInfo> Decorations = new List <ObjectInfo>();

      public HuntingArea(string terrainTexture, string animalType)
      {
         MainArea = new Area("hunting area" + Counter);
         // The size range is given in tiles, 60 to 80, and converted to map fractions.
         MainArea.SetSize(AreaTilesToFraction(60), AreaTilesToFraction(80));
         MainArea.SetTerrainType(terrainTexture);
         MainArea.SetCoherence(0.6f);
         MainArea.SetSmoothDistance(3);
         MainArea.SetConstraintBufferParameters(3.0f, 0.3f, 0.7f);
         // Build failure is reported through the return value of Place rather than a warning.
         MainArea.SetWarnFailure(false);

         // The animals and the inside decorations share this constraint, and edge decorations use
         // AreaNearEdgeConstraint. Both use a distance of 2.0 from MainArea's edge.
         AreaEdgeConstraint = new EdgeDistanceConstraint("deer edge" + Counter, MainArea, 2.0f);
         AreaNearEdgeConstraint = new EdgeMaxDistanceConstraint("deer near edge" + Counter, MainArea, 2.0f);

         Animals = new ObjectDef("hunting animal" + Counter);
         Animals.AddItem(animalType, 1, 1.0f);
         Animals.SetMinDistance(0.0f);
         Animals.SetMaxDistance(0.0f);
         Animals.SetCreateHerd(true);
         Animals.AddConstraint(AreaEdgeConstraint);

         // Incremented last so every name made above in this constructor carries the same number.
         // Decoration names are made after this point, so they read the incremented value.
         Counter++;
      }

      // places decorations anywhere away from the area edge
      public void AddInsideDecoration(string decorationType, int count)
      {
         ObjectInfo info = new ObjectInfo();
         // The Decorations.Count suffix keeps several decorations of one area from sharing a name.
         info.Def = new ObjectDef("hunting area inside def " + Counter + "-" + Decorations.Count);
         info.Count = count;
         info.Def.AddItem(decorationType, 1, 1.0f);
         info.Def.SetMinDistance(0.0f);
         info.Def.SetMaxDistance(0.0f);
         info.Def.AddConstraint(AreaEdgeConstraint);
         Decorations.Add(info);
      }

      // places decorations close to the area edge
      public void AddEdgeDecoration(string decorationType, int count)
      {
         ObjectInfo info = new ObjectInfo();
         info.Def = new ObjectDef("hunting area edge def " + Counter + "-" + Decorations.Count);
         info.Count = count;
         info.Def.AddItem(decorationType, 1, 1.0f);
         info.Def.SetMinDistance(0.0f);
         info.Def.SetMaxDistance(0.0f);
         info.Def.AddConstraint(AreaNearEdgeConstraint);
         Decorations.Add(info);
      }

      // builds the area, then fills it; returns whether the area was built
      public bool Place()
      {
         // The area is built before any object is placed because every object definition here is
         // constrained to MainArea. Placement runs whatever Build returns, and the returned flag
         // reports only whether the area itself was built.
         bool built = MainArea.Build();
         // NumAnimals is 0 until a subclass or caller sets it, and then this asks for 0 animals.
         Animals.PlaceInArea(0, MainArea, NumAnimals);
         foreach (ObjectInfo info in Decorations)
         {
            info.Def.PlaceInArea(0, MainArea, info.Count);
         }
         return built;
      }
   }

   public class DeerHuntingArea : HuntingArea
   {
      /// <summary>
      /// The terrain passed to the base constructor is overwritten in every branch below, including
      /// the fallback.
      /// </summary>
      public DeerHuntingArea(string regionName, int count)
         : base("Greek\\forestfloor11_df", "deer")
      {
         NumAnimals = count;

         // Each branch pairs a forest-floor texture with an edge tree type. Greek Inland and the
         // fallback also add either bushes or rocks inside the area.
         if (NoCaseCompare(regionName, "Greek Inland"))
         {
            MainArea.SetTerrainType("Greek\\forestfloor21_df");
            AddEdgeDecoration("TreeGreekOak", RandInt(1, 2));
            AddInsideDecoration(RandInt(0, 1) == 0 ? "Env_GreekBush" : "Env_GreekRocks", RandInt(1, 3));
         }
         else if (NoCaseCompare(regionName, "Celtic Alps"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor41_df");
            AddEdgeDecoration("TreeCeltAlpPine", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Valley"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor44_df");
            AddEdgeDecoration("TreeCeltMaple", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Shore"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor47_df");
            AddEdgeDecoration("TreeCeltBeech", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Egyptian Sand") || NoCaseCompare(regionName, "Egyptian Marsh"))
         {
            MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
            AddEdgeDecoration("TreeEgyptianPalm", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Egyptian Rock"))
         {
            MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
            AddEdgeDecoration("TreeEgyptianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Persian Rock"))
         {
            MainArea.SetTerrainType("Persian\\PersianRock_ForestFloor_df");
            AddEdgeDecoration("TreeEgyptianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Minoan Crete"))
         {
            MainArea.SetTerrainType("Minoan\\forestfloor51_df");
            AddEdgeDecoration("TreeMinoanOlive", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Persian Valley"))
         {
            MainArea.SetTerrainType("Persian\\PersianValley_ForestFloor_df");
            AddEdgeDecoration("TreePersianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Autumn"))
         {
            MainArea.SetTerrainType("Celeste\\AutumnForestFloor44_df");
            AddEdgeDecoration("TreeAutumnMaple", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Northern Tundra"))
         {
            MainArea.SetTerrainType("Celt\\TundraForestFloor51_df");
            AddEdgeDecoration("TreeTundraWillow", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Roman Inland"))
         {
            MainArea.SetTerrainType("Roman\\RomanForestFloor21_df");
            AddEdgeDecoration("TreeRomanPine", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Roman Country"))
         {
            MainArea.SetTerrainType("Roman\\RomanCountryForestFloor01_df");
            AddEdgeDecoration("TreeRomanSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Indian Marsh"))
         {
            MainArea.SetTerrainType("Indian\\ForestFloor01_df");
            AddEdgeDecoration("TreeIndianPalm", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Indian Rocky"))
         {
            MainArea.SetTerrainType("Indian\\ForestFloor02_df");
            AddEdgeDecoration("TreeIndianTeak", RandInt(1, 2));
         }
         else
         {
            // Any region not matched above, including a misspelled name, gets the Greek pine
            // setup.
            MainArea.SetTerrainType("Greek\\forestfloor11_df");
            AddEdgeDecoration("TreeGreekPine", RandInt(1, 2));
            AddInsideDecoration(RandInt(0, 1) == 0 ? "Env_GreekBush" : "Env_GreekRocks", RandInt(1, 3));
         }
      }
   }

   public class GenericHuntingArea : HuntingArea
   {
      /// <summary>
      /// This follows the same region table as DeerHuntingArea but has no Indian Marsh or Indian
      /// Rocky branch, so those regions take the Greek fallback here. A new region needs a branch
      /// in both constructors to look the same for deer and other huntables.
      /// </summary>
      public GenericHuntingArea(string regionName, string huntableName, int count)
         : base("Greek\\forestfloor11_df", huntableName)
      {
         // Set after the base constructor, which leaves NumAnimals at 0.
         NumAnimals = count;

         if (NoCaseCompare(regionName, "Greek Inland"))
         {
            MainArea.SetTerrainType("Greek\\forestfloor21_df");
            AddEdgeDecoration("TreeGreekOak", RandInt(1, 2));
            AddInsideDecoration(RandInt(0, 1) == 0 ? "Env_GreekBush" : "Env_GreekRocks", RandInt(1, 3));
         }
         else if (NoCaseCompare(regionName, "Celtic Alps"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor41_df");
            AddEdgeDecoration("TreeCeltAlpPine", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Valley"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor44_df");
            AddEdgeDecoration("TreeCeltMaple", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Shore"))
         {
            MainArea.SetTerrainType("Celt\\forestfloor47_df");
            AddEdgeDecoration("TreeCeltBeech", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Egyptian Sand") || NoCaseCompare(regionName, "Egyptian Marsh"))
         {
            MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
            AddEdgeDecoration("TreeEgyptianPalm", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Egyptian Rock"))
         {
            MainArea.SetTerrainType("Egyptian\\forestfloor01_df");
            AddEdgeDecoration("TreeEgyptianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Persian Rock"))
         {
            MainArea.SetTerrainType("Persian\\PersianRock_ForestFloor_df");
            AddEdgeDecoration("TreeEgyptianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Minoan Crete"))
         {
            MainArea.SetTerrainType("Minoan\\forestfloor51_df");
            AddEdgeDecoration("TreeMinoanOlive", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Persian Valley"))
         {
            MainArea.SetTerrainType("Persian\\PersianValley_ForestFloor_df");
            AddEdgeDecoration("TreePersianSycamore", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Celtic Autumn"))
         {
            MainArea.SetTerrainType("Celeste\\AutumnForestFloor44_df");
            AddEdgeDecoration("TreeAutumnMaple", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Northern Tundra"))
         {
            MainArea.SetTerrainType("Celt\\TundraForestFloor51_df");
            AddEdgeDecoration("TreeTundraWillow", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Roman Inland"))
         {
            MainArea.SetTerrainType("Roman\\RomanForestFloor21_df");
            AddEdgeDecoration("TreeRomanPine", RandInt(1, 2));
         }
         else if (NoCaseCompare(regionName, "Roman Country"))
         {
            MainArea.SetTerrainType("Roman\\RomanCountryForestFloor01_df");
            AddEdgeDecoration("TreeRomanSycamore", RandInt(1, 2));
         }
         else
         {
            MainArea.SetTerrainType("Greek\\forestfloor11_df");
            AddEdgeDecoration("TreeGreekPine", RandInt(1, 2));
            AddInsideDecoration(RandInt(0, 1) == 0 ? "Env_GreekBush" : "Env_GreekRocks", RandInt(1, 3));
         }
      }
   }

   public struct TerrainData
   {
      /// <summary>
      /// Copying this struct shares its LightingSets list. A default value has every string and the
      /// list null, and RegionType set to Greek.
      /// </summary>
      public string                       BaseMix;
      public string                       ForestMix;
      public string                       ForestType;
      public string                       WaterType;
      public string                       CliffType;
      public string                       Standard01TreeType;
      public string                       Standard02TreeType;
      public string                       Standard2x2TreeType;
      public string                       Alt2x2TreeType;
      public string                       StragglerTreeType;
      public string                       GrassBladesType;
      public string                       ForestTerrainTexture;
      public string                       FishType;
      public string                       PredatorType;
      public string                       DangerousType;
      public string                       HerdableType;
      public string                       HuntableType;
      public int                          SuggestedPredatorNum;
      public int                          SuggestedDangerousNum;
      public int                          SuggestedHerdableNum;
      public int                          SuggestedHuntableNum;
      public string                       BirdType;
      public List <string>                LightingSets;
      public bool                         AllowedInPvP;
      public TerrainPickerRegionType      RegionType;
      public bool                         PlaceHerdablesInSkirmish;
   };

   public enum UnitAttackInfo
   {
      None,
      Melee,
      Ranged,
      Both
   };

   public enum UnitClassType
   {
      Infantry,
      Archery,
      Cavalry,
      Siege,
      Priest,
      Ship
   };

   public enum UnitRoleType
   {
      Basic,
      AntiInfantry,
      AntiArchery,
      AntiCavalry,
      Ranged,
      Heavy,
      Ram,
      RangedSiege,
      Trebuchet,
      HealOnly,
      Unique,
      Convert,
      AntiShip,
      AdvisorUnit,
      Any
   };

   public struct TechLevelSet
   {
      public int PlayerAge;
      /// <summary>
      /// The per-tech fields follow MiscTechType's order, TOW through SPC.
      /// </summary>
      public int TOW_TechLevel;
      public int WAL_TechLevel;
      public int ECO_TechLevel;
      public int ARM_TechLevel;
      public int HAL_TechLevel;
      public int INF_TechLevel;
      public int ARC_TechLevel;
      public int CAV_TechLevel;
      public int NAV_TechLevel;
      public int SIE_TechLevel;
      public int SPC_TechLevel;

      /// <summary>
      /// A struct constructor must assign every field, so a new tech level field needs a line here
      /// or the code will not compile. PlayerAge also starts at defaultLevel.
      /// </summary>
      public TechLevelSet(int defaultLevel)
      {
         PlayerAge = defaultLevel;
         TOW_TechLevel = defaultLevel;
         WAL_TechLevel = defaultLevel;
         ECO_TechLevel = defaultLevel;
         ARM_TechLevel = defaultLevel;
         HAL_TechLevel = defaultLevel;
         INF_TechLevel = defaultLevel;
         ARC_TechLevel = defaultLevel;
         CAV_TechLevel = defaultLevel;
         NAV_TechLevel = defaultLevel;
         SIE_TechLevel = defaultLevel;
         SPC_TechLevel = defaultLevel;
      }
   };

   public struct UnitTechInfo
   {
      public string           UnitType;
      public int              ChampionTech;
      public int              MinAge;
      public FactorySubType   SubType;
      public bool             IsAdvisor;
      public UnitClassType    UnitClass;
      public UnitRoleType     UnitRole;
      public UnitAttackInfo   Attack;

      /// <summary>
      /// As a struct constructor it must assign every field, so adding a field without assigning it
      /// here fails to compile.
      /// </summary>
      public UnitTechInfo(string strUnitType, int nChampionTech, int nMinAge, FactorySubType nSubType, bool bIsAdvisor, UnitClassType nClass, UnitRoleType nRole, UnitAttackInfo nUnitAttackInfo)
      {
         UnitType = strUnitType;
         ChampionTech = nChampionTech;
         MinAge = nMinAge;
         SubType = nSubType;
         IsAdvisor = bIsAdvisor;
         UnitClass = nClass;
         UnitRole = nRole;
         Attack = nUnitAttackInfo;
      }
   };

   public struct FactoryTechInfo
   {
      public string           FactoryType;
      public int              MinAge;
      public FactorySubType   SubType;
      public FactorySubType   UnitProductionType;

      /// <summary>
      /// Like the other tech structs, this constructor must assign every field.
      /// </summary>
      public FactoryTechInfo(string strFactoryType, int nMinAge, FactorySubType nSubType, FactorySubType nUnitProductionType)
      {
         FactoryType = strFactoryType;
         MinAge = nMinAge;
         SubType = nSubType;
         UnitProductionType = nUnitProductionType;      
      }
   };

   public struct MiscTechInfo
   {
      public string                 BuildingType;
      public int                    TechID;
      public int                    MinAge;
      public MiscTechType           TechType;
      public bool                   IsAutoGranted;

      public MiscTechInfo(string strBuildingType, int nTechID, int nMinAge, MiscTechType nTechType, bool bIsAutoGranted)
      {
         BuildingType = strBuildingType;
         TechID = nTechID;
         MinAge = nMinAge;
         TechType = nTechType;
         IsAutoGranted = bIsAutoGranted;
      }
   };

   public struct MilestoneTechInfo
   {
      public string                 MilestoneTech;
      public int                    TechID;

      public MilestoneTechInfo(string strMilestoneTech, int nTechID)
      {
         MilestoneTech = strMilestoneTech;
         TechID = nTechID;   
      }
   };

   // Delegates ------------------------------------------------------------------

   /// <summary>
   /// Delegate for working with units outside the city - handles 8 quadrants of building, working around a given factory
   /// </summary>
   /// <param name="xDir">Heading -1/0/1 for West/Neutral/East</param>
   /// <param name="zDir">Heading -1/0/1 for North/Neutral/South</param>
   /// <param name="index">The number of repeated placements going that direction where 0 is the first</param>
   /// <param name="count">The total number of placements done in this repeated step, where 1 is no repeat</param>
   private delegate void QuadrantPlacement(float xDir, float zDir, int index, int count);

   /// <summary>
   /// Handler to let maps add additional effects to the world from the village conversion
   /// </summary>
   /// <param name="triggerName">name of the trigger that did the conversion</param>
   /// <param name="playerID">player ID of the player who converted</param>
   /// <param name="coop">is this a coop game</param>
   /// <param name="teams">teamwise breakdown of the player IDs for supplimentation of the additional effect</param>
   public delegate void AdditionalTriggerEffectsHandler(string triggerName, int playerID, bool coop, List <List <int>> teams);

   /// <summary>
   /// Handler to get an overwrite for village contents if the center building should be placed in a player controlled starting village
   /// </summary>
   /// <param name="playerID">player ID of the player who will receive the custom village</param>
   /// <param name="units">custom units to place in the starting village</param>
   /// <param name="buildings">custom buildings to place in the starting village</param>
   public delegate void CustomVillageObjectListGetter(int playerID, out List <UtilsCV_ObjectLocationPair> units, out List <UtilsCV_ObjectLocationPair> buildings);
   // End Delegates --------------------------------------------------------------

   /// <summary>
   /// A class that contains information about an object of interest to be placed near a
   /// player town (such as a village).  Use this instead of writing the previous object
   /// location in your map script as a result of the object count.
   /// </summary>
   public class UtilsCV_ObjectLocationPair
   {
      public string ObjectName { get; set; }
      public Vector<float> LocationOffset { get; set; }
      public int ObjectCount { get; set; }
      public float ClusterDistance { get; set; }

      /// <summary>
      /// Construct a default pair
      /// </summary>
      public UtilsCV_ObjectLocationPair()
      {
         // The defaults give an empty name at offset (0, 0), one object and no cluster spread.
         ObjectName = string.Empty;
         LocationOffset = new Vector<float>();
         ObjectCount = 1;
         ClusterDistance = 0;
      }

      /// <summary>
      /// Construct a simple location pair
      /// </summary>
      /// <param name="name">The name of the proto object to spawn</param>
      /// <param name="x">Location offset to spawn on</param>
      /// <param name="z">Location offset to spawn on</param>
      public UtilsCV_ObjectLocationPair(string name, float x, float z)
      {
         ObjectName = name;     
         LocationOffset = new Vector<float> { X=x, Z=z };
         ObjectCount = 1;
         ClusterDistance = 0;
      }

      /// <summary>
      /// Construct a complex location pair
      /// </summary>
      /// <param name="name">The name of the proto object to spawn</param>
      /// <param name="x">Location offset to spawn on</param>
      /// <param name="z">Location offset to spawn on</param>
      /// <param name="count">Number of objects to spawn in each spot</param>
      /// <param name="dist">Maximum distance away from location offset which will accept objects</param>
      public UtilsCV_ObjectLocationPair(string name, float x, float z, int count, float dist)
      {
         ObjectName = name;
         LocationOffset = new Vector<float> { X=x, Z=z };
         ObjectCount = count;
         ClusterDistance = dist;
      }
   };
   /// <summary>
   /// This is a shortcut structure to help coders locate a position in a space between player towns / in a choke,
   /// specified by a pair of overall space percentages and a pair of player IDs for border locations.
   /// This can be used to add content between two villages, or are a good location for neutral content.
   /// Note that this represents a geometric concept - it may be a good location for villages / etc. but isn't
   /// meant to describe that use outside of a separate case.
   /// </summary>
   public class InfluencePoint
   {
      /// <summary>
      /// Influence point x location, in [0.0, 1.0]
      /// </summary>
      public float xFraction;
      
      /// <summary>
      /// Influence point z location, in [0.0, 1.0]
      /// </summary>
      public float zFraction;

      /// <summary>
      /// Construct a point of influence
      /// </summary>
      /// <param name="xFrac">X location, in [0,1]</param>
      /// <param name="zFrac">Z location, in [0,1]</param>
      public InfluencePoint(float xFrac, float zFrac)
      {
         xFraction = xFrac;
         zFraction = zFrac;  
      }
   };

   /// <summary>
   /// Construct a segment with endpoints at (xFrac1, zFrac1) and (xFrac2, zFrac2)
   /// </summary>
   public class InfluenceSegment
   {
      /// <summary>
      /// First segment endpoint x location, in [0.0, 1.0]
      /// </summary>
      public float xFraction1;

      /// <summary>
      /// First segment endpoint z location, in [0.0, 1.0]
      /// </summary>
      public float zFraction1;

      /// <summary>
      /// Second segment endpoint x location, in [0.0, 1.0]
      /// </summary>
      public float xFraction2;

      /// <summary>
      /// Second segment endpoint z location, in [0.0, 1.0]
      /// </summary>
      public float zFraction2;

      /// <summary>
      /// Construct a segment with endpoints at (xFrac1, zFrac1) and (xFrac2, zFrac2)
      /// </summary>
      /// <param name="xFrac1">first endpoint x location, in [0.0, 1.0]</param>
      /// <param name="zFrac1">first endpoint z location, in [0.0, 1.0]</param>
      /// <param name="xFrac2">second endpoint x location, in [0.0, 1.0]</param>
      /// <param name="zFrac2">second endpoint z location, in [0.0, 1.0]</param>
      public InfluenceSegment(float xFrac1, float zFrac1, float xFrac2, float zFrac2)
      {
         xFraction1 = xFrac1;
         zFraction1 = zFrac1;
         xFraction2 = xFrac2;
         zFraction2 = zFrac2;
      }

      /// <summary>
      /// Get the midpoint of this influence segment
      /// </summary>
      public void GetMidpoint(out float xMid, out float zMid)
      {
         GetPoint (0.5f, out xMid, out zMid);
      }

      /// <summary>
      /// Get a point along the segment.
      /// This is the percent of dimension within the segement span, NOT the full size of the map.
      /// This will get the span in the dimension, modulate by the percent, then translate into the starting point to give final coords.
      /// </summary>
      /// <param name="percent"></param>
      /// <param name="xMid"></param>
      /// <param name="zMid"></param>
      public void GetPoint(float percent, out float xMid, out float zMid)
      {
         // A percent of 0 gives the first endpoint and 1 gives the second. Values outside [0, 1]
         // are not clamped and extend the line past its ends. Example: from (0.2, 0.4) to (0.6,
         // 0.8) with percent 0.25 gives (0.3, 0.5).
         xMid = xFraction1 + ((xFraction2 - xFraction1) * percent);
         zMid = zFraction1 + ((zFraction2 - zFraction1) * percent);
      }
   };

   /// <summary>
   /// Data for each AI that's in the game.
   /// </summary>
   class mapLoaderAISettings
   {
      /// <summary>
      /// Until set, the name reads "invalid" and every numeric setting is 0.
      /// </summary>
      public string      settingAIName                 = "invalid";
      public int         settingAICiv                  = 0;
      public int         settingAIDifficulty           = 0;
      public int         settingAIFocus                = 0;
      public int         settingAIStrategy             = 0;
      public int         settingAIID                   = 0;
   }

   enum buildTerrainSettings
   {
      eDontBuild           = 0,
      eBuildIndividual     = 1,
      eBuildAllAreas       = 2,
      /// <summary>
      /// The trailing member takes the next value, 3, which equals the number of real settings.
      /// This holds only while it stays last.
      /// </summary>
      eNumBuildTerrainTypes
   };

   enum mapLoaderGameModeTypes
   {
      eSkirmishHall        = 0,
      eUnrankedPvP         = 1,
      eRankedPvP           = 2,
      eFFAPvP              = 3,
      /// <summary>
      /// The trailing count member is 4 and must stay last.
      /// </summary>
      eNumGameModeTypes
   };

   enum mapLoaderAIDifficultySettings
   {
      eWeakDifficulty      = 0,
      eStandardDifficulty  = 1,
      eStrongDifficulty    = 2,
      eFierceDifficulty    = 3,
      eUnstoppableDifficulty = 4,
      /// <summary>
      /// The trailing count member is 5 and must stay last.
      /// </summary>
      eNumberAIDifficultySettings
   };

   enum mapLoaderMapTypes
   {
      eOasisMapType                          = 0,
      eCoastalMapType                        = 1,
      eBlackForestMapType                    = 2,
      eEqualFootingMapType                   = 3,
      eBigIslandMapType                      = 4,
      eDuelingIslandsMapType                 = 5,
      eTreasureIslandMapType                 = 6,
      eShelteredPassMapType                  = 7,
      eMountainCrossingMapType               = 8,
      eKingOfTheHillMapType                  = 9,
      eBanditCanyonMapType                   = 10,
      eArabiaMapType                         = 11,
      eWoodlandMazeMapType                   = 12,
      eWetlandsMapType                       = 13,
      eFertileValleyMapType                  = 14,
      eGoldRushMapType                       = 15,
      eNoMansLandMapType                     = 16,
      eResourceWarMapType                    = 17,
      eSwampPassMapType                      = 18,
      eHighlandsMapType                      = 19,
      eGreatLakeMapType                      = 20,
      eMarshlandsMapType                     = 21,
      ePersianQuarriesMapType                = 22,
      eWildwoodsMapType                      = 23,
      eBabylonianBasinMapType                = 24,
      eSavannahMapType                       = 25,
      eNewInlandMapType                      = 26,
      eTwizzletopMountainMapType             = 27,
      eLowlandGrovesMapType                  = 28,
      eWateringHoleMapType                   = 29,
      eGhostLakeMapType                      = 30,
      eTundraMapType                         = 31,
      eTinyMapType                           = 32,
      eConnectedRiversMapType                = 33,
      eAcropolisMapType                      = 34,
      eBanditHideoutMapType                  = 35,
      eCampLagoonMapType                     = 36,
      eFourLakesMapType                      = 37,
      eHillFortMapType                       = 38,
      eOverpassMapType                       = 39,
      eRiverNileMapType                      = 40,
      eSpiralValleyMapType                   = 41,
      eTeutoburgForestMapType                = 42,
      eGrasslandsMapType                     = 43,
      eRandomMapType                         = 44,
      /// <summary>
      /// The trailing count member is 45, one past eRandomMapType. New map types go before it with
      /// the next number, 45.
      /// </summary>
      eNumberMapLoaderMapTypes
   };

   enum mapLoaderVictoryConditions
   {
      eVictoryAllUnitsDestroyed  = 0,
      eVictoryTownHallsDestroyed = 1,
      eVictoryWonder             = 2,
      /// <summary>
      /// The trailing count member is 3 and must stay last.
      /// </summary>
      eNumberMapLoaderVictoryConditionTypes
   };

   enum mapResourceOptions
   {
      eMapResourcesLow     = 0,
      eMapResourcesNormal  = 1,
      eMapResourcesHigh    = 2,
      eMapResourcesRandom  = 3,
      /// <summary>
      /// The trailing count member is 4 and counts eMapResourcesRandom as an option.
      /// </summary>
      eNumberMapResourceOptions
   };

   enum mapMineSizes
   {
      eSmallMine           = 0,
      eMediumMine          = 1,
      eLargeMine           = 2,
      eHugeMine            = 3,
      eMaxMine             = 4,
      /// <summary>
      /// The trailing count member is 5 and counts eMaxMine as a size.
      /// </summary>
      eNumMapMines
   };

   public enum timeOfDay
   {
       eTimeOfDayRandom,
       eTimeOfDayMorning,
       eTimeOfDayNoon,
       eTimeOfDayEvening
   };

   public enum UtilsCV_VillageType
   {
       Balanced,
       Infantry,
       Ranged,
       Cavalry,
       Siege,
       Econ,
       Priest
   };

   public enum UtilsCV_VillageSize
   {
       Tiny,
       Small,
       Large,
       Huge
   };

   /// <summary>
   /// Data blob for all of the top level settings
   /// </summary>
   class mapLoaderSettings
   {
      /// <summary>
      /// The map type is stored as an int holding a mapLoaderMapTypes value cast to int. Any int
      /// fits, including values with no name.
      /// </summary>
      public      int         settingMapType                   = (int)mapLoaderMapTypes.eOasisMapType;
      public      int         settingMapSize                   = 0;
      public      int         settingMapResources              = 0;
      public      int         settingMapReveal                 = 0;
      public      int         settingStartingResources         = 0;
      public      int         settingVictoryCondition          = 0;
      public      int         settingNumPlayersHumanTeam       = 0;
      public      int         settingRewards                   = 0;
      public      int         settingFormation                 = 0;
      public      int         settingAIAllies                  = 0;
      public      int         settingAIOpponents               = 0;
      public      int         settingAgeCap                    = 0;

      public      int         settingNumTeams                  = 0;
      public      int         settingNumPlayersPerTeam         = 0;
      public      int         settingGameMode                  = (int)mapLoaderGameModeTypes.eSkirmishHall;

      public mapLoaderAISettings[,]  aiSettings;

      /// <summary>
      /// aiSettings is indexed [team, slot within team] and sized numTeams by numPlayersPerTeam.
      /// </summary>
      public mapLoaderSettings(int numTeams, int numPlayersPerTeam)
      {
         settingNumTeams = numTeams;
         settingNumPlayersPerTeam = numPlayersPerTeam;
         settingGameMode = (int)mapLoaderGameModeTypes.eSkirmishHall;

         // init AI array
         aiSettings = new mapLoaderAISettings[settingNumTeams, settingNumPlayersPerTeam];
         // Fills every cell, so no entry is left null. With zero teams or zero players per team
         // the loops do nothing. A negative count makes the array creation above throw.
         for (int i = 0; i < settingNumTeams; i++)
         {
             for (int j = 0; j < settingNumPlayersPerTeam; j++)
             {
                 aiSettings[i, j] = new mapLoaderAISettings();
             }
         }
      }
   };
}
