/*
 * Holds two forms of a daily dungeon: an editor-side definition that can be built and resized in
 * the editor, and a runtime definition that turns a saved editor definition into playable level
 * sets. `DailyDungeonEditorDef` keeps, for each level set, parallel per-level lists plus a list of
 * waves for each level, and its editing methods all act on the set chosen by
 * `currentLevelSetIndex`. `DailyDungeonDef.LoadAndInit` loads a base64 text resource and
 * deserializes it with `BinaryFormatter` into that editor type. It then converts each editor set
 * into a `LevelSet` holding a `GameModeDef`, `WaveDef` lists and `LevelDef`s. At runtime, the
 * progress methods walk a cursor through sets, levels and waves. After the last set the cursor
 * loops back to the first set, and every set is made harder in place. The player's accumulated
 * distance against `targetDistance` decides which prize tiers are awarded and when player data is
 * saved.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;


/// <summary>
/// Every editing method works through `currentSet`, so the selected index must point at an existing
/// set. Within a set, `levelEnabled`, `levelNumber`, `LevelEnviros`, `levelEnviroEffects`,
/// `levelEnviroEffectsEnabled` and `waveStats` are kept parallel, one entry per level.
/// </summary>
[System.Serializable]
public class DailyDungeonEditorDef
{
    public int currentLevelSetIndex;
    /// <summary>
    /// Set by `RefreshAllLevelNumbers` to the number of levels in all sets together, counted from
    /// each set's `waveStats`.
    /// </summary>
    public int totalNumberOfLevels;

    public List<DailyDungeonEditorLevelSet> levelSets;
    public string name = "Daily Dungeon";
    public string description;

    /// <summary>
    /// Moved alongside `levelSets.Count` by `CreateEmpty`, `AddSet` and `RemoveSet`.
    /// </summary>
    public int numLevelSets = 5;

    public int itemId;
    public E.OtherPrizes[] otherPrizes;

    /// <summary>
    /// Because `Resize` fills whichever set `currentSet` returns, the loop points
    /// `currentLevelSetIndex` at each new set before resizing it. Example: 2 sets of 3 levels get
    /// level numbers 1–3 and 4–6, and `totalNumberOfLevels` becomes 6.
    /// </summary>
    public void CreateEmpty(int numSets, int numLevels, int numWaves)
    {
        numLevelSets = numSets;
        levelSets = new List<DailyDungeonEditorLevelSet>();

        otherPrizes = new E.OtherPrizes[0];

        for (int i = 0; i < numSets; ++i)
        {
            currentLevelSetIndex = i;
            AddLevelSet(i);
            Resize(numLevels, numWaves);
        }

        currentLevelSetIndex = 0;
        // Runs once all sets exist, because numbering continues from one set into the next.
        RefreshAllLevelNumbers();
    }

    public void AddPrize()
    {
        // `Array.Resize` keeps the existing entries and appends one default value, so
        // `otherPrizes` must already be non-null, as `CreateEmpty` leaves it.
        Array.Resize(ref otherPrizes, otherPrizes.Length + 1);
    }

    public void RemovePrize()
    {
        // An empty prize array is left as is rather than resized to -1.
        if (otherPrizes.Length == 0)
        {
            return;
        }

        Array.Resize(ref otherPrizes, otherPrizes.Length - 1);
    }

    /// <summary>
    /// The new set is filled with 5 levels of 7 waves. The selection is moved to it only so
    /// `Resize` acts on it, then restored to the set that was selected before.
    /// </summary>
    public void AddSet()
    {
        numLevelSets++;
        levelSets.Add(new DailyDungeonEditorLevelSet());
        levelSets[levelSets.Count - 1].gameModeRules = new ModeRules[0];
        levelSets[levelSets.Count - 1].month = E.Months.January;
        int theIndex = currentLevelSetIndex;

        currentLevelSetIndex = levelSets.Count - 1;
        Resize(5, 7);
        currentLevelSetIndex = theIndex;
        RefreshAllLevelNumbers();
    }

    /// <summary>
    /// Appends one default entry to each parallel per-level list so their indexes stay aligned. The
    /// new level always gets 7 waves; `wavesEnabled` is one flat list for the whole set.
    /// </summary>
    public void AddLevel()
    {
        currentSet.levels++;

	    currentSet.levelEnabled.Add(false);
	    currentSet.levelNumber.Add(0);
	    currentSet.LevelEnviros.Add(E.LevelEnviro.GoblinHills);
        currentSet.levelEnviroEffects.Add(new EnviroEffectSettings());
        currentSet.levelEnviroEffectsEnabled.Add(false);
	    currentSet.waveStats.Add(new List<WaveEditor>());

        for (int i = 0; i < 7; ++i)
        {
            currentSet.wavesEnabled.Add(false);
            currentSet.waveStats[currentSet.waveStats.Count - 1].Add(new WaveEditor());
        }

        // Level numbers in every later set shift by one, so the whole dungeon is renumbered.
        RefreshAllLevelNumbers();
        Recalc();
    }

    /// <summary>
    /// Removes the last entry from each parallel list. On a set with no levels, `RemoveAt(-1)`
    /// throws `ArgumentOutOfRangeException`.
    /// </summary>
    public void RemoveLevel()
    {
        currentSet.levels--;
        currentSet.levelEnabled.RemoveAt(currentSet.levelEnabled.Count - 1);
	    currentSet.levelNumber.RemoveAt(currentSet.levelNumber.Count - 1);
	    currentSet.LevelEnviros.RemoveAt(currentSet.LevelEnviros.Count - 1);
        currentSet.levelEnviroEffectsEnabled.RemoveAt(currentSet.levelEnviroEffectsEnabled.Count - 1);
        currentSet.levelEnviroEffects.RemoveAt(currentSet.levelEnviroEffects.Count - 1);

        // Removing the level's inner list drops all of its waves at once.
        currentSet.waveStats.RemoveAt(currentSet.waveStats.Count - 1);
        RefreshAllLevelNumbers();
        Recalc();
    }

    /// <summary>
    /// `lev` indexes `waveStats`, so only that level gains a wave, while `waves` and `wavesEnabled`
    /// are counted for the whole set.
    /// </summary>
    public void AddWave(int lev)
    {
        currentSet.waves++;
        currentSet.wavesEnabled.Add(false);
        currentSet.waveStats[lev].Add(new WaveEditor());
        Recalc();
    }

    /// <summary>
    /// `Recalc` is not needed here, because each wave's values depend only on its own level and
    /// wave index, and those are unchanged for the waves that remain.
    /// </summary>
    public void RemoveWave(int lev)
    {
        currentSet.waves--;
        currentSet.wavesEnabled.RemoveAt(currentSet.wavesEnabled.Count - 1);
        currentSet.waveStats[lev].RemoveAt(currentSet.waveStats[lev].Count - 1);
    }

    /// <summary>
    /// At least one set is always kept. The selection goes back to 0 so that `currentSet` still
    /// points at a valid set once the last one is gone.
    /// </summary>
    public void RemoveSet()
    {
        if (levelSets.Count == 1)
        {
            return;
        }

        currentLevelSetIndex = 0;
        numLevelSets--;
        levelSets.RemoveAt(levelSets.Count - 1);
    }

    /// <summary>
    /// Indexes the new set by `i`, so `i` must equal `levelSets.Count` before the add, as it does
    /// in `CreateEmpty`'s loop.
    /// </summary>
    public void AddLevelSet(int i)
    {
        levelSets.Add(new DailyDungeonEditorLevelSet());
        levelSets[i].gameModeRules = new ModeRules[0];
        levelSets[i].month = E.Months.January;
    }


    /// <summary>
    /// Throws if `currentLevelSetIndex` is outside `levelSets`.
    /// </summary>
    public DailyDungeonEditorLevelSet currentSet
    {
        get
        {
            return levelSets[currentLevelSetIndex];
        }
    }


    /// <summary>
    /// Replaces every per-level list of the current set with new defaults, so any data the set held
    /// is discarded. `wavesEnabled` gets numLevels × numWaves entries, for example 35 for 5 levels
    /// of 7 waves.
    /// </summary>
    public void Resize(int numLevels, int numWaves)
    {

        currentSet.waves = numWaves;
        currentSet.levels = numLevels;
        currentSet.levelEnabled = new List<bool>();
	    currentSet.levelNumber = new List<int>();
	    currentSet.LevelEnviros = new List<E.LevelEnviro>();
        currentSet.levelEnviroEffects = new List<EnviroEffectSettings>();
        currentSet.levelEnviroEffectsEnabled = new List<bool>();
	    currentSet.wavesEnabled = new List<bool>();
	    currentSet.waveStats = new List<List<WaveEditor>>();

        for (int lev = 0; lev < numLevels; ++lev)
        {
            currentSet.levelEnabled.Add(false);
            currentSet.levelNumber.Add(0);
            currentSet.LevelEnviros.Add(E.LevelEnviro.GoblinHills); 
            currentSet.levelEnviroEffects.Add(new EnviroEffectSettings());
            currentSet.levelEnviroEffectsEnabled.Add(false);
            currentSet.waveStats.Add(new List<WaveEditor>());

            for (int wav = 0; wav < numWaves; ++wav)
            {
                currentSet.wavesEnabled.Add(false);
                currentSet.waveStats[lev].Add(new WaveEditor());
            }
        }

        Recalc();
     
    }

    /// <summary>
    /// Numbers levels consecutively from 1 across all sets, using each set's `waveStats` count as
    /// its level count. `levelNumber` must be at least that long.
    /// </summary>
    public void RefreshAllLevelNumbers()
    {
        int levCounter = 0;
        for (int i = 0; i < levelSets.Count; ++i)
        {
            for (int j = 0; j < levelSets[i].waveStats.Count; ++j)
            {
                levCounter++;
                levelSets[i].levelNumber[j] = levCounter;
            }
        }

        totalNumberOfLevels = levCounter;
    }

    /// <summary>
    /// Adds the `levels` counters of the sets before `index`. For example, index 2 gives levels of
    /// set 1 plus set 0. It reads the counter, not the list lengths.
    /// </summary>
    public int GetPreviousLevelSetsTotalLevels(int index)
    {
        if (index == 0)
        {
            return 0;
        }

        int total = 0;
        for (int i = index; i > 0; --i)
        {
            total += levelSets[i - 1].levels;
        }

        return total;
    }

    /// <summary>
    /// A `dir` of 1 appends `NoBlock`. Any other value drops the last rule, and nothing happens
    /// when there are no rules to drop.
    /// </summary>
    public void AlterGameRules(int dir)
    {
        if (dir != 1 && currentSet.gameModeRules.Length == 0)
        {
            return;
        }

        if (dir == 1)
        {
            ModeRules[] temp = new ModeRules[currentSet.gameModeRules.Length + 1];
            temp[currentSet.gameModeRules.Length] = ModeRules.NoBlock;

            for (int i = 0; i < currentSet.gameModeRules.Length; i++)
            {
                temp[i] = currentSet.gameModeRules[i];
            }
            currentSet.gameModeRules = temp;
        }
        else
        {
            ModeRules[] temp = new ModeRules[currentSet.gameModeRules.Length - 1];
            for (int i = 0; i < temp.Length; ++i)
            {
                temp[i] = currentSet.gameModeRules[i];
            }

            currentSet.gameModeRules = temp;
        }
    }

    /// <summary>
    /// Each wave gets `distance = baseDistance + distanceModifier·(j+1)·(i+1)·currLevelSet` and a
    /// spawn rate of `baseSpawnRate − spawnRateModifier·(j+1)·(i+1)·currLevelSet`, clamped to 0..9.
    /// Example with `currLevelSet` 1, level i=1, wave j=2 and base 10, modifier 2: distance = 10 +
    /// 2·3·2 = 22.
    /// </summary>
    public void Recalc()
    {
        for (int i = 0; i < currentSet.waveStats.Count; ++i)
        {
            for (int j = 0; j < currentSet.waveStats[i].Count; ++j)
            {
                currentSet.waveStats[i][j].distance = currentSet.baseDistance + (currentSet.distanceModifier * (j + 1) * (i + 1) * currentSet.currLevelSet);
                currentSet.waveStats[i][j].spawnRate = Mathf.Clamp(currentSet.baseSpawnRate - (currentSet.spawnRateModifier * (j + 1) * (i + 1) * currentSet.currLevelSet), 0, 9);
            }
        }
    }

	/// <summary>
	/// For sets whose enviro effect lists are null, creates one default effect per `levelNumber`
	/// entry. These flags start as true, whereas `AddLevel` and `Resize` start them as false.
	/// </summary>
	public void CompatibilityCheck()
	{
		foreach (DailyDungeonEditorLevelSet levelSet in this.levelSets)
		{
			if (levelSet.levelEnviroEffects == null)
			{
			    levelSet.levelEnviroEffects = new List<EnviroEffectSettings>();
                levelSet.levelEnviroEffectsEnabled = new List<bool>();
                for (int i = 0; i < levelSet.levelNumber.Count; ++i)
			    {
			        levelSet.levelEnviroEffects.Add(new EnviroEffectSettings());
                    levelSet.levelEnviroEffectsEnabled.Add(true);
			    }
			}
		}
	}
}


/// <summary>
/// Runtime form of one editor set. `waveDefs[level][wave]` lines up with `_LevelDefs[level]`, and
/// the two cur indexes mark the play position inside the set.
/// </summary>
public class LevelSet
{
	public GameModeDef _GameModeDef;
	public LevelDef[] _LevelDefs;
	public List<List<WaveDef>> waveDefs;
    public string levelSetDescription;
    public Enviro dailyEnviro;

    public int curLevelDefIndex;
    public int curWaveDefIndex;

    /// <summary>
    /// Multiplies the gold and XP multiples each time the dungeon loops. `LoadAndInit` replaces an
    /// editor value of 0 with 1.
    /// </summary>
    public float levelSetDifficultyModifier;
    /// <summary>
    /// Cast to int and added to non-special waves' spawn levels each time the dungeon loops.
    /// </summary>
    public float enemyLevelSetModifier;

    /// <summary>
    /// These defaults are overwritten with the editor's values in `LoadAndInit`.
    /// </summary>
    public float spawnRateModifier = 0.3f;
    public float distanceModifier = 5.0f;
}

/// <summary>
/// Runtime dungeon: built by `LoadAndInit`, then advanced by `UpdateLevelProgress` and
/// `UpdateWaveDefProgress`; the `cur*` properties read the current position.
/// </summary>
public class DailyDungeonDef
{
	public LevelSet[] levelSets;

    public string originalName;
    public string description;
    /// <summary>
    /// Added to every level number on each loop, so numbering continues past the end of the
    /// dungeon.
    /// </summary>
    public int totalNumLevels;

    public int curLevelSetIndex;
    /// <summary>
    /// Raised when a set is finished and zeroed by `Reset`, so after a full loop
    /// `OnLevelSetIncrease` receives 0.
    /// </summary>
    public int curLevelSetIncrement;
    public int levelSetCount;
    public int itemId;

    /// <summary>
    /// Distance that counts as full progress; it is the denominator in `GetProgress`.
    /// </summary>
    public float targetDistance;
    /// <summary>
    /// Only the periodic save check reads this. `totalAccumulatedDist` is stored in
    /// `Game.CurDungeonInfo` instead.
    /// </summary>
    public float currentAccumulatedDist;

    public bool showDailyDungeonHub;
    public bool atLastLevelOfDungeon;

    public GameModeDef currentGameModeDef;

    public System.Action<int> OnLevelIncrease;
    public System.Action<int> OnLevelSetIncrease;

    public WaveDef curWaveDef
    {
        get { return curLevSet.waveDefs[curLevSet.curLevelDefIndex][curLevSet.curWaveDefIndex]; }
    }
    public LevelDef curLevelDef { get { return curLevSet._LevelDefs[curLevSet.curLevelDefIndex]; } }

    public LevelSet curLevSet { get { return levelSets[curLevelSetIndex]; } }

    /// <summary>
    /// Counts levels through `waveDefs`, not `_LevelDefs`; both have one entry per editor level.
    /// </summary>
    public int curLevelCount { get { return curLevSet.waveDefs.Count; } }
    public int curWaveCount { get { return curLevSet.waveDefs[curLevSet.curLevelDefIndex].Count; } }


    private static int PlayerIndex
    {
        get { return Game.CurPlayerIndex; }
    }

    /// <summary>
    /// Reads and writes `Game.CurDungeonInfo.AccumulatedDistance`, not a field of this object.
    /// </summary>
    public float totalAccumulatedDist
    {
        get
        {
            return Game.CurDungeonInfo.AccumulatedDistance;
        }
        set
        {
            Game.CurDungeonInfo.AccumulatedDistance = value;
        }
    }

    public bool IsActive
    {
        get
        {
            return Game.ActiveGameMode.gameType == E.GameModes.DailyDungeon;
        }
    }

    /// <summary>
    /// Loads resource "DailyDungeonDefs/TestDungeon_" plus the id, base64-decodes it and
    /// deserializes a `DailyDungeonEditorDef`. A missing asset or a different stored type ends in a
    /// `NullReferenceException`. It finishes with `Reset` and `SetCurrentGameModeDef`, so play
    /// starts at the first wave of the first set with that set's mode active.
    /// </summary>
    public void LoadAndInit( int _dungeonId, int _itemId, float _targetDistance)
    {
        DailyDungeonEditorDef currentDungeon;
        string path = "DailyDungeonDefs/TestDungeon_" + _dungeonId;
        TextAsset theAsset = Resources.Load<TextAsset>(path);
        

        string text = theAsset.text;
        byte[] bytes = System.Convert.FromBase64String(text);
        using (MemoryStream stream = new MemoryStream(bytes))
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.Object deserialized = bf.Deserialize(stream);
            currentDungeon = deserialized as DailyDungeonEditorDef;
        }

        levelSetCount = currentDungeon.levelSets.Count;

        totalNumLevels = currentDungeon.totalNumberOfLevels;
        originalName = currentDungeon.name;
        description = currentDungeon.description;
        itemId = _itemId;
        targetDistance = _targetDistance;

        levelSets = new LevelSet[currentDungeon.levelSets.Count];
        for (int levelSetIndex = 0; levelSetIndex < levelSetCount; ++levelSetIndex)
        {
            // Moved per set during the build; `Reset` at the end puts it back to 0.
            curLevelSetIndex = levelSetIndex;
            LevelSet levelSet = new LevelSet();
            levelSets[levelSetIndex] = levelSet;
            levelSet.waveDefs = new List<List<WaveDef>>();

            DailyDungeonEditorLevelSet editorLevelSet = currentDungeon.levelSets[levelSetIndex];

            levelSet.spawnRateModifier = editorLevelSet.spawnRateModifier;
            levelSet.distanceModifier = editorLevelSet.distanceModifier;

            levelSet.levelSetDescription = editorLevelSet.levelSetDescription;
            // Replacing 0 with 1 keeps the multiplication in `IncrementLevelSets` from setting the
            // gold and XP multiples to zero.
            levelSet.levelSetDifficultyModifier = editorLevelSet.levelSetDifficultyModifier == 0 ? 1 : editorLevelSet.levelSetDifficultyModifier;

            levelSet._GameModeDef = new GameModeDef(9999, E.GameModes.DailyDungeon, editorLevelSet.goldMultiple, editorLevelSet.xpMultiple);

            // One slot per `ModeRules` value, all 0 at first. Each rule listed in the editor sets
            // its slot to 1, and a duplicate just sets it again.
            int[] defaultModeRules = new int[(int)ModeRules.END];
            levelSet._GameModeDef.modeRules = defaultModeRules;

            for (int i = 0; i < editorLevelSet.gameModeRules.Length; ++i)
            {
                int id = (int)editorLevelSet.gameModeRules[i];
                levelSet._GameModeDef.modeRules[id] = 1;
            }

            levelSet.enemyLevelSetModifier = editorLevelSet.enemyLevelModifier;
            // In this code, enemy levels rise only through `enemyLevelSetModifier` in
            // `IncrementLevelSets`.
            levelSet._GameModeDef.enemyLevelGrowth = 0;

            for (int i = 0; i < editorLevelSet.waveStats.Count; ++i)
            {
                levelSet.waveDefs.Add(new List<WaveDef>());

                for (int j = 0; j < editorLevelSet.waveStats[i].Count; ++j)
                {
                    levelSet.waveDefs[i].Add(new WaveDef());

                    WaveEditor waveStat = editorLevelSet.waveStats[i][j];
                    // The wave's type comes from the last entry of `waveStats`; an empty list
                    // throws here.
                    WaveStatEditor waveStatEditor = waveStat.waveStats[waveStat.waveStats.Count - 1];
                    switch (waveStatEditor.type)
                    {
                        case E.WaveType.Boss:
                            levelSet.waveDefs[i][j] = BossWave((int)waveStatEditor.bossType);
                            break;
                        case E.WaveType.Enemy:
                            // `EnemyWave` may append a copy to `waveStats`, so the `Count` read
                            // below already includes it.
                            levelSet.waveDefs[i][j] = EnemyWave(waveStat);
                            break;
                        case E.WaveType.Misc:
                            levelSet.waveDefs[i][j] = MiscWave(waveStat);
                            break;
                        case E.WaveType.None:
                            levelSet.waveDefs[i][j] = EndWave();
                            break;
                        default:
                            levelSet.waveDefs[i][j] = EndWave();
                            break;
                    }

                    // The id is the wave's position in its level, matching `waveIDs[j] = j`
                    // further down.
                    levelSet.waveDefs[i][j].id = j;
                    // One spawn level range per spawn entry, with 0 read as 1. For example, min 0
                    // and max 3 become 1 and 3.
                    levelSet.waveDefs[i][j].spawnMinLevel = new int[waveStat.waveStats.Count];
                    levelSet.waveDefs[i][j].spawnMaxLevel = new int[waveStat.waveStats.Count];
                    for (int s = 0; s < waveStat.waveStats.Count; s++)
                    {
                        int min = waveStat.waveStats[s].minLevel;
                        int max = waveStat.waveStats[s].maxLevel;
                        if (min == 0)
                        {
                            min = 1;
                        }

                        if (max == 0)
                        {
                            max = 1;
                        }

                        levelSet.waveDefs[i][j].spawnMinLevel[s] = min;
                        levelSet.waveDefs[i][j].spawnMaxLevel[s] = max;
                    }
                }
            }

            // Create the LevelDefs off of the WaveStats
            levelSet._LevelDefs = new LevelDef[editorLevelSet.waveStats.Count];
            // Level ids are identity indexes 0..n−1 into `_LevelDefs`.
            levelSet._GameModeDef.levelIds = new int[editorLevelSet.waveStats.Count];

            for (int i = 0; i < editorLevelSet.waveStats.Count; ++i)
            {
                levelSet._GameModeDef.levelIds[i] = i;
            }

            levelSet._GameModeDef.loopAllowed = true;
            levelSet._GameModeDef.showAreaComplete = false;
    		levelSet._GameModeDef.finishPrizeID = 7;
    		for (int i = 0; i < editorLevelSet.waveStats.Count; ++i)
    		{
    			LevelDef levelDef = new LevelDef();
                // Short-circuiting stops at a null list or null entry. Otherwise the `LevelDef`
                // keeps its default enviro effect; `i` must be within the list.
                if (editorLevelSet.levelEnviroEffects != null &&
                    editorLevelSet.levelEnviroEffects[i] != null &&
                    editorLevelSet.levelEnviroEffects[i].useEnviroEffect)
                {
                    levelDef.enviroEffectSettings = editorLevelSet.levelEnviroEffects[i];
                }

    			levelSet._LevelDefs[i] = levelDef;
    			// Uses the number stored in the editor data, so level naming follows the last
    			// `RefreshAllLevelNumbers` before saving. Example: dungeon name "Daily Dungeon"
    			// and level 4 give "Daily Dungeon 4".
    			levelDef.dailyDungeonLev = editorLevelSet.levelNumber[i];

    			levelDef.name = currentDungeon.name + " " + levelDef.dailyDungeonLev.ToString();
    			levelDef.waveIDs = new int[editorLevelSet.waveStats[i].Count];
                for (int j = 0; j < editorLevelSet.waveStats[i].Count; ++j)
    			{
    				levelDef.waveIDs[j] = j;
    			}

    			levelDef.enviroPrefabIndex = (int)editorLevelSet.LevelEnviros[i];

                // The icon is chosen from the last entry of the level's last wave.
                levelDef.bossIcon = GetCurrBossString(currentDungeon, levelSetIndex, i);





                levelDef.charScreenIconID = 1;
    			levelDef.musicTrack = E.MusicList.Adv2;

                // True only for the final level of the set.
                levelDef.lastLevOfSet = i == editorLevelSet.waveStats.Count - 1;
            }
        }

        Reset();
        SetCurrentGameModeDef();
    }

    /// <summary>
    /// Puts every cursor, including the per-set ones, back to the first wave of the first level of
    /// the first set.
    /// </summary>
    public void Reset()
    {
        curLevelSetIncrement = 0;
        curLevelSetIndex = 0;
        for (int i = 0; i < levelSets.Length; ++i)
        {
            levelSets[i].curLevelDefIndex = 0;
            levelSets[i].curWaveDefIndex = 0;
        }
    }

    /// <summary>
    /// Called when play passes the last set. Changes are applied in place, so they compound on each
    /// loop. Example with 12 total levels: level 3 is renamed as 15, then 27. Gold and XP multiples
    /// are scaled, enemy spawn levels are raised, and every wave after the first is lengthened by
    /// `distanceModifier` while its rate is lowered by `spawnRateModifier`.
    /// </summary>
    public void IncrementLevelSets()
    {
        for (int i = 0; i < levelSets.Length; ++i)
        {
            GameModeDef mode = levelSets[i]._GameModeDef;
            mode.goldMultiple = mode.goldMultiple * levelSets[i].levelSetDifficultyModifier;
            mode.xpMultiple = mode.xpMultiple * levelSets[i].levelSetDifficultyModifier;

            for (int j = 0; j < levelSets[i].waveDefs.Count; ++j)
            {
                LevelDef currentLevelDef = levelSets[i]._LevelDefs[j];

                currentLevelDef.dailyDungeonLev += totalNumLevels;
                currentLevelDef.name = originalName + " " + currentLevelDef.dailyDungeonLev.ToString();

                for (int k = 0; k < levelSets[i].waveDefs[j].Count; ++k)
                {
                    WaveDef wave = levelSets[i].waveDefs[j][k];
                    // Buffer, boss and end waves keep their spawn settings and levels unchanged.
                    if (wave.isBufferWaveDD)
                        continue;
                    if (wave.isBossWaveDD)
                        continue;
                    if (wave.isEndWaveDD)
                        continue;

                    // Truncated toward zero, so 1.9 adds 1.
                    int bonusLevel = (int)levelSets[i].enemyLevelSetModifier;

                    DQUtils.Add(wave.spawnMinLevel, bonusLevel);
                    DQUtils.Add(wave.spawnMaxLevel, bonusLevel);

                    wave.SetSpawnControl(k == 0 ? wave.GetDistance() : (wave.GetDistance() + levelSets[i].distanceModifier), wave.GetRate() - levelSets[i].spawnRateModifier, .25f, 2f);
                }
            }
        }
    }

    /// <summary>
    /// Moves to the next level. Passing the last level of a set moves to the next set, sets
    /// `showDailyDungeonHub` and fires `OnLevelSetIncrease`. Passing the last set runs
    /// `IncrementLevelSets` and `Reset` first. It then reports the new current level's number and
    /// makes that set's mode active.
    /// </summary>
    public void UpdateLevelProgress()
    {
        curLevSet.curLevelDefIndex++;
        curLevSet.curWaveDefIndex = 0;
        if (curLevSet.curLevelDefIndex > curLevSet.waveDefs.Count - 1)
        {
            curLevSet.curLevelDefIndex = 0;
            curLevelSetIndex++;
            curLevelSetIncrement++;
            if (curLevelSetIndex > levelSets.Length - 1)
            {
                IncrementLevelSets();
                // `Reset` also zeroes `curLevelSetIncrement`, which is why the callback after a
                // loop gets 0.
                Reset();
                curLevelSetIndex = 0;
            }

            if (OnLevelSetIncrease != null)
            {
                OnLevelSetIncrease.Invoke(curLevelSetIncrement);
            }

            showDailyDungeonHub = true;
        }

        if (OnLevelIncrease != null)
        {
            OnLevelIncrease(curLevelDef.dailyDungeonLev);
        }

        SetCurrentGameModeDef();
    }

    /// <summary>
    /// Stops at the last wave instead of running past it, then looks one wave ahead. If the next
    /// wave is a boss and the environment exit is already set, the HUD is left unchanged.
    /// </summary>
    public void UpdateWaveDefProgress()
    {
        ++curLevSet.curWaveDefIndex;
        if (curLevSet.curWaveDefIndex > curWaveCount - 1)
        {
            curLevSet.curWaveDefIndex = curWaveCount - 1;
        }

        // Check the next wave to see if it is a boss wave
        // If so, send a message to the hud to take care of it.
        if (curLevSet.curWaveDefIndex + 1 < curLevelDef.waveIDs.Length && 
            curLevSet.waveDefs[curLevSet.curLevelDefIndex][curLevSet.curWaveDefIndex + 1].isBossWaveDD)
        {
            if (!Game.EnviroM.CurEnviro.exitSet)
            {
                Game.UI.hud.SetBossNear(true);
            }
        }
        else
        {
            Game.UI.hud.SetBossNear(false);
        }
    }

    /// <summary>
    /// `IsActive` and the rest of the game read the mode from `Game.ActiveGameMode`.
    /// </summary>
    public void SetCurrentGameModeDef()
    {
        currentGameModeDef = curLevSet._GameModeDef;
        Game.ActiveGameMode = currentGameModeDef;
    }

    /// <summary>
    /// Removes player status effects whose first attribute is `EnvironmentDamage`, passing the loop
    /// index to `RemovePlayerEffect`; null slots are skipped.
    /// </summary>
    public void RemoveDamageModifier()
    {
        var effects = Game.PlayerM.curStatusEffects;
        for (int i = 0; i < effects.Count; ++i)
        {
            StatusEffectDef effect = effects[i];
            if (effect == null)
            {
                continue;
            }

            if (effect.attribs[0] == E.Attribs.EnvironmentDamage)
            {
                Game.StatusEffectM.RemovePlayerEffect(i, false, false);
            }
        }
    }

	/// <summary>
	/// Float division: a `targetDistance` of 0 gives Infinity, or NaN when the distance is also 0.
	/// </summary>
	public float GetProgress()
	{
		return totalAccumulatedDist / targetDistance;
	}

	/// <summary>
	/// Sums `GetDistance` over the waves each level lists in `waveIDs`, skipping waves flagged
	/// `isBossWave` or `isEndWave`.
	/// </summary>
	public float GetTotalDistance()
    {
		float dist = 0;
		foreach (LevelSet set in this.levelSets)
		{
			for (int j = 0; j < set._LevelDefs.Length; ++j)
			{
				LevelDef levelDef = set._LevelDefs[j];
				foreach (int k in levelDef.waveIDs)
				{
					WaveDef waveDef = set.waveDefs[j][k];
					if (waveDef.isBossWave || waveDef.isEndWave)
					{
						continue;
					}

					dist += waveDef.GetDistance();
				}
			}
		}

		return dist;
	}

    /// <summary>
    /// Maps the boss type of the last entry of the level's last wave to an icon name. It returns an
    /// empty string when that wave is not a boss or the boss is not listed.
    /// </summary>
    public string GetCurrBossString(DailyDungeonEditorDef def, int curLevSetIndex, int curLevelIndex)
    {
        var last = def.levelSets[curLevSetIndex].waveStats[curLevelIndex].Count - 1;
        var waveEditor = def.levelSets[curLevSetIndex].waveStats[curLevelIndex][last];
        WaveStatEditor currWaveEditor = waveEditor.waveStats[waveEditor.waveStats.Count - 1];

        if (currWaveEditor.type == E.WaveType.Boss)
        {
            switch (currWaveEditor.bossType)
            {
                case E.Boss.GoblinKing:
                    return "icon_bossOgre";
                case E.Boss.GiantBat:
                    return "icon_bossBat";
                case E.Boss.OozeQueen:
                    return "icon_bossOoze";
                case E.Boss.SwampMonster:
                    return "icon_bossSwamp";
                case E.Boss.DemonKnight:
                    return "icon_bossKnight";
                case E.Boss.Lich:
                    return "icon_bossLich";
                case E.Boss.Wraith:
                    return "icon_bossWraith";
                case E.Boss.StoneDragon:
                    return "icon_boss_rockdragon";
                case E.Boss.Captain:
                    return "icon_boss_captain";
                default:
                    break;
            }
        }

        return string.Empty;
    }

	/// <summary>
	/// Union of all sets' rules: a slot is 1 if any set enables it. For example, set 0 with rule 2
	/// and set 1 with rule 5 give 1 at slots 2 and 5.
	/// </summary>
	public int[] GetAllRules()
    {
		int[] allRules = new int[(int)ModeRules.END];
		for (int i = 0; i < levelSets.Length; i++)
        {
			LevelSet curLevelSet = levelSets[i];
			int[] currentRule = curLevelSet._GameModeDef.modeRules;
			for (int j = 0; j < currentRule.Length; ++j)
            {
				int currentRuleValue = currentRule[j];
				if (currentRuleValue == 1)
                {
					allRules[j] = 1;
				}
			}
		}

		return allRules;
	}

    /// <summary>
    /// Adding .5 and truncating rounds half up for non-negative values, so 99.5 becomes 100.
    /// </summary>
    public int GetRoundedTargetDistance()
    {
        return (int)(targetDistance + .5f);
    }

    public int GetRoundedCurrentDistance()
    {
        return (int)(totalAccumulatedDist + .5f);
    }

    /// <summary>
    /// A level counts as a boss level when its final wave is flagged `isBossWaveDD`.
    /// </summary>
    public bool IsBossLevel()
    {
        return curLevSet.waveDefs[curLevSet.curLevelDefIndex][curWaveCount - 1].isBossWaveDD;
    }

    /// <summary>
    /// Adds the player effect whose id is the integer value of `ModeRules.InverseModifier`, only
    /// when the current set enables that rule.
    /// </summary>
    public void CheckDamageModifier()
    {
        if (curLevSet._GameModeDef.modeRules[(int)ModeRules.InverseModifier] == 1)
        {
            Game.StatusEffectM.AddPlayerEffect((int)ModeRules.InverseModifier, true);
        }
    }

    /// <summary>
    /// Returns true when no slot is 1, and also for an empty rule array.
    /// </summary>
    public bool ThereAreNoRules()
    {
        bool noRules = true;
        var rules = curLevSet._GameModeDef.modeRules;
        for (int i = 0; i < rules.Length; ++i)
        {
            if (rules[i] == 1)
            {
                noRules = false;
                break;
            }
        }

        return noRules;
    }

    /// <summary>
    /// For a `theRule` in range this equals `rules[theRule] == 1`, and out of range it gives false.
    /// The loop runs to `ModeRules.END`, so the array needs at least that many slots, as
    /// `LoadAndInit` builds it.
    /// </summary>
    public bool IsRuleInCurrentSet(int theRule)
    {
        bool found = false;
        var rules = curLevSet._GameModeDef.modeRules;
        for (int i = 0; i < (int)ModeRules.END; ++i)
        {
            int rule = rules[i];
            if (i == theRule && rule == 1)
            {
                found = true;
                break;
            }
        }

        return found;
    }

    /// <summary>
    /// Does nothing when no `ButtonDungeonMod` instance exists. It hides the button when the
    /// current set has no rules and slides it in otherwise.
    /// </summary>
    public void CheckModButton()
    {
        if (ButtonDungeonMod.Instance)
        {
            if (ThereAreNoRules())
            {
                ButtonDungeonMod.Instance.Hide();
            }
            else
            {
                ButtonDungeonMod.Instance.SlideIn();
            }
        }
    }

    /// <summary>
    /// Progress gets a lead of 4/(targetDistance+.5). At most one tier is awarded per call: tier 1
    /// at 0.333 from none, tier 2 at 0.666 from tier 1, and the final tier at 1.0 from any earlier
    /// tier. Example: target 1000 and 330 travelled give 0.33 + 0.004, so tier 1. `Random.Range`
    /// with ints excludes its maximum, so the prize id is between 260 and 280.
    /// </summary>
    public void CheckPrizesAndSaveProgress()
    {
        DailyDungeonInfo dungeonInfo = Game.CurDungeonInfo;

        float progress = GetProgress();
        bool saveNow = false;

        if (dungeonInfo.AwardedPrizes < 3)
        {
            float progressFactor = 4;

            progress += progressFactor / (targetDistance + .5f);

            if (progress >= 1.0f)
            {
                dungeonInfo.AwardedPrizes = 3;
                saveNow = true;
                Game.CurPlayerInv.AddItem(UseableItemType.LootChestTier3);
                SpawnPrizeChest(itemId, true);
            }
            else if (dungeonInfo.AwardedPrizes == 0)
            { if (progress >= 0.333f)
                {
                    dungeonInfo.AwardedPrizes = 1;
                    saveNow = true;

                    int awardedId = UnityEngine.Random.Range(260, 281);
                    Game.AwardPrize(awardedId, false);

                    SpawnPrizeChest(awardedId, false);
                }

            }
            else if (dungeonInfo.AwardedPrizes == 1 && progress >= 0.666f)
            {
                dungeonInfo.AwardedPrizes = 2;
                saveNow = true;

                int awardedId = UnityEngine.Random.Range(260, 281);
                Game.AwardPrize(awardedId, false);

                SpawnPrizeChest(awardedId, false);
            }
        }

        // Let's save progress every 1000 meters too,
        // because if progress isn't saved, and the player quits,
        // we would lose all dungeon progress since "awardedPrize" can't be > 2
        if (!saveNow)
        {
            // Figure out the distance we're going to compare

            int INTERVAL_TO_SAVE_AT = 1000;
            // Saves when the rounded distance is a positive multiple of 1000; for example, 1999.6
            // rounds to 2000 and saves.
            int dist = (int)(currentAccumulatedDist + .5f);
            if (dist > 0)
            {
                saveNow = (dist % INTERVAL_TO_SAVE_AT) == 0;
            }
        }

        if (saveNow)
        {
            SaveDataManager.SavePlayerData(false);
        }
    }

    /// <summary>
    /// Upgrades the active dungeon item through `GearManager` only when the current player does not
    /// already own it.
    /// </summary>
    public void CheckTheyGotPrize()
    {
        DailyDungeonSettings dungeonSettings = Game.DungeonSettings;
        PlayerDef player = Game.PlayerM.CurPlayer;
        if (!player.ownedGear[dungeonSettings.ActiveItemId])
        {
            GearManager.UpgradeLegendaryGear(dungeonSettings.ActiveItemId);
        }
    }


    /// <summary>
    /// Flagged as a buffer wave so `IncrementLevelSets` leaves its spawn settings alone.
    /// </summary>
    public WaveDef BufferWave()
    {
        var wave = new WaveDef();
        wave.SetSpawnControl(8, 100);
        wave.isBufferWaveDD = true;
        return wave;
    }

    /// <summary>
    /// Fixed wave with no enemies and a preset static spawn; it has no special flag, so looping
    /// changes its distance and rate.
    /// </summary>
    public WaveDef ItemPouch()
    {
        var wave = new WaveDef();
        wave.SetSpawnControl(8, 100);
        wave.spawnIDS = new int[] { -1 };
        wave.staticIDS = new int[] { -1, 53 };
        wave.staticSpawnDetails = new float[] { 4, 2, 1 };
        wave.staticChances = new int[] { 1, 1 };
        return wave;
    }

    public WaveDef MediumChest()
    {
        var wave = new WaveDef();
        wave.SetSpawnControl(8, 100);
        wave.spawnIDS = new int[] { -1 };
        wave.staticIDS = new int[] { -1, 35 };
        wave.staticSpawnDetails = new float[] { 1, 0, 1 };
        wave.staticChances = new int[] { 2, 1 };
        return wave;
    }

    /// <summary>
    /// Same layout as `MediumChest`, with the static id supplied by the caller.
    /// </summary>
    public WaveDef SpecialItem(int id)
    {
        var wave = new WaveDef();
        wave.SetSpawnControl(8, 100);
        wave.spawnIDS = new int[] { -1 };
        wave.staticIDS = new int[] { -1, id };
        wave.staticSpawnDetails = new float[] { 1, 0, 1 };
        wave.staticChances = new int[] { 2, 1 };
        return wave;
    }

    /// <summary>
    /// One spawn entry of `bossNum`, flagged `isBossWaveDD`. The flag lets the look-ahead in
    /// `UpdateWaveDefProgress` and `IsBossLevel` find it and keeps `IncrementLevelSets` from
    /// changing it.
    /// </summary>
    public WaveDef BossWave(int bossNum)
    {
        var wave = new WaveDef();

        wave.SetSpawnControl(20, 1, .25f, 2f);
        wave.spawnIDS = new int[] { bossNum };
        wave.spawnChances = new int[] { 1 };
        wave.spawnCounts = new int[] { 1, 1 };
        wave.isBossWaveDD = true;
        return wave;
    }

    public WaveDef EnemyWave(WaveEditor wave)
    {
        var enemyWave = new WaveDef();

        // Distance and rate are the editor values that `Recalc` computed.
        enemyWave.SetSpawnControl(wave.distance, wave.spawnRate, .25f, 2);

        // A single spawn entry gets a copy appended, so the enemy wave spawns from two entries.
        // This changes the editor data in place. It also runs before LoadAndInit sizes
        // spawnMinLevel/spawnMaxLevel, so those arrays cover the copy as well.
        if (wave.waveStats.Count == 1)
        {
            WaveStatEditor editor = new WaveStatEditor();
            editor.enemyType = wave.waveStats[0].enemyType;
            editor.spawnChance = wave.waveStats[0].spawnChance;
            editor.spawnCount = wave.waveStats[0].spawnCount;
            editor.minLevel = wave.waveStats[0].minLevel;
            editor.maxLevel = wave.waveStats[0].maxLevel;

            wave.waveStats.Add(editor);
        }

        enemyWave.spawnIDS = new int[wave.waveStats.Count];
        enemyWave.spawnChances = new int[wave.waveStats.Count];
        enemyWave.spawnCounts = new int[wave.waveStats.Count];

        enemyWave.staticIDS = new int[wave.staticStats.Count];
        enemyWave.staticChances = new int[wave.staticStats.Count];

        for (int i = 0; i < wave.waveStats.Count; ++i)
        {
            enemyWave.spawnIDS[i] = (int)wave.waveStats[i].enemyType;
            enemyWave.spawnChances[i] = wave.waveStats[i].spawnChance;
            // A spawn count of 0 is read as 1.
            enemyWave.spawnCounts[i] = wave.waveStats[i].spawnCount == 0 ? 1 : wave.waveStats[i].spawnCount;
        }

        for (int i = 0; i < wave.staticStats.Count; ++i)
        {
            enemyWave.staticIDS[i] = (int)wave.staticStats[i].staticType;
            enemyWave.staticChances[i] = wave.staticStats[i].spawnChance;
        }

        enemyWave.isBossWave = false;
        enemyWave.isEndWave = false;
        return enemyWave;
    }

    /// <summary>
    /// Chooses by the `miscType` of the last entry. `ItemPouch` and `BronzeChest` have their own
    /// builders, the other chest, bag and pouch types pass their enum value to `SpecialItem`, and
    /// `None` or unknown types give an end wave.
    /// </summary>
    public WaveDef MiscWave(WaveEditor wave)
    {
        switch (wave.waveStats[wave.waveStats.Count - 1].miscType)
        {
            case E.Misc.buffer:
                return BufferWave();
            case E.Misc.Levelend:
                return EndWave();
            case E.Misc.ItemPouch:                
                return ItemPouch();
            case E.Misc.BronzeChest:
                return MediumChest();
            case E.Misc.SilverChest:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.EpicChest:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.GoldBag:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.GoldChest:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.GoldPouch:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.XPBag:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.XPPouch:
                return SpecialItem((int)wave.waveStats[wave.waveStats.Count - 1].miscType);
            case E.Misc.None:
                return EndWave();
            default:
                return EndWave();
        }
    }

    /// <summary>
    /// Flagged `isEndWaveDD`, which `IncrementLevelSets` skips.
    /// </summary>
    public WaveDef EndWave()
    {
        var wave = new WaveDef();
        wave.SetSpawnControl(20, 500);
        wave.isEndWaveDD = true;
        return wave;
    }

    /// <summary>
    /// Returns the same wave as `curWaveDef`.
    /// </summary>
    public WaveDef GetWaveDef()
    {
        return curLevSet.waveDefs[curLevSet.curLevelDefIndex][curLevSet.curWaveDefIndex];
    }

    /// <summary>
    /// Last wave of the current level, whatever the wave cursor is.
    /// </summary>
    public WaveDef GetLastWaveDef()
    {
        var index = curLevSet.waveDefs[curLevSet.curLevelDefIndex].Count - 1;
        return curLevSet.waveDefs[curLevSet.curLevelDefIndex][index];
    }

    /// <summary>
    /// Spawns prefab 38 for the final prize and 36 otherwise, at `default(Vector3)`. If something
    /// is spawned, it initializes the chest component and sets `ignoreLootDrop` when a
    /// `BattleObject` is present.
    /// </summary>
    private void SpawnPrizeChest(int prizeId, bool isFinalPrize)
    {
        int prefabId = (isFinalPrize) ? 38 : 36;

        GameObject chestGo = Game.LevelM.SpawnStatic(new int[] { prefabId },
                                                     new int[] { 1 },
                                                     default(Vector3));

        if (chestGo)
        {
            DungeonPrizeChest chest = Utils.GetOrAddComponent<DungeonPrizeChest>(chestGo);
            chest.Init(prizeId, isFinalPrize);
            BattleObject battleObject = chestGo.GetComponent<BattleObject>();
            if (battleObject)
            {
                battleObject.ignoreLootDrop = true;
            }
        }
    }
}
