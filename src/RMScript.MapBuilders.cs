/*
 * Builds map features by turning parameter sets into engine Areas and ObjectDefs: forests, hills,
 * cliffs, water, rivers with shallows, islands, oases, paths, mines, animals, trees and fish. Most
 * builders follow the same sequence: create the area or object, set its size, shape and optional
 * fixed location, add the caller's constraints, then build or place it. Several builders retry or
 * stop on repeated failure. A negative x or z location fraction leaves the placement position to
 * the engine. Areas are filed under shared class fields such as mClassForest, mClassHill,
 * mClassCliff and mClassPath, so later constraints built on those classes can refer to earlier
 * features. createCliffs also writes the mBigCliff and mInsideCanyon fields.
 */
using System.Collections.Generic;

public partial class RMScript:RandomMap
{
    /// <summary>
    /// Configures and builds one forest area, tagged with mClassForest. It returns whether Build
    /// succeeded, so createPlayerForests can retry when it fails. Warnings are turned off because a
    /// failed attempt is an expected outcome for that retry loop.
    /// </summary>
    bool createSingleForest(List<Constraint> constraints, string name, float minFraction, float maxFraction, string forestTypeName, float density, float clumpiness, float brush, int minBlobs, int maxBlobs, float minBlobDistance, float maxBlobDistance, float coherence, int smoothDistance, float xLocFraction, float zLocFraction)
    {
        Area forestArea = new Area(name);
        forestArea.SetWarnFailure(false);
        // Both fractions must be non-negative to pin the forest to a spot. A single negative value
        // leaves the location to the engine.
        if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
            forestArea.SetLocation(xLocFraction, zLocFraction);
        forestArea.SetSize(minFraction, maxFraction);
        forestArea.SetForestType(forestTypeName);
        forestArea.SetForestDensity(density);
        forestArea.SetForestClumpiness(clumpiness);
        forestArea.SetForestUnderbrush(brush);
        forestArea.SetMinBlobs(minBlobs);
        forestArea.SetMaxBlobs(maxBlobs);
        forestArea.SetMinBlobDistance(minBlobDistance);
        forestArea.SetMaxBlobDistance(maxBlobDistance);
        forestArea.SetCoherence(coherence);
        forestArea.SetSmoothDistance(smoothDistance);

        forestArea.AddToClass(mClassForest);

        // A null list means no extra constraints. It is not an error.
        if (constraints != null)
        {
            foreach (Constraint k in constraints)
            {
                forestArea.AddConstraint(k);
            }
        }

        return forestArea.Build();
    }

    /// <summary>
    /// Places one forest for each non-spectator player, within 50 of that player's area and on the
    /// side away from the map center, trying up to 100 positions per player.
    /// </summary>
    void createPlayerForests(int settingMapResources, List<Constraint> additionalConstraints)
    {
        List<Constraint> constraints = new List<Constraint>();
        // Setting 2 gives 250 to 280 tiles, setting 1 gives 200 to 220, and any other value gives
        // 120 to 150.
        float minSize = AreaTilesToFraction(settingMapResources == 2 ? 250 : settingMapResources == 1 ? 200 : 120);
        float maxSize = AreaTilesToFraction(settingMapResources == 2 ? 280 : settingMapResources == 1 ? 220 : 150);

        // A single instance is shared by every player's constraint list, because it depends only
        // on the player class and not on which player is being handled.
        ClassDistanceConstraint avoidPlayerClass = new ClassDistanceConstraint("player forest avoid player", mClassPlayer, 24.0f);

        // The loop starts at index 1, so index 0 is never given a forest.
        for (int i = 1; i < cNumberPlayers; i++)
        {
            if (IsPlayerSpectator(i))
                continue;

            Area playerArea = FindArea("Player" + i);
            // Each player gets a fresh max-distance constraint tied to its own area. The list is
            // cleared at the end of the iteration, so one player's constraints never carry over to
            // the next.
            constraints.Add(new AreaMaxDistanceConstraint("player forest max constraint" + i, playerArea, 50.0f));  
            constraints.Add(avoidPlayerClass);
            constraints.Add(mAvoidAll);
            constraints.Add(mAvoidForest);

            if (additionalConstraints != null)
            {
                foreach (Constraint additionalConstraint in additionalConstraints)
                {
                    constraints.Add(additionalConstraint);
                }
            }

            float playerX = PlayerLocXFraction(i);
            float playerZ = PlayerLocZFraction(i);

            // Vector from the map center (0.5, 0.5) to the player, normalized below. Example: a
            // player at (0.9, 0.5) gives the direction (1, 0), which points outward toward the
            // east edge.
            float xRun = playerX - 0.5f;
            float zRun = playerZ - 0.5f;
            float len = (float)System.Math.Sqrt(xRun * xRun + zRun * zRun);
            // A player exactly at the center has no outward direction, so a fixed diagonal of
            // about unit length is used instead of dividing by zero.
            if (len == 0.0f)
            {
                xRun = -0.707f;
                zRun = -0.707f;
            }
            else
            {
                xRun /= len;
                zRun /= len;
            }

            // The forest center is placed 30 tiles out from the player, with the distance
            // converted to a map fraction.
            float forestDist = XTilesToFraction(30);

            bool placedForest = false;
            int tries = 0;
            while (!placedForest && tries < 100)
            {
                // The angle is limited to plus or minus 90 degrees, so the rotated direction never
                // points back toward the map center.
                float angle = RandFloat(-0.5f * (float)System.Math.PI, 0.5f * (float)System.Math.PI);
                // Standard 2D rotation of (xRun, zRun) by the angle. Example: the direction (1, 0)
                // rotated by +90 degrees becomes (0, 1).
                float randXRun = (float)System.Math.Cos(angle) * xRun - (float)System.Math.Sin(angle) * zRun;
                float randZRun = (float)System.Math.Sin(angle) * xRun + (float)System.Math.Cos(angle) * zRun;

                // The target is clamped to [0, 1] so a player near the edge still yields a
                // location inside the map.
                float xLocFraction = System.Math.Min(1.0f, System.Math.Max(0.0f, playerX + randXRun * forestDist));
                float zLocFraction = System.Math.Min(1.0f, System.Math.Max(0.0f, playerZ + randZRun * forestDist));
                    // Each attempt gets its own area name because the try number is appended. The
                    // attempt rolls a new random angle, so a failed spot is not reused.
                    placedForest = createSingleForest(constraints, "player forest " + i + tries, minSize, maxSize, forestType, 1.0f, 0.0f, 0.0f, 2, 4, 4.0f, 8.0f, 0.25f, 5, xLocFraction, zLocFraction);
                    tries++;
            }
            constraints.Clear();
        }
    }

    /// <summary>
    /// Builds desiredHillCount hill areas one at a time. Each hill gets a random tile size, and
    /// taller height limits go with larger sizes. Build failures are ignored and do not stop the
    /// loop.
    /// </summary>
    void createHills(List<Constraint> constraints, string hillName, int desiredHillCount,
        int minHillTiles, int maxHillTiles, float minCoherence, float maxCoherence, int minSmoothDistance, int maxSmoothDistance,
        int minBlobs, int maxBlobs, float minBlobDistance, float maxBlobDistance, float lowestMaxHeight, float largestMaxHeight,
        float elevationEdgeFalloffDist, int heightBlend)
    {
        for (int i = 0; i < desiredHillCount; i++)
        {
            Area hillArea = new Area(hillName + i);
            int hillTiles = RandInt(minHillTiles, maxHillTiles);
            // The minimum and maximum sizes are the same value, so each hill is exactly the number
            // of tiles drawn.
            float hillSize = AreaTilesToFraction(hillTiles);
            hillArea.SetSize(hillSize, hillSize);
            hillArea.SetCoherence(RandFloat(minCoherence, maxCoherence));
            hillArea.SetSmoothDistance(RandInt(minSmoothDistance, maxSmoothDistance));
            hillArea.SetMinBlobs(minBlobs);
            hillArea.SetMaxBlobs(maxBlobs);
            hillArea.SetMinBlobDistance(minBlobDistance);
            hillArea.SetMaxBlobDistance(maxBlobDistance);
            // The height cap scales linearly with where hillTiles falls in the tile range.
            // Example: tiles 100 to 200, heights 4 to 10, and 150 tiles gives 4 + 6 × 50 / 100 =
            // 7. The equality check avoids dividing by zero when the tile range is a single value.
            float maxHeight = maxHillTiles == minHillTiles ? lowestMaxHeight : lowestMaxHeight + ((largestMaxHeight - lowestMaxHeight) * (hillTiles - minHillTiles) / (maxHillTiles - minHillTiles));
            // The actual height is drawn between 2 and the cap.
            float hillHeight = RandFloat(2.0f, maxHeight);
            hillArea.SetBaseHeight(hillHeight);
            hillArea.SetElevationType(ElevationType.HillElevation);
            hillArea.SetElevationEdgeFalloffDist(elevationEdgeFalloffDist);
            // Relative elevation adds the height to the existing terrain rather than setting an
            // absolute level.
            hillArea.SetElevationRelative(true);
            hillArea.SetHeightBlend(heightBlend);
            hillArea.SetWarnFailure(false);

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    hillArea.AddConstraint(j);
                }
            }

            hillArea.AddToClass(mClassHill);
            hillArea.Build();
        }
    }

    /// <summary>
    /// Creates up to desiredCliffCount cliff areas. buildSettings decides when they are built:
    /// eBuildIndividual builds each one in the loop, eBuildAllAreas builds them together after the
    /// loop, and any other value builds nothing here.
    /// </summary>
    void createCliffs(List<Constraint> constraints, string cliffName, int desiredCliffCount, float minFraction,
        float maxFraction, string cliffTypeName,
        int edgeCount, float edgeSize, float edgeVariance,
        float edgeSpacing, int edgeMapEdge,
        int minBlobs, int maxBlobs, float minBlobDistance, float maxBlobDistance, float coherence,
        int smoothDistance, float heightVal, float heightVariance, float heightRamp,
        bool heightClampHighEdgeOnRamp, string mixName, float xLocFraction, float zLocFraction,
        bool bBuildCliffConstraint,
        List<InfluenceSegment> influenceSegments,
        buildTerrainSettings buildSettings)
    {
        // Counts consecutive build failures. A success resets it to zero.
        int failedHere = 0;
        for (int i = 0; i < desiredCliffCount; i++)
        {
            // The shared mBigCliff field is overwritten on every iteration. After the call, it
            // refers to the last cliff created.
            mBigCliff = new Area(cliffName + i);
            mBigCliff.SetWarnFailure(false);
            mBigCliff.SetSize(minFraction, maxFraction);
            mBigCliff.SetCliffType(cliffTypeName);
            mBigCliff.AddToClass(mClassCliff);
            mBigCliff.SetCliffEdge(edgeCount, edgeSize, edgeVariance, edgeSpacing, edgeMapEdge);
            mBigCliff.SetCliffHeight(heightVal, heightVariance, heightRamp, heightClampHighEdgeOnRamp);
            if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
                mBigCliff.SetLocation(xLocFraction, zLocFraction);
            mBigCliff.SetMix(mixName);
            mBigCliff.SetMinBlobs(minBlobs);
            mBigCliff.SetMaxBlobs(maxBlobs);
            mBigCliff.SetMinBlobDistance(minBlobDistance);
            mBigCliff.SetMaxBlobDistance(maxBlobDistance);
            mBigCliff.SetCoherence(coherence);
            mBigCliff.SetSmoothDistance(smoothDistance);

            if (influenceSegments != null)
            {
                foreach (InfluenceSegment j in influenceSegments)
                {
                    // Influence segments pull the cliff shape along lines between two fractional
                    // map points.
                    mBigCliff.AddInfluenceSegment(j.xFraction1, j.zFraction1, j.xFraction2, j.zFraction2);
                }
            }

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    mBigCliff.AddConstraint(j);
                }
            }


            if (buildSettings == buildTerrainSettings.eBuildIndividual)
            {
                if (mBigCliff.Build() == false)
                {
                    failedHere++;
                    // Two failures in a row stop the loop early, so no more cliffs are attempted.
                    if (failedHere >= 2)
                        break;
                }
                else
                    failedHere = 0;

                // This is set even when the Build just attempted failed. mInsideCanyon then keeps
                // points within 1 of the most recent cliff attempt. Each iteration with the flag
                // set replaces the previous constraint.
                if (bBuildCliffConstraint)
                    mInsideCanyon = new AreaMaxDistanceConstraint(cliffName + " Constraint", mBigCliff, 1.0f);
            }
        }

        // In deferred mode, this single call builds the cliffs created above.
        if (buildSettings == buildTerrainSettings.eBuildAllAreas)
            BuildAllAreas();

    }

    /// <summary>
    /// Builds desiredWaterCount water areas, each at the given base height. Every area gets the
    /// same size range, location and constraints. Build results are ignored.
    /// </summary>
    void createWaterType(List<Constraint> constraints, string waterName, int desiredWaterCount, float minFraction,
        float maxFraction, string waterTypeName, float height, int minBlobs, int maxBlobs, float minBlobDistance, float maxBlobDistance,
        float coherence, int smoothDistance, float xLocFraction, float zLocFraction)
    {
        for (int i = 0; i < desiredWaterCount; i++)
        {
            Area waterArea = new Area(waterName + i);
            waterArea.SetSize(minFraction, maxFraction);
            waterArea.SetWaterType(waterTypeName);
            waterArea.SetBaseHeight(height);
            waterArea.SetMinBlobs(minBlobs);
            waterArea.SetMaxBlobs(maxBlobs);
            waterArea.SetMinBlobDistance(minBlobDistance);
            waterArea.SetMaxBlobDistance(maxBlobDistance);
            if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
                waterArea.SetLocation(xLocFraction, zLocFraction);
            waterArea.SetCoherence(coherence);
            waterArea.SetSmoothDistance(smoothDistance);
            waterArea.SetWarnFailure(false);

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    waterArea.AddConstraint(j);
                }
            }

            waterArea.Build();
        }
    }

    /// <summary>
    /// Builds one river area shaped by riverSegments. It has zero blobs, so the segments and
    /// coherence settle its shape. Afterward it adds one raised shallow at each segment in
    /// shallowSegments.
    /// </summary>
    void createRiver(List<Constraint> constraints, string waterName,
        float minFraction, float maxFraction, string waterTypeName, float height,
        float coherence, int smoothDistance, float xLocFraction, float zLocFraction, List<InfluenceSegment> riverSegments, List<InfluenceSegment> shallowSegments, float shallowHeight)
    {
        Area waterArea = new Area(waterName);
        waterArea.SetSize(minFraction, maxFraction);
        waterArea.SetWaterType(waterTypeName);
        waterArea.SetBaseHeight(height);
        waterArea.SetMinBlobs(0);
        waterArea.SetMaxBlobs(0);
        waterArea.SetMinBlobDistance(5.0f);
        waterArea.SetMaxBlobDistance(10.0f);
        if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
            waterArea.SetLocation(xLocFraction, zLocFraction);
        waterArea.SetCoherence(coherence);
        waterArea.SetSmoothDistance(smoothDistance);

        waterArea.SetWarnFailure(false);

        if (riverSegments != null)
        {
            foreach (InfluenceSegment j in riverSegments)
            {
                waterArea.AddInfluenceSegment(j.xFraction1, j.zFraction1, j.xFraction2, j.zFraction2);
            }
        }

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                waterArea.AddConstraint(j);
            }
        }

        // The river is built before the shallows, so the shallows are raised on top of the water
        // that is already in place.
        waterArea.Build();

        // create shallow
        if (shallowSegments != null)
        {
            int counter = 0;
            foreach (InfluenceSegment j in shallowSegments)
            {
                // The post-increment numbers the shallows from 0, giving names like "<name>
                // Shallow0", then "Shallow1". The size, coherence and other shape values are fixed
                // here rather than taken from the caller.
                createShallow(waterName + " Shallow" + (counter++).ToString(), 0.035f, 0.045f, 0.9f, shallowHeight, j);
            }
        }
    }

    /// <summary>
    /// Builds a small hill-type area that starts at the segment's first point and stretches along
    /// the segment. Used by createRiver to lift part of the river bed to shallowHeight.
    /// </summary>
    void createShallow(string shallowName,
        float minFraction, float maxFraction, float coherence, float height, InfluenceSegment segment)
    {
        Area shallowArea = new Area(shallowName);
        shallowArea.SetSize(minFraction, maxFraction);
        shallowArea.SetCoherence(coherence);
        shallowArea.SetSmoothDistance(5);
        shallowArea.SetLocation(segment.xFraction1, segment.zFraction1);

        shallowArea.SetBaseHeight(height);
        shallowArea.SetElevationType(ElevationType.HillElevation);
        shallowArea.SetElevationEdgeFalloffDist(10.0f);
        // Relative elevation adds height on top of the existing terrain, so the shallow rises from
        // the river bed.
        shallowArea.SetElevationRelative(true);
        shallowArea.SetHeightBlend(2);

        shallowArea.SetWarnFailure(false);

        shallowArea.AddInfluenceSegment(segment.xFraction1, segment.zFraction1, segment.xFraction2, segment.zFraction2);
        // Shallows are filed under mClassHill, the same class as the areas from createHills.
        shallowArea.AddToClass(mClassHill);
        shallowArea.Build();
    }


    /// <summary>
    /// Creates up to desiredIslandCount land areas with noise-based elevation, all sharing the same
    /// parameters. The build modes work as in createCliffs, but this loop allows up to five
    /// consecutive failures before it stops.
    /// </summary>
    void createIslands(List<Constraint> constraints, string islandName,
        int desiredIslandCount, float minFraction, float maxFraction,
        float baseHeight, string mixName, float coherence, int smoothDistance, int heightBlend,
        ElevationType elevationType, float noiseFreq, int noiseOctaves, float noisePersistence,
        float noiseVariation, float noiseBias, float xLocFraction, float zLocFraction, List<InfluencePoint> influencePoints,
        List<InfluenceSegment> influenceSegments, buildTerrainSettings buildSettings)
    {
        int failedHere = 0;
        for (int i = 0; i < desiredIslandCount; i++)
        {
            Area islandArea = new Area(islandName + i);
            islandArea.SetSize(minFraction, maxFraction);
            islandArea.SetBaseHeight(baseHeight);
            islandArea.SetMix(mixName);
            if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
                islandArea.SetLocation(xLocFraction, zLocFraction);
            islandArea.SetElevationType(elevationType);
            // The noise settings vary the surface height inside the island according to the chosen
            // elevation type.
            islandArea.SetElevationNoiseParams(noiseFreq, noiseOctaves, noisePersistence, noiseVariation, noiseBias);
            islandArea.SetCoherence(coherence);
            islandArea.SetSmoothDistance(smoothDistance);
            islandArea.AddToClass(mClassIsland);
            islandArea.SetHeightBlend(heightBlend);

            if (influencePoints != null)
            {
                foreach (InfluencePoint j in influencePoints)
                {
                    islandArea.AddInfluencePoint(j.xFraction, j.zFraction);
                }
            }

            if (influenceSegments != null)
            {
                foreach (InfluenceSegment j in influenceSegments)
                {
                    islandArea.AddInfluenceSegment(j.xFraction1, j.zFraction1, j.xFraction2, j.zFraction2);
                }
            }

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    islandArea.AddConstraint(j);
                }
            }

            if (buildSettings == buildTerrainSettings.eBuildIndividual)
            {
                if (!islandArea.Build())
                {
                    failedHere++;
                    // Five consecutive failures end the loop. Any success resets the count.
                    if (failedHere >= 5)
                        break;
                }
                else
                    failedHere = 0;
            }
        }

        if (buildSettings == buildTerrainSettings.eBuildAllAreas)
            BuildAllAreas();
    }

    /// <summary>
    /// Places a single water pool and then a forest at the same location. The water gets an empty
    /// constraint list, so only the forest follows forestConstraints.
    /// </summary>
    void createOasis(List<Constraint> forestConstraints, string oasisName, float forestFraction, float waterFraction, string forestType, string waterType, float xLocFraction, float zLocFraction)
    {
        List<Constraint> waterConstraints = new List<Constraint>();
        // One pool at height -2, with a fixed size equal to waterFraction because the minimum and
        // maximum are the same.
        createWaterType(waterConstraints, oasisName + " Water", 1, waterFraction, waterFraction, waterType, -2.0f, 3, 5, 10.0f, 30.0f, 0.5f, 25, xLocFraction, zLocFraction);
        createForest(forestConstraints, oasisName + " Forest", 1, forestFraction, forestFraction, forestType,
            0.25f, 0.5f, 0.0f, 1, 1, 5.0f, 20.0f, 0.8f, 4, xLocFraction, zLocFraction, true, 4.0f, true);
    }


    /// <summary>
    /// Lays a textured path through the waypoints in order. Each leg between two waypoints is split
    /// into pointsPerWaypoint short areas, and each piece's endpoints are moved randomly. Fewer
    /// than two waypoints produce no path.
    /// </summary>
    void createPath(List <InfluencePoint> waypoints, int pointsPerWaypoint,
    string name, string pathTexture, float minSize, float maxSize, float coherence, int smoothDistance, float randomness)
    {
        // Example: pointsPerWaypoint 4 gives step 0.25, and the inner loop makes pieces over t =
        // 0..0.25, 0.25..0.5, 0.5..0.75 and 0.75..1 of each leg.
        float step = 1.0f / pointsPerWaypoint;
        for (int i = 0; i < (waypoints.Count - 1); i++)
        {
            // This segment spans one leg. The inner loop samples it at evenly spaced parameter
            // values.
            InfluenceSegment segment = new InfluenceSegment(waypoints[i].xFraction,
                                                            waypoints[i].zFraction,
                                                            waypoints[i + 1].xFraction,
                                                            waypoints[i + 1].zFraction);


            for (int j = 0; j < pointsPerWaypoint; j++)
            {
                float ax;
                float az;
                float bx;
                float bz;

                segment.GetPoint(step * j, out ax, out az);
                segment.GetPoint(step * (j + 1), out bx, out bz);

                // Each endpoint is moved independently by up to plus or minus randomness.
                // Neighboring pieces can therefore sample their shared point differently, which
                // makes the path wander.
                InfluenceSegment curseg = new InfluenceSegment(ax + RandFloat(-randomness, randomness), az + RandFloat(-randomness, randomness), bx + RandFloat(-randomness, randomness), bz + RandFloat(-randomness, randomness));
                float avgX;
                float avgZ;

                curseg.GetMidpoint(out avgX, out avgZ);
                Area cur = new Area(name + i + j);
                cur.SetCoherence(coherence);
                // The area is centered on the midpoint of the moved piece and pulled along it by
                // the influence segment.
                cur.SetLocation(avgX, avgZ);
                cur.AddInfluenceSegment(curseg.xFraction1, curseg.zFraction1, curseg.xFraction2, curseg.zFraction2);
                cur.SetSize(minSize, maxSize);
                cur.SetTerrainType(pathTexture);
                cur.SetWarnFailure(false);
                // Zero blobs keep each piece as a single shape along its segment.
                cur.SetBlobParams(0, 0, 0.0f, 0.0f);
                cur.SetSmoothDistance(smoothDistance);
                cur.AddToClass(mClassPath);
                cur.Build();
            }
        }
    }


    /// <summary>
    /// Maps a mine size to an object type name. eMaxMine and any value not listed fall through to
    /// "MineGold".
    /// </summary>
    string goldMineSizeLookup(mapMineSizes size)
    {
        switch (size)
        {
            case mapMineSizes.eSmallMine:
                return "Skirmish_MineGoldSmall_1";
            case mapMineSizes.eMediumMine:
                return "Skirmish_MineGoldSmall_2";
            case mapMineSizes.eLargeMine:
                return "Skirmish_MineGoldSmall_3";
            case mapMineSizes.eHugeMine:
                return "Skirmish_MineGoldSmall_4";
            case mapMineSizes.eMaxMine:
            default:
                return "MineGold";
        }
    }

    /// <summary>
    /// Same mapping as goldMineSizeLookup, for stone. eMaxMine and any value not listed give
    /// "MineStone".
    /// </summary>
    string stoneMineSizeLookup(mapMineSizes size)
    {
        switch (size)
        {
            case mapMineSizes.eSmallMine:
                return "Skirmish_MineStoneSmall_1";
            case mapMineSizes.eMediumMine:
                return "Skirmish_MineStoneSmall_2";
            case mapMineSizes.eLargeMine:
                return "Skirmish_MineStoneSmall_3";
            case mapMineSizes.eHugeMine:
                return "Skirmish_MineStoneSmall_4";
            case mapMineSizes.eMaxMine:
            default:
                return "MineStone";
        }
    }

    /// <summary>
    /// Splits count across four quadrants by calling place with a quadrant sign pair, a quadrant
    /// index from 0 to 3, and that quadrant's share.
    /// </summary>
    void PlaceResourceInQuadrants(int count, QuadrantPlacement place)
    {
        // evenly divide among all four quadrants -- get size of each one
        int countPerQuadrant = count / 4;
        int extra = count % 4;
        // distribute remaining resources for unevenly divisible numbers
        // e.g. 13 resources/4 quadrants = 3.25 => one quadrant gets +1

        place(-1f, -1f, 0, countPerQuadrant + System.Math.Min(1, extra / 1)); // bottom left quadrant
        place(1f, 1f, 1, countPerQuadrant + System.Math.Min(1, extra / 2)); // upper right quadrant
        place(-1f, 1f, 2, countPerQuadrant + System.Math.Min(1, extra / 3)); // upper left quadrant
        place(1f, -1f, 3, countPerQuadrant);  // bottom right quadrant
    }

    /// <summary>
    /// Reads the per-player amount from the table, with the resources setting as the row and
    /// resourceIndex as the column. It multiplies by the number of non-spectator players. Example:
    /// an entry of 3 with 4 such players gives 12. The setting must be a valid row index.
    /// </summary>
    int GetResourcePerPlayerFromTable(int[,] resourceTable, int settingMapResources, int resourceIndex)
    {
        return (resourceTable[settingMapResources, resourceIndex] * cNumberNonSpectatorPlayers);
    }

    /// <summary>
    /// Places gold mines near the given location, at a distance between minDistance and
    /// maxDistance, which are converted from map fractions to meters. Returns whether the last
    /// placement attempt placed anything.
    /// </summary>
    bool createGoldMine(List<Constraint> constraints, string areaName,
        int desiredGoldMineCount, float minDistance, float maxDistance, float xLocFraction,
        float zLocFraction, mapMineSizes mineSize)
    {
        ObjectDef goldObj = new ObjectDef(areaName);
        goldObj.AddItem(goldMineSizeLookup(mineSize), 1, 0.0f);
        goldObj.SetMinDistance(XFractionToMeters(minDistance));
        goldObj.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                goldObj.AddConstraint(j);
            }
        }

        int placedGold;
        // The counter starts at -1, so it equals the number of retries after each attempt. The
        // loop makes at most 101 calls.
        int placedGoldCount = -1;
        do
        {
            placedGold = goldObj.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredGoldMineCount);
            placedGoldCount++;
        } while ((desiredGoldMineCount == 1) && (placedGold == 0) && (placedGoldCount < 100));
        return placedGold != 0;
    }

    /// <summary>
    /// Works like createGoldMine with stone mines and the same retry rule, but gives no result to
    /// the caller.
    /// </summary>
    void createStoneMine(List<Constraint> constraints, string areaName,
        int desiredStoneMineCount, float minDistance, float maxDistance, float xLocFraction,
        float zLocFraction, mapMineSizes mineSize)
    {
        ObjectDef stoneObj = new ObjectDef(areaName);
        stoneObj.AddItem(stoneMineSizeLookup(mineSize), 1, 0.0f);
        stoneObj.SetMinDistance(XFractionToMeters(minDistance));
        stoneObj.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                stoneObj.AddConstraint(j);
            }
        }

        int placedStone;
        int placedStoneCount = -1;
        do
        {
            placedStone = stoneObj.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredStoneMineCount);
            placedStoneCount++;
        } while ((desiredStoneMineCount == 1) && (placedStone == 0) && (placedStoneCount < 100));
    }

    /// <summary>
    /// For each of desiredCount cluster areas, builds the area and, if it succeeds, places
    /// clusterObjects stone mines and one more gold mine inside it. An area that fails to build
    /// gets no mines.
    /// </summary>
    void createMineCluster(List<Constraint> constraints, string areaName, int desiredCount, float minDistance, float maxDistance,
        float xLocFraction, float zLocFraction, int clusterObjects, mapMineSizes size)
    {
        for (int i = 0; i < desiredCount; i++)
        {
            Area clusterArea = new Area(areaName + i);
            clusterArea.SetWarnFailure(false);
            // The distance parameters serve as the area's size range.
            clusterArea.SetSize(minDistance, maxDistance);
            // Coherence 1.0 keeps the cluster area compact.
            clusterArea.SetCoherence(1.0f);
            clusterArea.AddToClass(mClassMineCluster);

            if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
                clusterArea.SetLocation(xLocFraction, zLocFraction);

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    clusterArea.AddConstraint(j);
                }
            }

            if (clusterArea.Build())
            {
                ObjectDef StoneObj = new ObjectDef(areaName + i +" Stone");
                StoneObj.AddItem(stoneMineSizeLookup(size), 1, 0.0f);
                StoneObj.PlaceInArea(0, clusterArea, clusterObjects);
                ObjectDef GoldObj = new ObjectDef(areaName + i +" Gold");
                GoldObj.AddItem(goldMineSizeLookup(size), 1, 0.0f);
                GoldObj.PlaceInArea(0, clusterArea, clusterObjects + 1);
            }
        }
    }

    /// <summary>
    /// Places desiredHuntableCount herds with the region and huntableType fields. Every herd gets
    /// the same size, drawn once before the loop. It gives up after the second failure in total,
    /// whether or not the failures are consecutive.
    /// </summary>
    void createHuntables(List<Constraint> constraints, int desiredHuntableCount,
        int minNumberPerHerd, int maxNumberPerHerd)
    {
        int numberPerHuntable = RandInt(minNumberPerHerd, maxNumberPerHerd);
        int failCount = 0;
        for (int i = 0; i < desiredHuntableCount; i++)
        {
            GenericHuntingArea huntArea = new GenericHuntingArea(region, huntableType, numberPerHuntable);
            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    huntArea.MainArea.AddConstraint(j);
                }
            }

            // Only the area's own constraint list is extended. The caller's constraints go onto
            // MainArea before Place runs.
            if (!huntArea.Place())
                failCount++;

            if (failCount > 1)
            {
                Info("Too many Huntables failed to place!");
                return;
            }
        }
    }

    /// <summary>
    /// Builds a small forest-textured area for each herd and places one herd plus one straggler
    /// tree group in it. It keeps trying until desiredHuntableCount areas succeed or failures pass
    /// ten times the desired count, and it returns how many herds were placed.
    /// </summary>
    int createSkirmishHuntables(List<Constraint> constraints, string areaName,
        int desiredHuntableCount, int minNumberPerHerd, int maxNumberPerHerd, float distance, float xLocFraction, float zLocFraction)
    {
        ObjectDef huntObj = new ObjectDef(areaName);
        huntObj.AddItem(huntableType, 1, 1.0f);
        huntObj.SetCreateHerd(true);

        ObjectDef treeObj = new ObjectDef(areaName + " trees");
        // The tree count per group is drawn once here, so every group from this call has the same
        // number of trees.
        treeObj.AddItem(stragglerTreeType, RandInt(1, 3), 5.0f);
        treeObj.SetCreateHerd(true);

        int placedHuntCount = 0;
        // areaIndex increases on every attempt, success or not, so each attempt's area has its own
        // name.
        int areaIndex = 0;
        int idx = 0;
        int tries = 0;
        while (idx < desiredHuntableCount)
        {
            Area huntableArea = new Area(areaName + " Area " + areaIndex);
            huntableArea.SetSize(AreaTilesToFraction(60), AreaTilesToFraction(80));
            huntableArea.SetTerrainType(forestTerrainTexture);
            huntableArea.SetCoherence(0.6f);
            huntableArea.SetSmoothDistance(3);
            huntableArea.SetConstraintBufferParameters(3.0f, 0.3f, 0.7f);
            if (xLocFraction >= 0.0f && zLocFraction >= 0.0f)
                huntableArea.SetLocation(xLocFraction + RandFloat(-distance, distance), zLocFraction + RandFloat(-distance, distance));
            huntableArea.SetWarnFailure(false);

            if (constraints != null)
            {
                foreach (Constraint j in constraints)
                {
                    huntableArea.AddConstraint(j);
                }
            }

            if (huntableArea.Build())
            {
                huntObj.PlaceInArea(0, huntableArea, RandInt(minNumberPerHerd, maxNumberPerHerd));
                treeObj.PlaceInArea(0, huntableArea, 1);
                placedHuntCount++;
            }
            else
            {
                // This cancels the increment below, so a failed build does not count toward
                // desiredHuntableCount.
                idx--;
                tries++;
            }

            // This leads to fewer placed animals if the map is too small to place too many animals of this type
            if (tries > 10 * desiredHuntableCount)
                break;
            else
            {
                idx++;
                areaIndex++;
            }
        }
        return placedHuntCount;
    }
    /// <summary>
    /// Places up to desiredPredatorCount groups of predatorType near the location, one PlaceAtLoc
    /// call each. It stops and logs a message after the second failed placement.
    /// </summary>
    void createPredators(List<Constraint> constraints, string areaName,
        int desiredPredatorCount, int minNumberPerHerd, int maxNumberPerHerd, float minDistance, float maxDistance, float xLocFraction,
        float zLocFraction)
    {
        ObjectDef predObj = new ObjectDef(areaName);
        // Each group holds maxNumberPerHerd animals spaced by 4.0.
        predObj.AddItem(predatorType, maxNumberPerHerd, 4.0f);
        predObj.SetMinDistance(minDistance);
        // Only the maximum distance is converted from a map fraction to meters. The minimum is
        // passed on as given.
        predObj.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                predObj.AddConstraint(j);
            }
        }

        int failCount = 0;
        for (int i = 0; i < desiredPredatorCount; i++)
        {
            if (predObj.PlaceAtLoc(0, xLocFraction, zLocFraction, 1) == 0)
                failCount++;

            if (failCount > 1)
            {
                Info(string.Format("Too many {0} failed to place.", areaName));
                return;
            }
        }
    }

    /// <summary>
    /// Works like createPredators, with a group made of skirmishSuggestedDangerousOrHerdableNum
    /// animals of skirmishDangerousOrHerdableType. Placed groups join mClassDangerousAndHerdable so
    /// later constraints can refer to them.
    /// </summary>
    void createDangerousOrHerdables(List<Constraint> constraints, string areaName,
        int desiredPlacedCount, float minDistance, float maxDistance, float xLocFraction, float zLocFraction)
    {
        ObjectDef dangerObj = new ObjectDef(areaName);
        dangerObj.AddItem(skirmishDangerousOrHerdableType, skirmishSuggestedDangerousOrHerdableNum, 4.0f);
        dangerObj.SetMinDistance(minDistance);
        dangerObj.SetMaxDistance(XFractionToMeters(maxDistance));
        dangerObj.AddToClass(mClassDangerousAndHerdable);

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                dangerObj.AddConstraint(j);
            }
        }

        int failCount = 0;
        for (int i = 0; i < desiredPlacedCount; i++)
        {
            if (dangerObj.PlaceAtLoc(0, xLocFraction, zLocFraction, 1) == 0)
                failCount++;

            // The second failure in total ends the placement, even if later attempts might have
            // succeeded.
            if (failCount > 1)
            {
                Info(string.Format("Too many {0} failed to place.", areaName));
                return;
            }
        }
    }

    /// <summary>
    /// Places desiredStragglerTreeCount groups in a single call with no retry. Each group has three
    /// trees and two grass blades.
    /// </summary>
    void createStragglerTrees(List<Constraint> constraints, string areaName,
        int desiredStragglerTreeCount, float minDistance, float maxDistance, float xLocFraction, float zLocFraction)
    {
        ObjectDef stragObj = new ObjectDef(areaName);
        stragObj.AddItem(stragglerTreeType, 3, 4.0f);
        stragObj.AddItem(grassBladesType, 2, 2.0f);
        stragObj.SetMinDistance(XFractionToMeters(minDistance));
        stragObj.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                stragObj.AddConstraint(j);
            }
        }

        stragObj.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredStragglerTreeCount);
    }

    /// <summary>
    /// Places berry bush clusters of treesPerCluster bushes each. The retry loop works as in
    /// createGoldMine, but it applies when two or fewer clusters are requested and nothing was
    /// placed.
    /// </summary>
    void createBerryTrees(List<Constraint> constraints, string areaName, int desiredBerryTreeCount, int treesPerCluster,
         float minDistance, float maxDistance, float xLocFraction, float zLocFraction)
    {
        ObjectDef berryTree = new ObjectDef(areaName);
        berryTree.AddItem("BerryBush", treesPerCluster, 3.0f);
        berryTree.SetMinDistance(XFractionToMeters(minDistance));
        berryTree.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                berryTree.AddConstraint(j);
            }
        }

        int placedCount;
        int placeAttempts = -1;
        do
        {
            placedCount = berryTree.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredBerryTreeCount);
            placeAttempts++;
        } while ((desiredBerryTreeCount <= 2) && (placedCount == 0) && (placeAttempts < 100));
    }

    /// <summary>
    /// Places fish around the location, distances converted from map fractions to meters. The
    /// mFishAvoidEdgeOfMap constraint is added first when it is set and skipped when it is null.
    /// There is a single placement call with no retry.
    /// </summary>
    void createShoreFish(List<Constraint> constraints, string areaName, int desiredShoreFishCount,
        float minDistance, float maxDistance,
        float xLocFraction, float zLocFraction)
    {
        ObjectDef fishObj = new ObjectDef(areaName);
        fishObj.AddItem("Resource_Fish", 1, 0.0f);
        fishObj.SetMinDistance(XFractionToMeters( minDistance));
        fishObj.SetMaxDistance(XFractionToMeters(maxDistance));
        if (mFishAvoidEdgeOfMap != null)
            fishObj.AddConstraint(mFishAvoidEdgeOfMap);

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                fishObj.AddConstraint(j);
            }
        }

        fishObj.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredShoreFishCount);
    }

    /// <summary>
    /// Same as createShoreFish, but without the map-edge constraint, so only the caller's
    /// constraints apply.
    /// </summary>
    void createWaterFish(List<Constraint> constraints, string areaName, int desiredWaterFishCount,
      float minDistance, float maxDistance, float xLocFraction, float zLocFraction)
    {
        ObjectDef fishObj = new ObjectDef(areaName);
        fishObj.AddItem("Resource_Fish", 1, 0.0f);
        fishObj.SetMinDistance(XFractionToMeters(minDistance));
        fishObj.SetMaxDistance(XFractionToMeters(maxDistance));

        if (constraints != null)
        {
            foreach (Constraint j in constraints)
            {
                fishObj.AddConstraint(j);
            }
        }

        fishObj.PlaceAtLoc(0, xLocFraction, zLocFraction, desiredWaterFishCount);
    }
}
