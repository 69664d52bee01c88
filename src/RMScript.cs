//============================================================================//
// Alliance_VillageCenter
//============================================================================//
public partial class RMScript : RandomMap
{
    //============================================================================//
    // Setup
    //============================================================================//

    bool isMapSkirmish = false;
    /// <summary>
    /// isMapSkirmish and isTerrainPickerInitalized both start false, and selectedData, region and
    /// questMapSize start empty, so anything that reads them relies on being set first.
    /// </summary>
    bool isTerrainPickerInitalized = false;
    TerrainData selectedData;
    string region;
    string questMapSize = "";

    //============================================================================//
    // TableOfData
    //============================================================================//

    float[,] resourcesTable = {
                { cVeryLowFoodCount,  cVeryLowWoodCount,  cVeryLowGoldCount,  cVeryLowStoneCount },
                { cLowFoodCount,      cLowWoodCount,      cLowGoldCount,      cLowStoneCount },
                { cStandardFoodCount, cStandardWoodCount, cStandardGoldCount, cStandardStoneCount },
                { cHighFoodCount,     cHighWoodCount,     cHighGoldCount,     cHighStoneCount },
                { cVeryHighFoodCount, cVeryHighWoodCount, cVeryHighGoldCount, cVeryHighStoneCount },
                };

    /// <summary>
    /// mapSizeArray holds three values (22, 26, 30) in rising order.
    /// </summary>
    int[] mapSizeArray = {
                22,
                26,
                30};

    /// <summary>
    /// Five rows, labelled small through huge in the trailing comments, each with five columns; the
    /// small and medium rows are all zero and the fourth column is zero in every row, so only
    /// large, giant and huge get non-zero entries here.
    /// </summary>
    int[,] mapResourcesTable = {
                {   0,    0,      0,      0,      0  },      //small
                {   0,    0,      0,      0,      0  },      //med
                {   1,    2,      1,      0,      1  },      //large
                {   1,    2,      1,      0,      1  },      //giant
                {   2,    3,      2,      0,      2  }       //huge
                };

    /// <summary>
    /// resourcesTable holds these constants row by row in the order food, wood, gold, stone. For
    /// example, cStandardWoodCount 200 is resourcesTable[2,1].
    /// </summary>
    const float cVeryLowFoodCount = 50f;
    const float cVeryLowWoodCount = 50f;
    const float cVeryLowGoldCount = 50f;
    /// <summary>
    /// Every stone constant is 0, so the fourth column of resourcesTable is zero at every level
    /// from very low to very high.
    /// </summary>
    const float cVeryLowStoneCount = 0f;
    const float cLowFoodCount = 75f;
    const float cLowWoodCount = 100f;
    const float cLowGoldCount = 50f;
    const float cLowStoneCount = 0f;
    const float cStandardFoodCount = 200f;
    const float cStandardWoodCount = 200f;
    const float cStandardGoldCount = 150f;
    const float cStandardStoneCount = 0f;
    const float cHighFoodCount = 600f;
    const float cHighWoodCount = 800f;
    const float cHighGoldCount = 600f;
    const float cHighStoneCount = 0f;
    const float cVeryHighFoodCount = 1200f;
    const float cVeryHighWoodCount = 1200f;
    const float cVeryHighGoldCount = 1200f;
    const float cVeryHighStoneCount = 0f;

    //============================================================================//
    // Distances
    //============================================================================//

    const float cAvoidAllDist = 2f;
    /// <summary>
    /// These are constraint distances in map units; the m* Constraint fields below share their
    /// names, for example cGoldVsGoldDist and mGoldVsGold.
    /// </summary>
    const float cAvoidWaterDist = 10f;
    const float cBigForestAvoidWaterDist = 25f;
    const float cOuterForestAvoidWaterDist = 70f;
    const float cAvoidLandDist = 3f;
    const float cAvoidCliffDist = 30f;
    const float cForestAvoidCliffDist = 25f;
    const float cOasisForestPlayerGroupingDist = 30f;
    const float cQuestTargetFarDist = 30f;
    const float cCliffPlayerGroupingDist = 50f;
    const float cPlayerGroupingDist = 5f;
    const float cMediumPlayerDist = 25f;
    const float cMinePlayerDist = 45f;
    const float cForestVsResourcesDist = 4f;
    const float cCliffVsCliffDist = 15f;
    const float cCliffVsForestDist = 50f;
    const float cOuterForestVsForestDist = 50f;
    /// <summary>
    /// Each deer-vs-resource pair has a buffer distance twice its base distance, 10 against 5 for
    /// gold and stone and 10 against 6 for trees.
    /// </summary>
    const float cDeerVsGoldDist = 5f;
    const float cDeerVsGoldBufferDist = 10f;
    const float cDeerVsStoneDist = 5f;
    const float cDeerVsStoneBufferDist = 10f;
    const float cDeerVsTreeDist = 6f;
    const float cDeerVsTreeBufferDist = 10f;
    const float cLakeVsLakeDist = 40f;
    const float cBerryVsBerryDist = 40f;
    const float cFishNearShoreDist = 6f;
    const float cFarPlayerGroupingDist = 30f;
    const float cMinesAvoidPlayers = 30f;
    const float cMinesAvoidPlayersMapFactor = 5f;
    const float cAvoidForestDist = 5f;
    const float cAvoidHillDist = 35f;
    const float cBerryVsForestDist = 10f;
    const float cBigForestVsBigForestDist = 100f;
    const float cCliffAvoidWaterDist = 70f;
    const float cDangerousVsDangerousDist = 60f;
    const float cDangerousVsForestDist = 10f;
    const float cDeerPlayerGroupingConstraint = 30f;
    const float cDeerVsDeerDist = 40f;
    const float cFarPlayerConstraintDist = 60f;
    const float cFishVsFishDist = 16f;
    const float cForestAvoidWaterDist = 0f;
    const float cForestPlayerGroupingConstraintDist = 60f;
    const float cForestVsForestDist = 50f;
    const float cGoldVsGoldDist = 75f;
    const float cPlayerConstraintDist = 30f;
    const float cPredatorVsForestDist = 10f;
    const float cPredatorVsPredatorDist = 80f;
    const float cQuestTargetConstraintDist = 5f;
    const float cShortAvoidCliffDist = 2f;
    const float cStoneVsStoneDist = 75f;

    //============================================================================//
    // Classes
    //============================================================================//

    Class mClassPlayer;
    /// <summary>
    /// The quest target Class handed to PlaceExternalObjects is added to every proto ObjectDef and
    /// every Grouping that reaches placement there.
    /// </summary>
    Class mClassCliff;
    Class mClassForest;
    Class mQuestTargetClass;
    Class mClassHill;
    Class mClassIsland;
    Class mClassLake;
    Class mClassMineCluster;
    Class mClassSpawner;
    Class mClassPath;
    Class mClassDangerousAndHerdable;

    //============================================================================//
    // Constraints
    //============================================================================//

    Constraint mAvoidAll;
    /// <summary>
    /// The Constraint fields start null and are not assigned in this code.
    /// </summary>
    Constraint mAvoidWater;
    Constraint mCliffAvoidWater;
    Constraint mForestAvoidWater;
    Constraint mOuterForestAvoidWater;
    Constraint mAvoidLand;
    Constraint mAvoidCliff;
    Constraint mShortAvoidCliff;
    Constraint mPlayerConstraint;
    Constraint mQuestTargetConstraint;
    Constraint mQuestTargetConstraintFar;
    Constraint mCliffPlayerGroupingConstraint;
    Constraint mForestPlayerGroupingConstraint;
    Constraint mOasisForestPlayerGroupingConstraint;
    Constraint mFarPlayerConstraint;
    Constraint mMediumPlayerConstraint;
    Constraint mForestVsResources;
    Constraint mLakeVsLake;
    Constraint mCliffVsForest;
    Constraint mOuterForestVsForest;
    Constraint mForestVsForest;
    Constraint mBigForestVsBigForest;
    Constraint mGoldVsGold;
    Constraint mStoneVsStone;
    Constraint mAvoidHills;
    Constraint mDeerVsDeer;
    Constraint mDeerVsGold;
    Constraint mDeerVsStone;
    Constraint mDeerVsTree;
    Constraint mBerryVsBerry;
    Constraint mBerryVsForest;
    Constraint mPredatorVsPredator;
    Constraint mPredatorVsForest;
    Constraint mDangerousVsDangerous;
    Constraint mDangerousVsForest;
    Constraint mFishVsFish;
    Constraint mFishNearShore;
    Constraint mFishAvoidEdgeOfMap;
    Constraint mAvoidForest;
    Constraint mInsideOasis;
    Constraint mDeerPlayerGroupingConstraint;
    Constraint mCliffVscliff;
    Constraint mForestAvoidCliff;
    Constraint mBigForestAvoidWater;
    Constraint mInsideCanyon;
    Constraint mMinePlayerGroupingConstraint;
    Constraint mMinesAvoidPlayers;

    //============================================================================//
    // Areas
    //============================================================================//

    Area mForest;
    Area mBigCliff;

    //============================================================================//
    // Map settings
    //============================================================================//

    const int mapSizeX = 650;
    const int mapSizeZ = 650;
    /// <summary>
    /// Two humans and two enemies, each indexed from 0, so the second of each is index 1.
    /// </summary>
    const int numHumanPlayers = 2;
    const int firstHumanIndex = 0;
    const int secondHumanIndex = 1;
    const int numEnemyPlayers = 2;
    const int firstEnemyIndex = 0;
    const int secondEnemyIndex = 1;
    /// <summary>
    /// Village units, buildings and walls use separate player IDs 5, 6 and 7, above the indices
    /// used for humans and enemies.
    /// </summary>
    const int villageUnitPlayerID = 5;
    const int villageBuildingPlayerID = 6;
    const int villageWallPlayerID = 7;
    const float infantryTrainingTimeReduction = -1f;
    const float archeryTrainingTimeReduction = -1f;
    const float cavalryTrainingTimeReduction = 0f;
    const float siegeTrainingTimeReduction = 0f;
    const float specialUnitTrainingTimeReduction = 0f;
    const int aiMaxVillageConquerDistance = 150;
    const int aiAttackCheckInterval = 15;
    const int numBerryTrees = 15;
    const int numGoldMines = 20;
    const int numStoneMines = 20;
    const int numForests = 30;
    const int numStragglerTrees = 160;
    const int numHills = 25;
    const int numVillagesToCapture = 7;
    const int largeVillageGrantedResources = 500;
    const int mediumVillageGrantedResources = 250;
    const int smallVillageGrantedResources = 150;
    /// <summary>
    /// The co-op enemy trickle of 10 is twice the normal trickle of 5, and both use the same 10f
    /// interval.
    /// </summary>
    const int capturedVillageTrickleAmount = 5;
    const int capturedVillageTrickleAmountCoopEnemy = 10;
    const float capturedVillageTrickleInterval = 10f;
    /// <summary>
    /// With cavalry a small village has 6 ground units plus 3 cavalry, 9 in all; without cavalry it
    /// has 5 ground units.
    /// </summary>
    const int smallVillageGroundUnitsWithCav = 6;
    const int smallVillageGroundUnitsWithoutCav = 5;
    const int smallVillageCav = 3;

    //============================================================================//
    // Setup
    //============================================================================//

    int m_NextNuggetIndex = 1;
    bool areNuggetsLegendary = false;

    //============================================================================//
    // TODManagement
    //============================================================================//

    bool m_TODStarted = false;

    //============================================================================//
    // customTechTreeFacts
    //============================================================================//

    static System.Collections.Generic.Dictionary<string, int> dTechList = null;

    /// <summary>
    /// m_TechStatusInactive is an instance field starting at 0, unlike the static tech dictionary
    /// above it.
    /// </summary>
    int m_TechStatusInactive = 0;

    //============================================================================//
    // civBuildFunctions
    //============================================================================//

    static string[] m_CivPrefixArray = null;

    static string[] m_CivNameArray = null;

    //============================================================================//
    // BuildUnitLists
    //============================================================================//

    static System.Collections.Generic.Dictionary<string, int> m_COMMON_UNITS = null;

    /// <summary>
    /// These static tables are shared by every RMScript instance and all start null, so any reader
    /// must run after something has filled them.
    /// </summary>
    static System.Collections.Generic.Dictionary<string, int>[] m_CUSTOM_UNITS = null;

    static System.Collections.Generic.List<FactoryTechInfo>[] m_MILITARY_FACTORIES = null;
    static System.Collections.Generic.List<UnitTechInfo>[] m_MILITARY_UNITS = null;

    static string[,] m_SKIRMISH_GUARD_UNITS = null;

    static string[] m_SKIRMISH_HIGH_RESOURCES_UNIT = null;

    static string[] m_CONVERTING_PRIEST_UNITS = null;

    static string[] m_CUSTOM_SURVIVAL_UNIT = null;

    static string[] m_CUSTOM_SIEGE_BUILDING = null;

    static string[] m_CUSTOM_SIEGE_UNIT = null;

    /// <summary>
    /// m_NODE_CAPTURE_UNITS is a list of name-to-int dictionaries rather than one dictionary.
    /// </summary>
    static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, int>> m_NODE_CAPTURE_UNITS = null;

    static string[] m_WALL_UNITS = null;

    static System.Collections.Generic.List<MiscTechInfo>[] m_MISC_TECH = null;

    static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> dAdvisorList = null;

    static System.Collections.Generic.List<MilestoneTechInfo>[] m_MILESTONE_TECH = null;

    //============================================================================//
    // State
    //============================================================================//

    bool _gtInitComplete;
    /// <summary>
    /// Both init flags default to false, and m_CurrentVillageID defaults to 0.
    /// </summary>
    bool _gtPreInitComplete;
    int m_CurrentVillageID;

    //==========================================================================
    // PlaceExternalObjects
    //==========================================================================
    ExternalObjectSet PlaceExternalObjects(Class questTargetClass, float clusterDistance)
    {
        // Both dictionaries are created before the loop, so the result is never null and its lists
        // are empty if no index qualifies.
        ExternalObjectSet result = new ExternalObjectSet();
        result.ObjectList = new System.Collections.Generic.Dictionary<string, ObjectDef>();
        result.GroupingList = new System.Collections.Generic.Dictionary<string, Grouping>();

        // Each external object index is checked in turn; it is skipped when its area name matches
        // no Area, its team is negative, or its data string is empty.
        for (int index = 0; index < cNumberExternalObjects; index++)
        {
            string areaName = ExternObjGetArea(index);
            Area area = FindArea(areaName);
            if (area == null)
                continue;

            int owner = ExternObjGetTeam(index);
            if (owner < 0)
                continue;

            string data = ExternObjGetData(index);
            if (data == "")
                continue;

            System.Collections.Generic.List<Constraint> constraints = null;
            // If the area name has no entry, TryGetValue sets constraints to null and both
            // constraint loops below are skipped.
            mQuestTargetConstraints.TryGetValue(areaName, out constraints);

            // Placement at the area centre applies if the object forces it; if not, the per-area
            // flag is looked up, and a missing key gives false. CreatePlayerAreas calls
            // SetQuestTargetPlaceAtCenter with true for every area it builds.
            bool placeAtCenter = ExternObjGetForceToCenter(index);
            if (!placeAtCenter)
            {
                mQuestTargetPlaceAtCenter.TryGetValue(areaName, out placeAtCenter);
            }

            string type = ExternObjGetType(index);
            string name = ExternObjGetName(index);

            // Only "proto" and "group" are handled; any other type string adds nothing to either
            // dictionary.
            if (type == "proto")
            {
                ObjectDef objectDef = new ObjectDef(name);
                // The ObjectDef enters ObjectList before the count check, so an entry with count 0
                // is still listed but never placed; Dictionary.Add throws if two proto objects
                // share a name.
                result.ObjectList.Add(name, objectDef);

                int count = ExternObjGetCount(index);
                if (count <= 0)
                    continue;

                // The highlight indicator is set before AddItem, so it stays on the ObjectDef even
                // when AddItem fails.
                if (ExternObjGetUseQuestTargetIndicator(index))
                {
                    objectDef.SetQuestTargetIndicator("Effects\\GamePlay\\Highlight\\Highlight.xml");
                }

                // The data string becomes a single item with the given cluster distance; if
                // AddItem returns false, the def stays in ObjectList but gets no class,
                // constraints or placement.
                if (!objectDef.AddItem(data, 1, clusterDistance))
                    continue;

                if (questTargetClass != null)
                {
                    objectDef.AddToClass(questTargetClass);
                }

                // The same Constraint objects from the area's list are added to every object
                // placed in that area.
                if (constraints != null)
                {
                    foreach (Constraint constraint in constraints)
                    {
                        objectDef.AddConstraint(constraint);
                    }
                }

                // owner comes from the object's team and count from the object; centre placement
                // uses PlaceAtAreaLoc, and otherwise the objects are spread with PlaceInArea.
                if (placeAtCenter)
                {
                    objectDef.PlaceAtAreaLoc(owner, area, count);
                }
                else
                {
                    objectDef.PlaceInArea(owner, area, count);
                }
            }
            else if (type == "group")
            {
                // For groups the data string is passed to the Grouping constructor instead of
                // being added as an item, and placement off the map is allowed.
                Grouping grouping = new Grouping(name, data);
                grouping.SetGroupingPlaceOffMapOK(true);
                // As with protos, the grouping is listed before the count check, and a duplicate
                // name throws from Dictionary.Add.
                result.GroupingList.Add(name, grouping);

                int count = ExternObjGetCount(index);
                if (count <= 0)
                    continue;

                if (questTargetClass != null)
                {
                    grouping.AddToClass(questTargetClass);
                }

                // Rotation type and whether unit orientations rotate are read per index and set
                // before placement.
                GroupingRotationType rotationType = ExternObjGetGroupingRotationType(index);
                grouping.SetRotationType(rotationType);

                bool rotateUnitOrientations = ExternObjGetGroupingRotateUnitOrientations(index);
                grouping.SetRotateUnitOrientations(rotateUnitOrientations);

                if (constraints != null)
                {
                    foreach (Constraint constraint in constraints)
                    {
                        grouping.AddConstraint(constraint);
                    }
                }

                // This placement choice matches the proto branch: centre when placeAtCenter is
                // true, spread in the area otherwise.
                if (placeAtCenter)
                {
                    grouping.PlaceAtAreaLoc(owner, area, count);
                }
                else
                {
                    grouping.PlaceInArea(owner, area, count);
                }
            }
        }

        // Callers can look up created defs and groupings by external object name, including ones
        // that were listed but not placed.
        return result;
    }

    //==========================================================================
    // CreatePlayerAreas
    //==========================================================================
    void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug, bool ignoreAI)
    {
        // areaNumber counts only areas actually built, so names run Player1, Player2 with no gaps.
        // Example: with ignoreAI, if player 1 is AI and players 2 and 3 are human, player 2 gets
        // Player1 and player 3 gets Player2.
        int areaNumber = 1;
        // The tile count is turned into a map fraction once and used for every player.
        float size = AreaTilesToFraction(tiles);

        // The loop starts at 1, so player 0 never gets an area.
        for (int player = 1; player < cNumberPlayers; player++)
        {
            // With ignoreAI set, non-human players are skipped before they use up an area number.
            if (ignoreAI && !IsPlayerHuman(player))
                continue;

            // Spectators never get an area, whatever ignoreAI is.
            if (IsPlayerSpectator(player))
                continue;

            Area playerArea = new Area("Player" + areaNumber);
            areaNumber++;

            playerArea.SetAsPlayersArea(player);
            // Min and max size are the same fraction, so every player area aims at the same size.
            playerArea.SetSize(size, size);
            playerArea.AddToClass(playerAreaClass);
            playerArea.SetCoherence(1f);

            if (debug)
            {
                // The debug terrain only paints the area so it can be seen; the build steps are
                // otherwise the same.
                playerArea.SetTerrainType("greek\\citytile01_df");
            }

            // Min and max blobs are both 1, so each area is grown as a single blob from the
            // player's location.
            playerArea.SetMinBlobs(1);
            playerArea.SetMaxBlobs(1);
            playerArea.SetToPlayerLoc(player);
            // Failure warnings are turned off and the area is flagged as a quest area before
            // Build.
            playerArea.SetWarnFailure(false);
            playerArea.SetQuest(true);
            playerArea.Build();

            // areaNumber was already advanced above, so subtracting 1 gives the name of the area
            // just built, marking it for centre placement in PlaceExternalObjects.
            SetQuestTargetPlaceAtCenter("Player" + (areaNumber - 1), true);
        }
    }

    /// <summary>
    /// Defaults ignoreAI to true, so only human non-spectator players get areas.
    /// </summary>
    void CreatePlayerAreas(Class playerAreaClass, int tiles, bool debug)
    {
        CreatePlayerAreas(playerAreaClass, tiles, debug, true);
    }

    /// <summary>
    /// Defaults debug to false and, through the three-argument overload, ignoreAI to true.
    /// </summary>
    void CreatePlayerAreas(Class playerAreaClass, int tiles)
    {
        CreatePlayerAreas(playerAreaClass, tiles, false);
    }
}
