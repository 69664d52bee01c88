/*
 * Sets up a map's terrain and wildlife from one region record, places nuggets, and adds
 * trigger-based unit tweaks. GetRandomTerrain or GetTerrain stores the chosen record in
 * selectedData, may roll skirmish animals into it, then registers object and cliff replacements
 * and sets the map type and lighting. The private properties only read selectedData, so they mean
 * something only after that call. The nugget methods place treasure objects and share
 * m_NextNuggetIndex, which numbers each new Nugget. Each UtilsCT_ method creates one named
 * trigger, attaches protounit or quest effects to it, and advances m_CurrentCTTriggerIndex so
 * trigger names never repeat.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Draws one random entry from each of the four animal pools for the current region type and
	/// copies its protounit and suggested count into selectedData, overwriting the record's own
	/// animal fields. It reads selectedData and region, so GetTerrain must have set both first.
	/// </summary>
	public void LoadAnimalsForSkirmish()
	{
		RMScript.AnimalCollective animalCollective = this.animalList[this.selectedData.RegionType];
		RMScript.AnimalCollective.AnimalData predatorData = animalCollective.GetRandomAnimalData(animalCollective.Predators, this.region);
		RMScript.AnimalCollective.AnimalData dangerousData = animalCollective.GetRandomAnimalData(animalCollective.Dangerous, this.region);
		RMScript.AnimalCollective.AnimalData herdableData = animalCollective.GetRandomAnimalData(animalCollective.Herdables, this.region);
		RMScript.AnimalCollective.AnimalData huntableData = animalCollective.GetRandomAnimalData(animalCollective.Huntables, this.region);
		this.selectedData.PredatorType = predatorData.Protounit;
		this.selectedData.SuggestedPredatorNum = predatorData.SuggestedNumber;
		this.selectedData.DangerousType = dangerousData.Protounit;
		this.selectedData.SuggestedDangerousNum = dangerousData.SuggestedNumber;
		this.selectedData.HerdableType = herdableData.Protounit;
		this.selectedData.SuggestedHerdableNum = herdableData.SuggestedNumber;
		this.selectedData.HuntableType = huntableData.Protounit;
		this.selectedData.SuggestedHuntableNum = huntableData.SuggestedNumber;
		// A coin flip that the skirmishDangerousOrHerdable properties read to serve either the
		// dangerous or the herdable animal.
		this.selectedData.PlaceHerdablesInSkirmish = (RandomMap.RandInt(0, 1) == 1);
	}

	/// <summary>
	/// The read-through accessors that follow each return a field of the record picked by
	/// GetTerrain and hold no state of their own.
	/// </summary>
	private string baseMix
	{
		get
		{
			return this.selectedData.BaseMix;
		}
	}

	private string forestMix
	{
		get
		{
			return this.selectedData.ForestMix;
		}
	}

	private string forestType
	{
		get
		{
			return this.selectedData.ForestType;
		}
	}

	private string waterType
	{
		get
		{
			return this.selectedData.WaterType;
		}
	}

	private string cliffType
	{
		get
		{
			return this.selectedData.CliffType;
		}
	}

	private string standard01TreeType
	{
		get
		{
			return this.selectedData.Standard01TreeType;
		}
	}

	private string standard02TreeType
	{
		get
		{
			return this.selectedData.Standard02TreeType;
		}
	}

	private string standard2x2TreeType
	{
		get
		{
			return this.selectedData.Standard2x2TreeType;
		}
	}

	private string alt2x2TreeType
	{
		get
		{
			return this.selectedData.Alt2x2TreeType;
		}
	}

	private string stragglerTreeType
	{
		get
		{
			return this.selectedData.StragglerTreeType;
		}
	}

	private string grassBladesType
	{
		get
		{
			return this.selectedData.GrassBladesType;
		}
	}

	private string forestTerrainTexture
	{
		get
		{
			return this.selectedData.ForestTerrainTexture;
		}
	}

	private string fishType
	{
		get
		{
			return this.selectedData.FishType;
		}
	}

	private string predatorType
	{
		get
		{
			return this.selectedData.PredatorType;
		}
	}

	private string huntableType
	{
		get
		{
			return this.selectedData.HuntableType;
		}
	}

	private string dangerousType
	{
		get
		{
			return this.selectedData.DangerousType;
		}
	}

	private string herdableType
	{
		get
		{
			return this.selectedData.HerdableType;
		}
	}

	private int suggestedPredatorNum
	{
		get
		{
			return this.selectedData.SuggestedPredatorNum;
		}
	}

	private int suggestedDangerousTypeNum
	{
		get
		{
			return this.selectedData.SuggestedDangerousNum;
		}
	}

	private int suggestedHerdableNum
	{
		get
		{
			return this.selectedData.SuggestedHerdableNum;
		}
	}

	private int suggestedHuntableNum
	{
		get
		{
			return this.selectedData.SuggestedHuntableNum;
		}
	}

	private string birdType
	{
		get
		{
			return this.selectedData.BirdType;
		}
	}

	/// <summary>
	/// Chooses between the dangerous and herdable type using the flag set in
	/// LoadAnimalsForSkirmish. If that method did not run, the flag keeps whatever value the region
	/// record already holds.
	/// </summary>
	private string skirmishDangerousOrHerdableType
	{
		get
		{
			if (!this.selectedData.PlaceHerdablesInSkirmish)
			{
				return this.selectedData.DangerousType;
			}
			return this.selectedData.HerdableType;
		}
	}

	/// <summary>
	/// Reads the same flag as skirmishDangerousOrHerdableType, so the count always matches the type
	/// returned there.
	/// </summary>
	private int skirmishSuggestedDangerousOrHerdableNum
	{
		get
		{
			if (!this.selectedData.PlaceHerdablesInSkirmish)
			{
				return this.selectedData.SuggestedDangerousNum;
			}
			return this.selectedData.SuggestedHerdableNum;
		}
	}

	/// <summary>
	/// Registers strCompareType to be replaced by strType01 unless it already equals either wanted
	/// type, ignoring case. Example: with strType01 "TreeBirch" and strType02 "TreeCeltPine", a
	/// call for "TreeBirch" or "treeceltpine" adds nothing and those trees stay, while
	/// "TreeCypress" becomes TreeBirch. strType02 only exempts a name and is never a target.
	/// </summary>
	private void TryTreeSwap(string strCompareType, string strType01, string strType02)
	{
		if (string.Compare(strCompareType, strType01, true) != 0)
		{
			if (string.Compare(strCompareType, strType02, true) != 0)
			{
				RandomMap.AddObjectReplacement(strCompareType, strType01);
			}
		}
	}

	/// <summary>
	/// Maps each listed single tree name onto the standard pair and each 2x2 name onto the 2x2
	/// pair. The alternate 2x2 type, like the second standard type, only spares trees that already
	/// match it and is never used as a replacement.
	/// </summary>
	private void ReplaceTrees(string strTreeStandard01, string strTreeStandard02, string strTree2x2, string strAltTree2x2)
	{
		this.TryTreeSwap("TreeGreekPine", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeGreekOak", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeEgyptianPalm", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeEgyptianSycamore", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCeltMaple", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCeltAlpPine", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCeltBare", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCeltPine", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeMinoanOlive", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeStonePine", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCypress", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeBirch", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeUlmaceae", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeCeltBeech", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeGreekCyprus", strTreeStandard01, strTreeStandard02);
		this.TryTreeSwap("TreeGreekPine2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeGreekOak2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeEgyptianPalm2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeEgyptianSycamore2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCeltMaple2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCeltAlpPine2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCeltBare2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCeltPine2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeMinoanOlive2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCeltBeech2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeStonePine2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeCypress2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeBirch2x2", strTree2x2, strAltTree2x2);
		this.TryTreeSwap("TreeUlmaceae2x2", strTree2x2, strAltTree2x2);
	}

	/// <summary>
	/// Redirects each listed huntable name to one type with no condition. Unlike TryTreeSwap,
	/// nothing checks whether a name already equals the target.
	/// </summary>
	private void ReplaceHuntables(string strHuntableType)
	{
		RandomMap.AddObjectReplacement("Deer", strHuntableType);
		RandomMap.AddObjectReplacement("Gazelle", strHuntableType);
		RandomMap.AddObjectReplacement("DeerAlpine", strHuntableType);
		RandomMap.AddObjectReplacement("DeerCelt", strHuntableType);
	}

	/// <summary>
	/// Redirects each listed predator name to strPredatorType with no condition, as
	/// ReplaceHuntables does for huntables.
	/// </summary>
	private void ReplacePredators(string strPredatorType)
	{
		RandomMap.AddObjectReplacement("Wolf", strPredatorType);
		RandomMap.AddObjectReplacement("Crocodile", strPredatorType);
		RandomMap.AddObjectReplacement("Lion", strPredatorType);
		RandomMap.AddObjectReplacement("WolfAlpine", strPredatorType);
		RandomMap.AddObjectReplacement("Rhino", strPredatorType);
	}

	/// <summary>
	/// Points each listed cliff set at strCliffType through AddCliffReplacement.
	/// </summary>
	private void ReplaceCliffs(string strCliffType)
	{
		RandomMap.AddCliffReplacement("Celtic Alps", strCliffType);
		RandomMap.AddCliffReplacement("Celtic Shore", strCliffType);
		RandomMap.AddCliffReplacement("Celtic Valley", strCliffType);
		RandomMap.AddCliffReplacement("Egyptian Desert", strCliffType);
		RandomMap.AddCliffReplacement("Greek Coast", strCliffType);
		RandomMap.AddCliffReplacement("Greek Inland", strCliffType);
		RandomMap.AddCliffReplacement("Minoan Crete", strCliffType);
		RandomMap.AddCliffReplacement("Persian Rock", strCliffType);
		RandomMap.AddCliffReplacement("CT_INVy Cliff", strCliffType);
		RandomMap.AddCliffReplacement("Northern Snow", strCliffType);
	}

	/// <summary>
	/// Chooses a region name and passes it to GetTerrain as the default. With bFullRandom the
	/// caller's list is ignored and rebuilt from every terrainList key whose entry is AllowedInPvP.
	/// With a null list and no full random, the name stays Greek Inland.
	/// </summary>
	private void GetRandomTerrain(bool bFullRandom, List<string> regionList)
	{
		// Lazy one-time setup. GetTerrain repeats the same guard, so either method can be called
		// first.
		if (!this.isTerrainPickerInitalized)
		{
			this.InitializeTerrainPicker();
			this.isTerrainPickerInitalized = true;
		}
		if (bFullRandom)
		{
			regionList = new List<string>();
			foreach (string terrainName in this.terrainList.Keys)
			{
				if (this.terrainList[terrainName].AllowedInPvP)
				{
					regionList.Add(terrainName);
				}
			}
		}
		string regionName = "Greek Inland";
		if (regionList != null)
		{
			// The bounds are used as inclusive here, so 0 to Count-1 covers every index. For a
			// list of 3 names the pick is index 0, 1 or 2.
			regionName = regionList[RandomMap.RandInt(0, regionList.Count - 1)];
		}
		RandomMap.Info("Setting random region " + regionName);
		// This name is only a default: a set "region" variable still takes priority inside
		// GetTerrain.
		this.GetTerrain(regionName);
	}

	private void GetTerrain(string defaultRegion)
	{
		if (!this.isTerrainPickerInitalized)
		{
			this.InitializeTerrainPicker();
			this.isTerrainPickerInitalized = true;
		}
		// When the "region" variable is present, it overrides defaultRegion.
		this.region = RandomMap.VariableGet("region", defaultRegion);
		RandomMap.Info("GetTerrain -- region variable: " + this.region);
		// An unknown region name falls back to the Greek Inland record rather than failing.
		if (!this.terrainList.TryGetValue(this.region, out this.selectedData))
		{
			this.selectedData = this.terrainList["Greek Inland"];
		}
		// Skirmish animals are rolled before the replacements below, so huntableType and
		// predatorType already return the rolled types.
		if (this.isMapSkirmish)
		{
			this.LoadAnimalsForSkirmish();
		}
		// These replacement calls need selectedData to be set, because each property they read
		// goes through it.
		this.ReplaceHuntables(this.huntableType);
		this.ReplacePredators(this.predatorType);
		this.ReplaceTrees(this.standard01TreeType, this.standard02TreeType, this.standard2x2TreeType, this.alt2x2TreeType);
		this.ReplaceCliffs(this.cliffType);
		RandomMap.SetMapType(this.baseMix);
		// A non-empty "lighting" variable overrides the record's sets; otherwise one set is picked
		// at random.
		string lightingSet = RandomMap.VariableGet("lighting", "");
		if (string.IsNullOrEmpty(lightingSet))
		{
			// Draws 1..Count and subtracts one to get a list index. With three sets, a roll of 3
			// selects LightingSets[2].
			int index = RandomMap.RandInt(1, this.selectedData.LightingSets.Count);
			lightingSet = this.selectedData.LightingSets[index - 1];
		}
		RandomMap.SetLightingSet(lightingSet);
	}

	/// <summary>
	/// Maps a time-of-day value to a lighting set name. For eTimeOfDayRandom it picks from eTODList
	/// when one is given, or else draws an int from 1 to 4 and casts it back to the enum.
	/// </summary>
	public void SetTimeOfDay(RMScript.timeOfDay eTOD, List<RMScript.timeOfDay> eTODList)
	{
		int timeOfDayValue = (int)eTOD;
		if (eTOD == RMScript.timeOfDay.eTimeOfDayRandom)
		{
			if (eTODList != null)
			{
				timeOfDayValue = (int)eTODList[RandomMap.RandInt(0, eTODList.Count - 1)];
			}
			else
			{
				timeOfDayValue = RandomMap.RandInt(1, 4);
			}
			RandomMap.Info("SetTimeOfDay Setting random time of day " + timeOfDayValue);
		}
		// Any value other than Morning, Noon or Evening lands in the default and yields Afternoon,
		// whatever its source.
		switch ((RMScript.timeOfDay)timeOfDayValue)
		{
		case RMScript.timeOfDay.eTimeOfDayMorning:
			RandomMap.SetLightingSet("Morning");
			break;
		case RMScript.timeOfDay.eTimeOfDayNoon:
			RandomMap.SetLightingSet("Noon");
			break;
		case RMScript.timeOfDay.eTimeOfDayEvening:
			RandomMap.SetLightingSet("Evening");
			break;
		default:
			RandomMap.SetLightingSet("Afternoon");
			break;
		}
	}

	/// <summary>
	/// Places a number of nuggets that depends on map size around the map centre. Each nugget keeps
	/// away from players, all objects, earlier nuggets, quest objects and cliffs. PvP maps get
	/// none.
	/// </summary>
	private void Core_GenerateNuggets(string strMapSize, Class cPlayer, Class cQuest, Class cCliff, bool bIsPvP, bool bAway)
	{
		if (!bIsPvP)
		{
			Class nuggetClass = new Class("nugget");
			// Player clearance is 60 normally. With bAway it is 180, or 120 on a Small map.
			// Example: Small with bAway gives 120, Small without gives 60.
			float avoidPlayerDistance = 60f;
			if (bAway)
			{
				avoidPlayerDistance = 180f;
				if (string.Compare(strMapSize, "Small", true) == 0)
				{
					avoidPlayerDistance = 120f;
				}
			}
			Constraint avoidPlayer = new ClassDistanceConstraint("avoidPlayer", cPlayer, avoidPlayerDistance);
			Constraint avoidAll = new ClassDistanceConstraint("avoidAll", Class.All, 5f);
			// Every nugget placed in this call joins nuggetClass, so this keeps them at least 30
			// apart from each other.
			Constraint avoidNugget = new ClassDistanceConstraint("avoidNugget", nuggetClass, 30f);
			Constraint avoidQuest = new ClassDistanceConstraint("avoidQuest", cQuest, 10f);
			Constraint avoidCliff = new ClassDistanceConstraint("avoidCliff", cCliff, 10f);
			// Map size is compared without regard to case: Small gives 2 nuggets, Large gives 4,
			// and any other string gives 3.
			int nuggetCount = 3;
			if (string.Compare(strMapSize, "Small", true) == 0)
			{
				nuggetCount = 2;
			}
			else if (string.Compare(strMapSize, "Large", true) == 0)
			{
				nuggetCount = 4;
			}
			// An invalid Nugget is skipped without advancing m_NextNuggetIndex. Later iterations
			// then build a Nugget with the same index, and the loop can place fewer than
			// nuggetCount.
			for (int i = 0; i < nuggetCount; i++)
			{
				Nugget nugget = new Nugget(this.m_NextNuggetIndex);
				if (nugget.IsValid())
				{
					nugget.SetMinDistance(0f);
					// The search runs from distance 0 out to half the map's X extent in meters,
					// measured from the point given to PlaceAtLoc below.
					nugget.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
					nugget.AddToClass(nuggetClass);
					nugget.AddConstraint(avoidPlayer);
					nugget.AddConstraint(avoidAll);
					nugget.AddConstraint(avoidNugget);
					nugget.AddConstraint(avoidQuest);
					nugget.AddConstraint(avoidCliff);
					// Placed for player 0 at fractional location 0.5, 0.5 with one copy. The
					// distances set above limit how far from that point it may land.
					nugget.PlaceAtLoc(0, 0.5f, 0.5f, 1);
					this.m_NextNuggetIndex++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same count and player-distance rules as the other overload. Here the object, quest
	/// and cliff spacing is replaced by the caller's constraints, each added to every nugget.
	/// cConstraints must not be null, since it is enumerated without a check.
	/// </summary>
	private void Core_GenerateNuggets(string strMapSize, Class cPlayer, List<Constraint> cConstraints, bool bIsPvP, bool bAway)
	{
		if (!bIsPvP)
		{
			Class nuggetClass = new Class("nugget");
			float avoidPlayerDistance = 60f;
			if (bAway)
			{
				avoidPlayerDistance = 180f;
				if (string.Compare(strMapSize, "Small", true) == 0)
				{
					avoidPlayerDistance = 120f;
				}
			}
			Constraint avoidPlayer = new ClassDistanceConstraint("avoidPlayer", cPlayer, avoidPlayerDistance);
			Constraint avoidNugget = new ClassDistanceConstraint("avoidNugget", nuggetClass, 30f);
			int nuggetCount = 3;
			if (string.Compare(strMapSize, "Small", true) == 0)
			{
				nuggetCount = 2;
			}
			else if (string.Compare(strMapSize, "Large", true) == 0)
			{
				nuggetCount = 4;
			}
			for (int i = 0; i < nuggetCount; i++)
			{
				Nugget nugget = new Nugget(this.m_NextNuggetIndex);
				if (nugget.IsValid())
				{
					nugget.SetMinDistance(0f);
					nugget.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
					nugget.AddToClass(nuggetClass);
					nugget.AddConstraint(avoidPlayer);
					nugget.AddConstraint(avoidNugget);
					foreach (Constraint extraConstraint in cConstraints)
					{
						nugget.AddConstraint(extraConstraint);
					}
					nugget.PlaceAtLoc(0, 0.5f, 0.5f, 1);
					this.m_NextNuggetIndex++;
				}
			}
		}
	}

	/// <summary>
	/// The public entry points fix bAway: the plain forms use the 60 clearance, and
	/// GenerateNuggetsAwayFromPlayer uses the larger one.
	/// </summary>
	public void GenerateNuggets(string strMapSize, Class cPlayer, Class cQuest, Class cCliff, bool bIsPvP)
	{
		this.Core_GenerateNuggets(strMapSize, cPlayer, cQuest, cCliff, bIsPvP, false);
	}

	public void GenerateNuggets(string strMapSize, Class cPlayer, List<Constraint> cConstraints, bool bIsPvP)
	{
		this.Core_GenerateNuggets(strMapSize, cPlayer, cConstraints, bIsPvP, false);
	}

	public void GenerateNuggetsAwayFromPlayer(string strMapSize, Class cPlayer, Class cQuest, Class cCliff, bool bIsPvP)
	{
		this.Core_GenerateNuggets(strMapSize, cPlayer, cQuest, cCliff, bIsPvP, true);
	}

	/// <summary>
	/// Places one nugget at locX, locZ with minimum and maximum distance 0, so it cannot drift from
	/// that point. A null cNugget skips the class. An invalid nugget is only logged, and the index
	/// is not advanced.
	/// </summary>
	public void GenerateNuggetAtLoc(Class cNugget, float locX, float locZ)
	{
		Nugget nugget = new Nugget(this.m_NextNuggetIndex);
		if (!nugget.IsValid())
		{
			RandomMap.Info("nuggetUtils: GenerateNuggetAtLoc: Could not place the invalid nugget" + this.m_NextNuggetIndex);
		}
		else
		{
			nugget.SetMinDistance(0f);
			nugget.SetMaxDistance(0f);
			if (cNugget != null)
			{
				nugget.AddToClass(cNugget);
			}
			nugget.PlaceAtLoc(0, locX, locZ, 1);
			this.m_NextNuggetIndex++;
		}
	}

	/// <summary>
	/// One-shot: the flag makes later calls do nothing, so the tweak is applied once even when
	/// several legendary nuggets are placed. Player 0's Nugget_Npc_RaiderChief gets a 1200 health
	/// adjustment with delay 0, so it runs at once. It also gets melee values of 2 against
	/// buildings and 1 against each other class.
	/// </summary>
	public void makeNuggetsLegendary()
	{
		if (!this.areNuggetsLegendary)
		{
			this.UtilsCT_ModifyUnitHealth(0, "Nugget_Npc_RaiderChief", 1200f, 0f);
			this.UtilsCT_ModifyUnitMeleeDPS(0, "Nugget_Npc_RaiderChief", 2f, 1f, 1f, 1f);
			this.areNuggetsLegendary = true;
		}
	}

	/// <summary>
	/// Builds an area, then places an optional defender grouping and the nugget at the area's
	/// location. Returns true only when the nugget itself was placed. Every path after the Nugget
	/// is constructed advances m_NextNuggetIndex, failed paths included.
	/// </summary>
	public bool placeLegendaryNugget(List<Constraint> nuggetConstraints, Class nuggetClass, float xFrac, float zFrac, float minNuggetAreaSize, float maxNuggetAreaSize, int nuggetDefenderID, string nuggetDefenseGrouping, bool excludeDefenseGrouping)
	{
		// Called first, so the raider chief tweak applies even if placement then fails.
		this.makeNuggetsLegendary();
		Nugget nugget = new Nugget(this.m_NextNuggetIndex);
		if (!nugget.IsValid())
		{
			RandomMap.Info("nuggetUtils: placeLegendaryNugget: Nugget" + this.m_NextNuggetIndex + " was invalid and could not be placed!");
			this.m_NextNuggetIndex++;
			return false;
		}
		Area area = new Area("NuggetArea" + this.m_NextNuggetIndex);
		// A value of -1 for either fraction leaves the area's location unset, so only its
		// constraints decide where it goes.
		if (xFrac != -1f && zFrac != -1f)
		{
			area.SetLocation(xFrac, zFrac);
		}
		area.SetSize(minNuggetAreaSize, maxNuggetAreaSize);
		area.SetCoherence(1f);
		if (nuggetConstraints != null)
		{
			for (int i = 0; i < nuggetConstraints.Count; i++)
			{
				area.AddConstraint(nuggetConstraints[i]);
			}
		}
		// A failed area build ends the call before any defenders or nugget are placed.
		if (!area.Build())
		{
			RandomMap.Info("nuggetUtils: placeLegendaryNugget: Failed to place the nugget Area for nugget" + this.m_NextNuggetIndex + "!");
			this.m_NextNuggetIndex++;
			return false;
		}
		float areaX = 0f;
		float areaZ = 0f;
		// The defenders and the nugget both use this area location.
		area.GetLocation(ref areaX, ref areaZ);
		if (!excludeDefenseGrouping)
		{
			Grouping grouping;
			// An empty name selects the default legendary defense grouping; any other string is
			// used as the grouping path.
			if (nuggetDefenseGrouping == "")
			{
				grouping = new Grouping("extraNuggetDefense" + this.m_NextNuggetIndex, "Nuggets\\legendaryNuggetDefense");
			}
			else
			{
				grouping = new Grouping("extraNuggetDefense" + this.m_NextNuggetIndex, nuggetDefenseGrouping);
			}
			if (nuggetClass != null)
			{
				grouping.AddToClass(nuggetClass);
			}
			// A defender placement that returns 0 is logged, but the nugget is still placed.
			if (grouping.PlaceAtLoc(nuggetDefenderID, areaX, areaZ, 1) == 0)
			{
				RandomMap.Info("nuggetUtils: placeLegendaryNugget: Failed to place nugget " + this.m_NextNuggetIndex + " defenders!");
			}
		}
		// The nugget joins nuggetClass only after it is placed successfully, while the defenders
		// were added to it before their placement.
		if (nugget.PlaceAtLoc(0, areaX, areaZ, 1) == 1)
		{
			if (nuggetClass != null)
			{
				nugget.AddToClass(nuggetClass);
			}
			this.m_NextNuggetIndex++;
			return true;
		}
		this.m_NextNuggetIndex++;
		return false;
	}

	/// <summary>
	/// Places one Shared_Start_Small grouping at each player's start location for ids 1 up to
	/// cNumberPlayers - 1, so id 0 gets none. Off-map placement is allowed, rotation uses
	/// UnitToCenter, and unit orientations are left unrotated.
	/// </summary>
	public void PlaceStartingUnits()
	{
		for (int i = 1; i < RandomMap.cNumberPlayers; i++)
		{
			Grouping grouping = new Grouping("Player Grouping" + i, "Shared_Start_Small");
			grouping.SetGroupingPlaceOffMapOK(true);
			grouping.AddToClass(this.playerGroupingClass);
			grouping.SetRotationType(GroupingRotationType.UnitToCenter);
			grouping.SetRotateUnitOrientations(false);
			grouping.PlaceAtLoc(i, RandomMap.PlayerLocXFraction(i), RandomMap.PlayerLocZFraction(i), 1);
		}
	}

	/// <summary>
	/// Same as the parameterless form, but the caller names the grouping.
	/// </summary>
	public void PlaceStartingUnits(string strGroupingName)
	{
		for (int i = 1; i < RandomMap.cNumberPlayers; i++)
		{
			Grouping grouping = new Grouping("Player Grouping" + i, strGroupingName);
			grouping.SetGroupingPlaceOffMapOK(true);
			grouping.AddToClass(this.playerGroupingClass);
			grouping.SetRotationType(GroupingRotationType.UnitToCenter);
			grouping.SetRotateUnitOrientations(false);
			grouping.PlaceAtLoc(i, RandomMap.PlayerLocXFraction(i), RandomMap.PlayerLocZFraction(i), 1);
		}
	}

	/// <summary>
	/// Creates a trigger that sets the named quest variable to 0 and returns its id. The effect
	/// call relies on the new trigger being the current one, which UtilsCT_ModifyUnitHealth sets up
	/// explicitly with SwitchToTrigger.
	/// </summary>
	public int UtilsCT_ZeroOutQuestVar(string strQuestVarName)
	{
		int triggerID = this.CreateTrigger("UtilsCT_ TRIGGERQUESTVAR_" + this.m_CurrentCTTriggerIndex, true, false);
		this.TriggerEffect_QuestVarSet(strQuestVarName, 0);
		// The shared counter keeps every UtilsCT_ trigger name distinct, even where a prefix
		// repeats.
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_SetMapReveal(bool bShowFog, bool bShowBlackMap)
	{
		int triggerID = this.CreateTrigger("UtilsCT_REVEALMAP_" + this.m_CurrentCTTriggerIndex, true, true);
		// The booleans are passed in their string form, "True" or "False".
		this.TriggerEffect_RenderFogBlackMap(bShowFog.ToString(), bShowBlackMap.ToString());
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_ForcePlayerPopCosts(int nPlayerID, List<string> UnitList)
	{
		int triggerID = this.CreateTrigger("UtilsCT_FORCEPOPCOSTS_" + this.m_CurrentCTTriggerIndex, true, true);
		foreach (string unitType in UnitList)
		{
			// Adjusts the PopulationCount field of every listed unit by -50 for nPlayerID.
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.PopulationCount, -50f);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	/// <summary>
	/// Wraps the name in a one-item list and turns off the unit-count condition by passing -1,
	/// null, null, -1.
	/// </summary>
	public int UtilsCT_ModifyUnitHealth(int nPlayerID, string strUnitType, float nAdjustment, float nDelay)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitHealth(nPlayerID, list, nAdjustment, nDelay, -1, null, null, -1);
	}

	/// <summary>
	/// List form with the unit-count condition turned off the same way.
	/// </summary>
	public int UtilsCT_ModifyUnitHealth(int nPlayerID, List<string> UnitList, float nAdjustment, float nDelay)
	{
		return this.UtilsCT_ModifyUnitHealth(nPlayerID, UnitList, nAdjustment, nDelay, -1, null, null, -1);
	}

	public int UtilsCT_ModifyUnitHealth(int nPlayerID, string strUnitType, float nAdjustment, float nDelay, int nChechPlayerID, string strCheckUnit, string Operator, int nCheckCount)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitHealth(nPlayerID, list, nAdjustment, nDelay, nChechPlayerID, strCheckUnit, Operator, nCheckCount);
	}

	/// <summary>
	/// Builds the trigger step by step instead of through CreateTrigger, so it can choose between a
	/// delay and an immediate run.
	/// </summary>
	public int UtilsCT_ModifyUnitHealth(int nPlayerID, List<string> UnitList, float nAdjustment, float nDelay, int nChechPlayerID, string strCheckUnit, string Operator, int nCheckCount)
	{
		int triggerID = RandomMap.CreateTrigger("UtilsCT_UNITHEALTH_" + this.m_CurrentCTTriggerIndex);
		RandomMap.SwitchToTrigger(triggerID);
		RandomMap.SetTriggerActive(true);
		// A positive delay adds a timer condition, and the trigger is not marked to run
		// immediately. A delay of 0 or less runs it at once.
		if (nDelay > 0f)
		{
			this.TriggerCondition_Timer(nDelay);
		}
		else
		{
			RandomMap.SetTriggerRunImmediately(true);
		}
		// The unit-count condition is added only when all four check arguments are set. Any -1,
		// null or empty value skips it, and the effects then fire without that check.
		if (nChechPlayerID > 0 && !string.IsNullOrEmpty(strCheckUnit) && !string.IsNullOrEmpty(Operator) && nCheckCount > 0)
		{
			this.TriggerCondition_PlayerUnitCount(nChechPlayerID, strCheckUnit, Operator, nCheckCount);
		}
		foreach (string unitType in UnitList)
		{
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.Hitpoints, nAdjustment);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_ModifyUnitSpeed(int nPlayerID, string strUnitType, float nAdjustment)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitSpeed(nPlayerID, list, nAdjustment);
	}

	/// <summary>
	/// Adds one Speed adjustment per listed unit for nPlayerID inside a single trigger.
	/// </summary>
	public int UtilsCT_ModifyUnitSpeed(int nPlayerID, List<string> UnitList, float nAdjustment)
	{
		int triggerID = this.CreateTrigger("UtilsCT_UNITSPEED_" + this.m_CurrentCTTriggerIndex, true, true);
		foreach (string unitType in UnitList)
		{
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.Speed, nAdjustment);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_ModifyUnitRange(int nPlayerID, string strUnitType, float nAdjustment)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitRange(nPlayerID, list, nAdjustment);
	}

	/// <summary>
	/// Adds one Range adjustment per listed unit for nPlayerID inside a single trigger.
	/// </summary>
	public int UtilsCT_ModifyUnitRange(int nPlayerID, List<string> UnitList, float nAdjustment)
	{
		int triggerID = this.CreateTrigger("UtilsCT_UNITRANGE_" + this.m_CurrentCTTriggerIndex, true, true);
		foreach (string unitType in UnitList)
		{
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.Range, nAdjustment);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	/// <summary>
	/// The melee and ranged wrappers differ only in the bIsMelee flag they pass to
	/// UtilsCT_ModifyUnitDPS.
	/// </summary>
	public int UtilsCT_ModifyUnitMeleeDPS(int nPlayerID, string strUnitType, float nVS_BLD, float nVS_INF, float nVS_ARC, float nVS_CAV)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitDPS(nPlayerID, list, nVS_BLD, nVS_INF, nVS_ARC, nVS_CAV, true);
	}

	public int UtilsCT_ModifyUnitMeleeDPS(int nPlayerID, List<string> UnitList, float nVS_BLD, float nVS_INF, float nVS_ARC, float nVS_CAV)
	{
		return this.UtilsCT_ModifyUnitDPS(nPlayerID, UnitList, nVS_BLD, nVS_INF, nVS_ARC, nVS_CAV, true);
	}

	public int UtilsCT_ModifyUnitRangedDPS(int nPlayerID, string strUnitType, float nVS_BLD, float nVS_INF, float nVS_ARC, float nVS_CAV)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitDPS(nPlayerID, list, nVS_BLD, nVS_INF, nVS_ARC, nVS_CAV, false);
	}

	public int UtilsCT_ModifyUnitRangedDPS(int nPlayerID, List<string> UnitList, float nVS_BLD, float nVS_INF, float nVS_ARC, float nVS_CAV)
	{
		return this.UtilsCT_ModifyUnitDPS(nPlayerID, UnitList, nVS_BLD, nVS_INF, nVS_ARC, nVS_CAV, false);
	}

	/// <summary>
	/// Adds one protounit effect for each unit and each non-zero bonus, using the Hand fields for
	/// melee and the Ranged fields otherwise. A value of 0 leaves that bonus untouched. Example:
	/// with two units, nVS_BLD of 2 and the rest 0, exactly two effects are created.
	/// </summary>
	public int UtilsCT_ModifyUnitDPS(int nPlayerID, List<string> UnitList, float nVS_BLD, float nVS_INF, float nVS_ARC, float nVS_CAV, bool bIsMelee)
	{
		// The trigger name includes the player id as well as the counter.
		int triggerID = this.CreateTrigger("UtilsCT_UNITDPS_P" + nPlayerID + "_" + this.m_CurrentCTTriggerIndex, true, true);
		foreach (string unitType in UnitList)
		{
			if (bIsMelee)
			{
				if (nVS_BLD != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.HandBonusVsBuilding, nVS_BLD);
				}
				if (nVS_INF != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.HandBonusVsAbstractInfantry, nVS_INF);
				}
				if (nVS_ARC != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.HandBonusVsAbstractArcher, nVS_ARC);
				}
				if (nVS_CAV != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.HandBonusVsAbstractCavalry, nVS_CAV);
				}
			}
			else
			{
				if (nVS_BLD != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.RangedBonusVsBuilding, nVS_BLD);
				}
				if (nVS_INF != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.RangedBonusVsAbstractInfantry, nVS_INF);
				}
				if (nVS_ARC != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.RangedBonusVsAbstractArcher, nVS_ARC);
				}
				if (nVS_CAV != 0f)
				{
					this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, RMScript.ModifyProtoUnitFields.RangedBonusVsAbstractCavalry, nVS_CAV);
				}
			}
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_ModifyUnitDPSVsShips(int nPlayerID, string strUnitType, float nVS_SHP, bool isMelee)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitDPSVsShips(nPlayerID, list, nVS_SHP, isMelee);
	}

	public int UtilsCT_ModifyUnitDPSVsShips(int nPlayerID, List<string> UnitList, float nVS_SHP, bool isMelee)
	{
		// Shares the UNITDPS name prefix with UtilsCT_ModifyUnitDPS, but the counter still keeps
		// names unique. Unlike that method, a zero value is applied here too.
		int triggerID = this.CreateTrigger("UtilsCT_UNITDPS_P" + nPlayerID + "_" + this.m_CurrentCTTriggerIndex, true, true);
		foreach (string unitType in UnitList)
		{
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, isMelee ? RMScript.ModifyProtoUnitFields.HandBonusVsShip : RMScript.ModifyProtoUnitFields.RangedBonusVsShip, nVS_SHP);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	public int UtilsCT_ModifyUnitDPSVsVillagers(int nPlayerID, string strUnitType, float nVS_VIL, bool isMelee)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitDPSVsVillagers(nPlayerID, list, nVS_VIL, isMelee);
	}

	public int UtilsCT_ModifyUnitDPSVsVillagers(int nPlayerID, List<string> UnitList, float nVS_VIL, bool isMelee)
	{
		// Built by hand like the health trigger, but always marked to run immediately, with no
		// delay or condition.
		int triggerID = RandomMap.CreateTrigger("UtilsCT_UNITDPS_P" + nPlayerID + "_" + this.m_CurrentCTTriggerIndex);
		RandomMap.SwitchToTrigger(triggerID);
		RandomMap.SetTriggerActive(true);
		RandomMap.SetTriggerRunImmediately(true);
		foreach (string unitType in UnitList)
		{
			this.TriggerEffect_ModifyProtounit(nPlayerID, unitType, isMelee ? RMScript.ModifyProtoUnitFields.HandBonusVsAbstractVillager : RMScript.ModifyProtoUnitFields.RangedBonusVsAbstractVillager, nVS_VIL);
		}
		this.m_CurrentCTTriggerIndex++;
		return triggerID;
	}

	/// <summary>
	/// Wraps the single unit in a list and forwards it to the list overload with the same four
	/// resource amounts.
	/// </summary>
	public int UtilsCT_ModifyUnitCosts(int nPlayerID, string strUnitType, float nGold, float nWood, float nFood, float nStone)
	{
		List<string> list = new List<string>();
		list.Add(strUnitType);
		return this.UtilsCT_ModifyUnitCosts(nPlayerID, list, nGold, nWood, nFood, nStone);
	}
}
