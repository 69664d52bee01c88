/*
 * Fills terrainList with 25 terrain presets, keyed by display name, and animalList with one animal
 * pool for each of the three regions: Greek, Egypt and Celt. Each preset is a TerrainData object.
 * It names the texture mixes, forest, water and cliff types, five tree slots, grass and
 * forest-floor textures, one animal of each role with a suggested count, a lighting-set list, a
 * PvP flag and a region. The region tag is the only link from a preset to the animalList entry of
 * the same region, and each pool's exclude lists name presets by their terrainList keys. All the
 * work happens in one method, which only adds entries.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Adds every terrain preset first and then the three region pools. The pools' exclude lists
    /// are plain strings that are never checked against terrainList, so a misspelled or renamed key
    /// in either place silently stops matching. Each terrainList.Add and animalList.Add call uses a
    /// key that no other call in this method uses.
    /// </summary>
    public void InitializeTerrainPicker()
    {
        // A single List object is built here and assigned, as the same reference, to every preset
        // that sets LightingSets = lightingMostSets. That is 20 of the 25 presets. Minoan Crete,
        // Celtic Alps, Northern Snow, Persian Valley and Northern Tundra each build their own new
        // list. A change made to this list through one preset's LightingSets therefore shows up in
        // all 20 sharing presets, unless TerrainData stores a copy.
        List<string> lightingMostSets = new List<string>(new string[] 
        { 
            "Morning",
            "Noon",
            "Afternoon",
            "Evening"
        });

        // Uses Greek pine in all five tree slots and Cow as both DangerousType and HerdableType,
        // with a count of 2 for each. Greek Inland, Minoan Crete and Roman Country repeat this
        // Cow/Cow pairing. Region Greek ties it to the Greek pool, where the WolfBlack and Goat
        // entries exclude it by this exact key.
        terrainList.Add("Greek Coast", new TerrainData{
            // objects
            BaseMix = "GreekCoast",
            ForestMix = "GreekCoastForestFloor",
            ForestType = "Greek Coast Forest",
            WaterType = "Greek Coast",
            CliffType = "Greek Coast",
            Standard01TreeType = "TreeGreekPine",
            Standard02TreeType = "TreeGreekPine",
            Standard2x2TreeType = "TreeGreekPine2x2",
            Alt2x2TreeType = "TreeGreekPine2x2",
            StragglerTreeType = "TreeGreekPine",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Greek\\forestfloor11_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Cow",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Matches Greek Coast in every field except three. BaseMix is "GreekIsles", WaterType is
        // its own "Greek Isles" type, and DangerousType is Boar instead of Cow. The key "Greek
        // Isles" appears twice in some Greek-pool exclude lists. Going by the shown entries, that
        // changes no outcome, since a name that is listed once already counts as excluded.
        terrainList.Add("Greek Isles", new TerrainData{
            // objects
            BaseMix = "GreekIsles",
            ForestMix = "GreekCoastForestFloor",
            ForestType = "Greek Coast Forest",
            WaterType = "Greek Isles",
            CliffType = "Greek Coast",
            Standard01TreeType = "TreeGreekPine",
            Standard02TreeType = "TreeGreekPine",
            Standard2x2TreeType = "TreeGreekPine2x2",
            Alt2x2TreeType = "TreeGreekPine2x2",
            StragglerTreeType = "TreeGreekPine",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Greek\\forestfloor11_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Same as Greek Isles except for BaseMix and the Greek Coast water. Wildwoods Forest and
        // Selmevo DarkGround reuse this BaseMix.
        terrainList.Add("Greek Rocky", new TerrainData{
            // objects
            BaseMix = "GreekRocky",
            ForestMix = "GreekCoastForestFloor",
            ForestType = "Greek Coast Forest",
            WaterType = "Greek Coast",
            CliffType = "Greek Coast",
            Standard01TreeType = "TreeGreekPine",
            Standard02TreeType = "TreeGreekPine",
            Standard2x2TreeType = "TreeGreekPine2x2",
            Alt2x2TreeType = "TreeGreekPine2x2",
            StragglerTreeType = "TreeGreekPine",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Greek\\forestfloor11_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Switches the whole tree set to Greek oak and uses its own forest floor, forest, water
        // and cliff types with the texture forestfloor21_df. The Greek Coast presets use
        // forestfloor11_df instead. The animals match Greek Coast, including Cow in both the
        // dangerous and herdable roles. Forest type "Greek Inland Forest" and the TreeGreekOak
        // types are reused later by Marshlands Marsh.
        terrainList.Add("Greek Inland", new TerrainData{
            // objects
            BaseMix = "GreekInland",
            ForestMix = "GreekInlandForestFloor",
            ForestType = "Greek Inland Forest",
            WaterType = "Greek Inland",
            CliffType = "Greek Inland",
            Standard01TreeType = "TreeGreekOak",
            Standard02TreeType = "TreeGreekOak",
            Standard2x2TreeType = "TreeGreekOak2x2",
            Alt2x2TreeType = "TreeGreekOak2x2",
            StragglerTreeType = "TreeGreekOak",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Greek\\forestfloor21_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Cow",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Mixes Minoan olive trees with an Egyptian palm in the Standard02 slot and uses the Egypt
        // grass blades, but its region is still Greek. Its own five-entry lighting list is the
        // shared four sets with "MinoanMorning" inserted second. The order is Morning,
        // MinoanMorning, Afternoon, Noon, Evening, so Afternoon now comes before Noon. Every
        // exclude list in the Greek pool that names the Greek Coast family also names Minoan
        // Crete.
        terrainList.Add("Minoan Crete", new TerrainData{
            // objects
            BaseMix = "MinoanCrete",
            ForestMix = "MinoanCreteForestFloor",
            ForestType = "Minoan Crete Forest",
            WaterType = "Minoan Crete",
            CliffType = "Minoan Crete",
            Standard01TreeType = "TreeMinoanOlive",
            Standard02TreeType = "TreeEgyptianPalm",
            Standard2x2TreeType = "TreeMinoanOlive2x2",
            Alt2x2TreeType = "TreeMinoanOlive2x2",
            StragglerTreeType = "TreeMinoanOlive",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Minoan\\forestfloor51_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Cow",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = new List<string>(new string[] 
            { 
                "Morning",
                "MinoanMorning",
                "Afternoon",
                "Noon",
                "Evening"
            }),
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });

        // Egyptian Sand is the only preset that uses the "Egyptian Oasis" water. Its own predator
        // and dangerous counts are 1 Lion and 1 Elephant. In the Egypt pool, by contrast, Lion is
        // suggested at 2 while Elephant stays at 1. It pairs palm trees (Standard01, 2x2 and
        // straggler) with sycamore trees (Standard02 and Alt2x2), the same split that Egyptian
        // Marsh uses.
        terrainList.Add("Egyptian Sand", new TerrainData{
            // objects
            BaseMix = "EgyptianSand",
            ForestMix = "EgyptianPalmForestFloor",
            ForestType = "Egyptian Palm Forest",
            WaterType = "Egyptian Oasis",
            CliffType = "Egyptian Desert",
            Standard01TreeType = "TreeEgyptianPalm",
            Standard02TreeType = "TreeEgyptianSycamore",
            Standard2x2TreeType = "TreeEgyptianPalm2x2",
            Alt2x2TreeType = "TreeEgyptianSycamore2x2",
            StragglerTreeType = "TreeEgyptianPalm",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Egyptian\\forestfloor01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Lion",
            SuggestedPredatorNum = 1,
            DangerousType = "Elephant",
            SuggestedDangerousNum = 1,
            HerdableType = "Goat",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Differs from Egyptian Sand only in BaseMix, in the "Egyptian Nile" water (which Egyptian
        // Rock also uses), and in a predator of Crocodile with a count of 2 instead of Lion with a
        // count of 1. The Egypt pool keeps Crocodile for this preset, because Crocodile's exclude
        // list names only the two Indian presets.
        terrainList.Add("Egyptian Marsh", new TerrainData{
            // objects
            BaseMix = "EgyptianMarsh",
            ForestMix = "EgyptianPalmForestFloor",
            ForestType = "Egyptian Palm Forest",
            WaterType = "Egyptian Nile",
            CliffType = "Egyptian Desert",
            Standard01TreeType = "TreeEgyptianPalm",
            Standard02TreeType = "TreeEgyptianSycamore",
            Standard2x2TreeType = "TreeEgyptianPalm2x2",
            Alt2x2TreeType = "TreeEgyptianSycamore2x2",
            StragglerTreeType = "TreeEgyptianPalm",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Egyptian\\forestfloor01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Crocodile",
            SuggestedPredatorNum = 2,
            DangerousType = "Elephant",
            SuggestedDangerousNum = 1,
            HerdableType = "Goat",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Carries an Indian name but the Egypt region tag, so it draws from the Egypt pool. There,
        // Crocodile, Rhino, Elephant and Hippopotamus all exclude it, while CrocodileMarsh, Tiger
        // and ElephantAsian exclude the Egyptian and Persian presets instead. Its own fields
        // already name the Indian variants: CrocodileMarsh, ElephantAsian and CowIndian. It splits
        // palm and bamboo across the tree slots in the same pattern that the Egyptian
        // palm/sycamore presets use.
        terrainList.Add("Indian Marsh", new TerrainData{
            // objects
            BaseMix = "IndianMarsh",
            ForestMix = "IndianMarshForestFloor",
            ForestType = "Indian Palm Forest",
            WaterType = "Indian Marsh",
            CliffType = "Indian Marsh",
            Standard01TreeType = "TreeIndianPalm",
            Standard02TreeType = "TreeIndianBamboo",
            Standard2x2TreeType = "TreeIndianPalm2x2",
            Alt2x2TreeType = "TreeIndianBamboo2x2",
            StragglerTreeType = "TreeIndianPalm",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Indian\\forestfloor01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "CrocodileMarsh",
            SuggestedPredatorNum = 2,
            DangerousType = "ElephantAsian",
            SuggestedDangerousNum = 2,
            HerdableType = "CowIndian",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Uses Indian teak in all five tree slots and Tiger as its predator. Tiger's pool entry
        // excludes only the five Egyptian and Persian presets, so Tiger is kept here. Like Indian
        // Marsh, it is tagged with the Egypt region and has its own water and cliff types. Its
        // HuntableType is Deer, while Indian Marsh uses Gazelle.
        terrainList.Add("Indian Rocky", new TerrainData{
            // objects
            BaseMix = "IndianRocky",
            ForestMix = "IndianRockyForestFloor",
            ForestType = "Indian Teak Forest",
            WaterType = "Indian Rocky",
            CliffType = "Indian Rocky",
            Standard01TreeType = "TreeIndianTeak",
            Standard02TreeType = "TreeIndianTeak",
            Standard2x2TreeType = "TreeIndianTeak2x2",
            Alt2x2TreeType = "TreeIndianTeak2x2",
            StragglerTreeType = "TreeIndianTeak",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Indian\\forestfloor02_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Tiger",
            SuggestedPredatorNum = 2,
            DangerousType = "ElephantAsian",
            SuggestedDangerousNum = 2,
            HerdableType = "CowIndian",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Uses Egyptian sycamore in every tree slot but keeps "Egyptian Palm Forest Floor" as its
        // ForestMix while switching ForestType to the sycamore forest. Goat fills both the
        // dangerous and the herdable role, with 2 of each. Persian Rock reuses this tree set and
        // the same Goat pairing, raising the dangerous Goat count to 3.
        terrainList.Add("Egyptian Rock", new TerrainData{
            // objects
            BaseMix = "EgyptianRock",
            ForestMix = "EgyptianPalmForestFloor",
            ForestType = "Egyptian Sycamore Forest",
            WaterType = "Egyptian Nile",
            CliffType = "Egyptian Desert",
            Standard01TreeType = "TreeEgyptianSycamore",
            Standard02TreeType = "TreeEgyptianSycamore",
            Standard2x2TreeType = "TreeEgyptianSycamore2x2",
            Alt2x2TreeType = "TreeEgyptianSycamore2x2",
            StragglerTreeType = "TreeEgyptianSycamore",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Egyptian\\forestfloor01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Lion",
            SuggestedPredatorNum = 1,
            DangerousType = "Goat",
            SuggestedDangerousNum = 2,
            HerdableType = "Goat",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Splits maple and pine across the slots. Maple fills Standard01, Standard2x2 and the
        // straggler, and pine fills Standard02 and Alt2x2. Going by the Celt pool's exclude lists,
        // this preset keeps Bear, Wolf, WolfBrown and WolfBlack as predators, only Sheep as
        // herdable, and only DeerCelt as huntable. Those choices line up with its own Wolf, Sheep
        // and DeerCelt fields.
        terrainList.Add("Celtic Valley", new TerrainData{
            // objects
            BaseMix = "CelticValley",
            ForestMix = "CelticValleyForestFloor",
            ForestType = "Celtic Valley Forest",
            WaterType = "Celtic Valley",
            CliffType = "Celtic Valley",
            Standard01TreeType = "TreeCeltMaple",
            Standard02TreeType = "TreeCeltPine",
            Standard2x2TreeType = "TreeCeltMaple2x2",
            Alt2x2TreeType = "TreeCeltPine2x2",
            StragglerTreeType = "TreeCeltMaple",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Celt\\ForestFloor44_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "BoarAlpine",
            SuggestedDangerousNum = 2,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerCelt",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Raven",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Uses maple in every tree slot, and Env_Owl as the bird, which no other preset uses.
        // Celtic Shore is excluded from the same Celt-pool predator entries as Celtic Valley, so
        // both keep the same four predators. Unlike Celtic Valley, it is absent from SheepBrown's
        // exclude list and keeps SheepBrown alongside Sheep.
        terrainList.Add("Celtic Shore", new TerrainData{
            // objects
            BaseMix = "CelticShore",
            ForestMix = "CelticShoreForestFloor",
            ForestType = "Celtic Shore Forest",
            WaterType = "Celtic Shore",
            CliffType = "Celtic Shore",
            Standard01TreeType = "TreeCeltMaple",
            Standard02TreeType = "TreeCeltMaple",
            Standard2x2TreeType = "TreeCeltMaple2x2",
            Alt2x2TreeType = "TreeCeltMaple2x2",
            StragglerTreeType = "TreeCeltMaple",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Celt\\ForestFloor47_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "BoarAlpine",
            SuggestedDangerousNum = 2,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerCelt",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Owl",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Uses alpine variants throughout: alpine pine and bare trees, WolfAlpine, BoarAlpine with
        // a count of 1, and DeerAlpine. The straggler slot takes the bare tree, not the Standard01
        // tree. It gets its own list of three CeltAlps lighting sets plus Evening. Northern Snow
        // and Northern Tundra repeat the same four names, but each builds a separate List object,
        // so changing one list does not change the others. Going by the Celt-pool exclude lists,
        // its predators are WolfAlpine, WolfBrown, WolfBlack, BearPolar and Lynx.
        terrainList.Add("Celtic Alps", new TerrainData{
            // objects
            BaseMix = "CelticAlps",
            ForestMix = "CeltAlpForestFloor",
            ForestType = "Celtic Alps Forest",
            WaterType = "Alps Lake",
            CliffType = "Celtic Alps",
            Standard01TreeType = "TreeCeltAlpPine",
            Standard02TreeType = "TreeCeltBare",
            Standard2x2TreeType = "TreeCeltAlpPine2x2",
            Alt2x2TreeType = "TreeCeltBare2x2",
            StragglerTreeType = "TreeCeltBare",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Celt\\NorthernSnow_Snow5_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "WolfAlpine",
            SuggestedPredatorNum = 2,
            DangerousType = "BoarAlpine",
            SuggestedDangerousNum = 1,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerAlpine",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Raven",
            // sets
            LightingSets = new List<string>(new string[] 
            { 
                "CeltAlps_BrightAfternoon",
                "CeltAlps_CloudyAfternoon",
                "CeltAlps_Sunset",
                "Evening"
            }),
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Borrows the Egyptian sycamore trees and the Egypt grass blades under the Egypt region,
        // paired with its own Persian forest floor, forest, lake and cliff. Goat is dangerous with
        // a count of 3 and herdable with a count of 2, and the bird is Env_Falcon. In the Egypt
        // pool, Camel, CrocodileMarsh, Tiger and ElephantAsian exclude it, so its huntable choice
        // there is Gazelle alone.
        terrainList.Add("Persian Rock", new TerrainData{
            // objects
            BaseMix = "PersianRock",
            ForestMix = "PersianRockForestFloor",
            ForestType = "Persian Rock Forest",
            WaterType = "Persian Lake",
            CliffType = "Persian Rock",
            Standard01TreeType = "TreeEgyptianSycamore",
            Standard02TreeType = "TreeEgyptianSycamore",
            Standard2x2TreeType = "TreeEgyptianSycamore2x2",
            Alt2x2TreeType = "TreeEgyptianSycamore2x2",
            StragglerTreeType = "TreeEgyptianSycamore",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Persian\\PersianRock_ForestFloor_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Lion",
            SuggestedPredatorNum = 1,
            DangerousType = "Goat",
            SuggestedDangerousNum = 3,
            HerdableType = "Goat",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Falcon",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });
        // Uses birch and Ulmaceae trees, and the straggler slot takes the Ulmaceae tree (the
        // Standard02 type) rather than the Standard01 birch. Rhino with a count of 1 is its
        // predator and Hippopotamus with a count of 2 is its dangerous animal. Both match
        // Egypt-pool entries whose exclude lists name only the two Indian presets, so both stay
        // available to it.
        terrainList.Add("Meso Valley", new TerrainData{
            // objects
            BaseMix = "MesoValley",
            ForestMix = "MesoValleyForestFloor",
            ForestType = "Meso Valley Forest",
            WaterType = "Meso Valley",
            CliffType = "Meso Valley",
            Standard01TreeType = "TreeBirch",
            Standard02TreeType = "TreeUlmaceae",
            Standard2x2TreeType = "TreeBirch2x2",
            Alt2x2TreeType = "TreeUlmaceae2x2",
            StragglerTreeType = "TreeUlmaceae",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Persian\\MesoValley_ForestFloor_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Rhino",
            SuggestedPredatorNum = 1,
            DangerousType = "Hippopotamus",
            SuggestedDangerousNum = 2,
            HerdableType = "Goat",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Falcon",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Egypt
        });

        // This preset is the first with AllowedInPvP set to false. The others are Northern Snow,
        // Marshlands Marsh, Wildwoods Forest and Selmevo DarkGround, so 20 of the 25 presets allow
        // PvP. It pairs cypress with stone pine and is tagged Greek. No Greek-pool exclude list
        // names it, and Pig is therefore kept for it.
        terrainList.Add("CT_INVian Country", new TerrainData{
            // objects
            BaseMix = "CT_INVianCountry",
            ForestMix = "CT_INVianCountryForestFloor",
            ForestType = "CT_INV CT_INVia Forest",
            WaterType = "CT_INVy Lake",
            CliffType = "CT_INVy Cliff",
            Standard01TreeType = "TreeCypress",
            Standard02TreeType = "TreeStonePine",
            Standard2x2TreeType = "TreeCypress2x2",
            Alt2x2TreeType = "TreeStonePine2x2",
            StragglerTreeType = "TreeCypress",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "CT_INV\\ForestFloor1_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = false,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Uses snow pine in every tree slot and has its own four-entry Alps-style lighting list.
        // It is tagged Celt with PvP disabled. Going by the Celt pool, its predators narrow to
        // WolfAlpine, BearPolar and Lynx, since Bear, Wolf, WolfBrown and WolfBlack all exclude
        // it. Its herdables narrow to Sheep and its huntables to DeerCelt.
        terrainList.Add("Northern Snow", new TerrainData{
            // objects
            BaseMix = "NorthernSnow",
            ForestMix = "NorthernSnowForestFloor",
            ForestType = "Northern Snow Forest",
            WaterType = "Northern Snow",
            CliffType = "Northern Snow",
            Standard01TreeType = "TreeSnowPine",
            Standard02TreeType = "TreeSnowPine",
            Standard2x2TreeType = "TreeSnowPine2x2",
            Alt2x2TreeType = "TreeSnowPine2x2",
            StragglerTreeType = "TreeSnowPine",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Celt\\NorthernSnow_Snow4_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "WolfAlpine",
            SuggestedPredatorNum = 2,
            DangerousType = "BoarAlpine",
            SuggestedDangerousNum = 1,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerAlpine",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Raven",
            // sets
            LightingSets = new List<string>(new string[] 
            { 
                "CeltAlps_BrightAfternoon",
                "CeltAlps_CloudyAfternoon",
                "CeltAlps_Sunset",
                "Evening"
            }),
            AllowedInPvP = false,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Assembles its types from other regions' types. It takes the Jungle01 mixes and texture,
        // the Greek Inland forest and oak, Ulmaceae as its second tree, and Celtic Valley water
        // and cliff, all under the Greek region with PvP off. Its own predator is Crocodile with a
        // count of 2, while the Greek pool offers only wolves. Pig's exclude list names it,
        // leaving Cow, Goat and SheepBrown as Greek-pool herdables.
        terrainList.Add("Marshlands Marsh", new TerrainData{
            // objects
            BaseMix = "Jungle01_ForestFloor",
            ForestMix = "Jungle01ForestFloor",
            ForestType = "Greek Inland Forest",
            WaterType = "Celtic Valley",
            CliffType = "Celtic Valley",
            Standard01TreeType = "TreeGreekOak",
            Standard02TreeType = "TreeUlmaceae",
            Standard2x2TreeType = "TreeGreekOak2x2",
            Alt2x2TreeType = "TreeUlmaceae2x2",
            StragglerTreeType = "TreeGreekOak",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Jungle01\\j01_grass01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Crocodile",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 3,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = false,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Repeats Greek Rocky field for field except two. ForestTerrainTexture is
        // "greek\\grass32_df", in a lower-case folder, instead of the forest-floor texture, and
        // AllowedInPvP is false. The Greek pool's Pig entry names it, so its pool herdables match
        // those of Marshlands Marsh.
        terrainList.Add("Wildwoods Forest", new TerrainData{
            // objects
            BaseMix = "GreekRocky",
            ForestMix = "GreekCoastForestFloor",
            ForestType = "Greek Coast Forest",
            WaterType = "Greek Coast",
            CliffType = "Greek Coast",
            Standard01TreeType = "TreeGreekPine",
            Standard02TreeType = "TreeGreekPine",
            Standard2x2TreeType = "TreeGreekPine2x2",
            Alt2x2TreeType = "TreeGreekPine2x2",
            StragglerTreeType = "TreeGreekPine",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "greek\\grass32_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = false,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Keeps the GreekRocky base, the Greek Coast forest mix and water, and Greek animals. It
        // swaps in the "Celtic Valley dark ground" cliff, bare Celt trees for the first three tree
        // slots, red maple for Alt2x2 and the straggler, and Env_CeltGrassAlpsShore grass, which
        // no other preset uses. No Greek-pool exclude list names it, so every Greek pool entry
        // stays available to it.
        terrainList.Add("Selmevo DarkGround", new TerrainData{
            // objects
            BaseMix = "GreekRocky",
            ForestMix = "GreekCoastForestFloor",
            ForestType = "Greek Coast Forest",
            WaterType = "Greek Coast",
            CliffType = "Celtic Valley dark ground",
            Standard01TreeType = "TreeCeltBare",
            Standard02TreeType = "TreeCeltBare",
            Standard2x2TreeType = "TreeCeltBare",
            Alt2x2TreeType = "WU_TreeCeltMapleRed",
            StragglerTreeType = "WU_TreeCeltMapleRed",
            GrassBladesType = "Env_CeltGrassAlpsShore",
            ForestTerrainTexture = "Selmevo\\dirt_sand06or_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Wolf",
            SuggestedPredatorNum = 2,
            DangerousType = "Boar",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = false,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Uses autumn tree variants and animals that no other preset uses as their own: WolfBlack,
        // Bear, SheepBrown and DeerRed. The Celt pool is arranged around it. DeerCelt excludes
        // only this preset, DeerRed excludes every other Celt preset, and Wolf, WolfAlpine,
        // BearPolar and Lynx all exclude it. That leaves Bear, WolfBrown and WolfBlack as its pool
        // predators.
        terrainList.Add("Celtic Autumn", new TerrainData{
            // objects
            BaseMix = "CelticAutumn",
            ForestMix = "CelticAutumnForestFloor",
            ForestType = "Celtic Autumn Forest",
            WaterType = "Celtic Autumn",
            CliffType = "Celtic Autumn",
            Standard01TreeType = "TreeAutumnMaple",
            Standard02TreeType = "TreeAutumnPine",
            Standard2x2TreeType = "TreeAutumnMaple2x2",
            Alt2x2TreeType = "TreeAutumnPine2x2",
            StragglerTreeType = "TreeAutumnMaple",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Selmevo\\AutumnForestFloor44_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "WolfBlack",
            SuggestedPredatorNum = 2,
            DangerousType = "Bear",
            SuggestedDangerousNum = 2,
            HerdableType = "SheepBrown",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerRed",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Raven",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Persian-named, but tagged Greek, so the Greek pool supplies its animals. Wolf, Cow and
        // Pig exclude it there. Its own lighting list is the three CeltAlps sets followed by
        // "MinoanMorning", with no Evening. Its own Bear count of 3 is the highest dangerous count
        // in the table, a value that only Boar in Marshlands Marsh and Goat in Persian Rock also
        // reach.
        terrainList.Add("Persian Valley", new TerrainData{
            // objects
            BaseMix = "PersianValley",
            ForestMix = "PersianValleyForestFloor",
            ForestType = "Persian Valley Forest",
            WaterType = "Persian Valley",
            CliffType = "Persian Valley",
            Standard01TreeType = "TreePersianSycamore",
            Standard02TreeType = "TreePersianUlmaceae",
            Standard2x2TreeType = "TreePersianSycamore2x2",
            Alt2x2TreeType = "TreePersianUlmaceae2x2",
            StragglerTreeType = "TreePersianSycamore",
            GrassBladesType = "Env_EgyptGrassBlades",
            ForestTerrainTexture = "Persian\\PersianValley_ForestFloor_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "Lion",
            SuggestedPredatorNum = 1,
            DangerousType = "Bear",
            SuggestedDangerousNum = 3,
            HerdableType = "SheepBrown",
            SuggestedHerdableNum = 2,
            HuntableType = "Gazelle",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Falcon",
            // sets
            LightingSets = new List<string>(new string[] 
            { 
                "CeltAlps_BrightAfternoon",
                "CeltAlps_CloudyAfternoon",
                "CeltAlps_Sunset",
                "MinoanMorning"
            }),
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Here BearPolar is the predator with a count of 2, and WolfAlpine drops to the dangerous
        // role with a count of 1. The willow fills the straggler slot, and the cliff is reused
        // from Northern Snow. Going by the Celt pool, it keeps Bear, WolfAlpine, Wolf, BearPolar
        // and Lynx as predators, since only WolfBrown and WolfBlack exclude it. Its huntable is
        // DeerCelt.
        terrainList.Add("Northern Tundra", new TerrainData{
            // objects
            BaseMix = "NorthernTundra",
            ForestMix = "NorthernTundraForestFloor",
            ForestType = "Northern Tundra Forest",
            WaterType = "Northern Tundra Lake",
            CliffType = "Northern Snow",
            Standard01TreeType = "TreeTundraBirch",
            Standard02TreeType = "TreeTundraWillow",
            Standard2x2TreeType = "TreeTundraBirch2x2",
            Alt2x2TreeType = "TreeTundraWillow2x2",
            StragglerTreeType = "TreeTundraWillow",
            GrassBladesType = "Env_CeltGrassAlps",
            ForestTerrainTexture = "Celt\\TundraForestFloor51_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "BearPolar",
            SuggestedPredatorNum = 2,
            DangerousType = "WolfAlpine",
            SuggestedDangerousNum = 1,
            HerdableType = "Sheep",
            SuggestedHerdableNum = 2,
            HuntableType = "DeerAlpine",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Raven",
            // sets
            LightingSets = new List<string>(new string[] 
            { 
                "CeltAlps_BrightAfternoon",
                "CeltAlps_CloudyAfternoon",
                "CeltAlps_Sunset",
                "Evening"
            }),
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Celt
        });
        // Uses Roman oak in every slot, and WolfBrown as both predator and dangerous animal, with
        // 2 of each. Pig is its herdable, and Pig's Greek-pool exclude list leaves it out. So Pig
        // stays available here, as it does for Roman Country, CT_INVian Country and Selmevo
        // DarkGround. No Greek exclude list names Roman Inland at all.
        terrainList.Add("Roman Inland", new TerrainData{
            // objects
            BaseMix = "RomanInland",
            ForestMix = "RomanInlandForestFloor",
            ForestType = "Roman Inland Forest",
            WaterType = "Roman Inland",
            CliffType = "Roman Inland",
            Standard01TreeType = "TreeRomanOak",
            Standard02TreeType = "TreeRomanOak",
            Standard2x2TreeType = "TreeRomanOak2x2",
            Alt2x2TreeType = "TreeRomanOak2x2",
            StragglerTreeType = "TreeRomanOak",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Roman\\RomanForestFloor21_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "WolfBrown",
            SuggestedPredatorNum = 2,
            DangerousType = "WolfBrown",
            SuggestedDangerousNum = 2,
            HerdableType = "Pig",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });
        // Pairs a Roman sycamore with a Roman cypress in Standard02, but both 2x2 slots and the
        // straggler take the sycamore, so the cypress appears only in the single-tile slot.
        // WolfBlack fills both the predator and the dangerous role. In the Greek pool it keeps
        // WolfBlack and, unlike the Greek Coast family, also keeps Goat and Pig.
        terrainList.Add("Roman Country", new TerrainData{
            // objects
            BaseMix = "RomanCountry",
            ForestMix = "RomanCountryForestFloor",
            ForestType = "Roman Country Forest",
            WaterType = "Roman Country",
            CliffType = "Roman Country",
            Standard01TreeType = "TreeRomanSycamore",
            Standard02TreeType = "TreeRomanCypress",
            Standard2x2TreeType = "TreeRomanSycamore2x2",
            Alt2x2TreeType = "TreeRomanSycamore2x2",
            StragglerTreeType = "TreeRomanSycamore",
            GrassBladesType = "Env_GreekGrassBlades",
            ForestTerrainTexture = "Roman\\RomanCountryForestFloor01_df",
            // resources
            FishType = "Resource_Fish",
            // animals
            PredatorType = "WolfBlack",
            SuggestedPredatorNum = 2,
            DangerousType = "WolfBlack",
            SuggestedDangerousNum = 2,
            HerdableType = "Cow",
            SuggestedHerdableNum = 2,
            HuntableType = "Deer",
            SuggestedHuntableNum = 7,
            BirdType = "Env_Seagull",
            // sets
            LightingSets = lightingMostSets,
            AllowedInPvP = true,
            RegionType = TerrainPickerRegionType.Greek
        });

        // Exclude lists name terrains by the same keys passed to terrainList.Add above, so
        // renaming or adding a preset means revisiting these lists. This collective serves every
        // preset whose RegionType is Greek, not only the Greek-named ones. That includes Persian
        // Valley, both Roman presets, Marshlands Marsh, Wildwoods Forest, Selmevo DarkGround and
        // CT_INVian Country. For predators, Greek Coast keeps Wolf and WolfBrown, Persian Valley
        // keeps WolfBlack and WolfBrown, and Roman Inland, which no list names, keeps all three.
        // For herdables, Greek Coast keeps Cow and SheepBrown, and Persian Valley keeps Goat and
        // SheepBrown.
        animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective
        {
            Predators = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Wolf", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Persian Valley" }) },
                new AnimalCollective.AnimalData { Protounit = "WolfBlack", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Greek Coast", "Greek Isles", "Greek Rocky", "Greek Isles", "Greek Inland", "Minoan Crete" }) },
                new AnimalCollective.AnimalData { Protounit = "WolfBrown", SuggestedNumber = 2 },
            }),
            Dangerous = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Boar", SuggestedNumber = 2 },
            }),
            Herdables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Cow", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Persian Valley" }) },
                new AnimalCollective.AnimalData { Protounit = "Goat", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Greek Coast", "Greek Isles", "Greek Rocky", "Greek Isles", "Greek Inland", "Minoan Crete" }) },
                new AnimalCollective.AnimalData { Protounit = "Pig", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Greek Coast", "Greek Isles", "Greek Rocky", "Greek Isles", "Greek Inland", "Marshlands Marsh", "Wildwoods Forest", "Persian Valley", "Minoan Crete" }) },
                new AnimalCollective.AnimalData { Protounit = "SheepBrown", SuggestedNumber = 2 },
            }),
            Huntables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Deer", SuggestedNumber = 7 },
            }),
        });

        // Serves the seven Egypt-tagged presets, and the exclude lists split them into two groups:
        // Egyptian/Persian and Indian. Egyptian Sand, for example, keeps Lion, Crocodile and Rhino
        // as predators, Elephant and Hippopotamus as dangerous animals, and Gazelle and Camel as
        // huntables. Indian Marsh keeps Lion, CrocodileMarsh and Tiger, then only ElephantAsian,
        // and then Gazelle and Camel. Persian Rock and Meso Valley lose Camel, so they keep
        // Gazelle alone. Goat has no exclude list and is the only herdable in this pool.
        animalList.Add(TerrainPickerRegionType.Egypt, new AnimalCollective
        {
            Predators = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Lion", SuggestedNumber = 2 },
                new AnimalCollective.AnimalData { Protounit = "Crocodile", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Indian Marsh", "Indian Rocky" }) },
                new AnimalCollective.AnimalData { Protounit = "CrocodileMarsh", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Egyptian Sand", "Egyptian Marsh", "Egyptian Rock", "Persian Rock", "Meso Valley" }) },
                new AnimalCollective.AnimalData { Protounit = "Tiger", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Egyptian Sand", "Egyptian Marsh", "Egyptian Rock", "Persian Rock", "Meso Valley" }) },
                new AnimalCollective.AnimalData { Protounit = "Rhino", SuggestedNumber = 1, ExcludeList = new List<string>(new string[] { "Indian Marsh", "Indian Rocky" }) },
            }),
            Dangerous = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Elephant", SuggestedNumber = 1, ExcludeList = new List<string>(new string[] { "Indian Marsh", "Indian Rocky" }) },
                new AnimalCollective.AnimalData { Protounit = "ElephantAsian", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Egyptian Sand", "Egyptian Marsh", "Egyptian Rock", "Persian Rock", "Meso Valley" }) },
                new AnimalCollective.AnimalData { Protounit = "Hippopotamus", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Indian Marsh", "Indian Rocky" }) },
            }),
            Herdables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Goat", SuggestedNumber = 2 },
            }),
            Huntables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Gazelle", SuggestedNumber = 7 },
                new AnimalCollective.AnimalData { Protounit = "Camel", SuggestedNumber = 4, ExcludeList = new List<string>(new string[] { "Persian Rock", "Meso Valley" }) },
            }),
        });

        // Serves the six Celt-tagged presets, and the exclude lists give each one its own predator
        // set. Valley and Shore keep Bear, Wolf, WolfBrown and WolfBlack. Autumn keeps Bear,
        // WolfBrown and WolfBlack. Alps keeps WolfAlpine, WolfBrown, WolfBlack, BearPolar and
        // Lynx. Snow keeps WolfAlpine, BearPolar and Lynx. Tundra keeps Bear, WolfAlpine, Wolf,
        // BearPolar and Lynx. SheepBrown is kept only for Shore and Autumn, and DeerRed only for
        // Autumn, which in turn is the only preset that loses DeerCelt.
        animalList.Add(TerrainPickerRegionType.Celt, new AnimalCollective
        {
            Predators = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Bear", SuggestedNumber = 1, ExcludeList = new List<string>(new string[] { "Celtic Alps", "Northern Snow" }) },
                new AnimalCollective.AnimalData { Protounit = "WolfAlpine", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Celtic Valley", "Celtic Shore", "Celtic Autumn" }) },
                new AnimalCollective.AnimalData { Protounit = "Wolf", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Celtic Alps", "Northern Snow", "Celtic Autumn" }) },
                new AnimalCollective.AnimalData { Protounit = "WolfBrown", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Northern Tundra", "Northern Snow" }) },
                new AnimalCollective.AnimalData { Protounit = "WolfBlack", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Northern Tundra", "Northern Snow" }) },
                new AnimalCollective.AnimalData { Protounit = "BearPolar", SuggestedNumber = 1, ExcludeList = new List<string>(new string[] { "Celtic Valley", "Celtic Shore", "Celtic Autumn" }) },
                new AnimalCollective.AnimalData { Protounit = "Lynx", SuggestedNumber = 3, ExcludeList = new List<string>(new string[] { "Celtic Valley", "Celtic Shore", "Celtic Autumn" }) },
            }),
            Dangerous = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "BoarAlpine", SuggestedNumber = 2 },
            }),
            Herdables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "Sheep", SuggestedNumber = 2 },
                new AnimalCollective.AnimalData { Protounit = "SheepBrown", SuggestedNumber = 2, ExcludeList = new List<string>(new string[] { "Celtic Valley", "Celtic Alps", "Northern Tundra", "Northern Snow" }) },
            }),
            Huntables = new List<AnimalCollective.AnimalData>(new AnimalCollective.AnimalData[]
            {
                new AnimalCollective.AnimalData { Protounit = "DeerCelt", SuggestedNumber = 7, ExcludeList = new List<string>(new string[] { "Celtic Autumn" }) },
                new AnimalCollective.AnimalData { Protounit = "DeerRed", SuggestedNumber = 7, ExcludeList = new List<string>(new string[] { "Celtic Valley", "Celtic Shore", "Celtic Alps", "Northern Tundra", "Northern Snow" }) },
            }),
        });
    }
}
