using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the active mode's levels (LevelData, or the daily dungeon's floors) and their waves
/// (WaveData): each wave lasts its distance and spawns its enemies ahead of the hero every
/// spawn-rate metres, its props once at its start, a boss wave its boss, which must fall before
/// the level ends. After the last level the mode loops, with stronger enemies, or is finished.
/// A component on the Game object.
/// </summary>
public class LevelManager : MonoBehaviour
{
    // Enemies of one spawn come down this far apart, and this far either side of the path.
    const float kSpawnSpacing = 1f;
    const float kLaneSpread = 1.5f;
    const float kNextLevelDelay = 1.5f;

    public LevelData levelData = new LevelData();
    public WaveData waveData = new WaveData();

    public LevelDef curLevelDef;
    public WaveDef curWaveDef;
    public int enemiesAtPlayer;
    public bool createdFlag;
    public int completionLoops;
    public E.LevelState activeState;
    public float curLevelDistance;
    public bool playerHasSeenHubFreeze;

    int levelIndex;
    int waveIndex;
    float waveEnd;
    float spawnTimer;
    bool levelRunning;
    bool exitSet;
    bool spawnsPending;
    bool bossPending;
    BattleObject boss;
    Coroutine nextLevel;

    GameModeDef Mode { get { return Game.ActiveGameMode; } }

    bool InDungeon { get { return Mode.gameType == E.GameModes.DailyDungeon && Game.DailyDungeon != null; } }

    public void Init(GameModeDef mode)
    {
        Stop();
        completionLoops = 0;
        levelIndex = 0;
        createdFlag = false;
        enemiesAtPlayer = 0;
        curLevelDef = null;
        curWaveDef = null;
        curLevelDistance = 0;

        // Level id -2: the mode plays without levels (the arena, the target range).
        if (mode.levelIds != null && mode.levelIds.Length > 0 && mode.levelIds[0] < 0)
            return;
        StartLevel(0);
    }

    /// <summary>
    /// Starts the current level over (the daily dungeon's floor after the hub).
    /// </summary>
    public void StartCurrentLevel()
    {
        StartLevel(0);
    }

    void StartLevel(int firstWave)
    {
        curLevelDef = InDungeon ? Game.DailyDungeon.curLevelDef : levelData.levelData[Mode.levelIds[levelIndex]];
        curLevelDef.totalDistance = WaveStart(curLevelDef.waveIDs.Length);
        curLevelDistance = WaveStart(firstWave);
        exitSet = false;
        boss = null;
        levelRunning = true;

        if (!Game.PlayerM.justSawTutorialDontResetLevelPos)
            Game.EnviroM.SetEnviroBG(curLevelDef.enviroPrefabIndex);
        Game.PlayerM.justSawTutorialDontResetLevelPos = false;
        Game.SoundM.SetMusicTrackFaded(curLevelDef.musicTrack, 0.25f);

        StartWave(firstWave);

        if (Game.UI.curPanel == UIManager.Panels.HUD)
        {
            HUD hud = Game.UI.hud;
            if (InDungeon)
                hud.SetDailyDungeonLev(curLevelDef.dailyDungeonLev);
            hud.ShowLevel();
            hud.UpdateLoopIcon();
            hud.EvaluateBossHPToggle(false);
            hud.UpdateAll();
        }
    }

    WaveDef WaveAt(int index)
    {
        int id = curLevelDef.waveIDs[index];
        if (InDungeon)
            return Game.DailyDungeon.curLevSet.waveDefs[Game.DailyDungeon.curLevSet.curLevelDefIndex][id];
        return waveData.waveData[id];
    }

    // The level distance at which wave index starts.
    float WaveStart(int index)
    {
        float distance = 0;
        for (int i = 0; i < index; i++)
            distance += WaveAt(i).GetDistance();
        return distance;
    }

    static bool IsBossWave(WaveDef wave)
    {
        return wave.isBossWave || wave.isBossWaveDD;
    }

    void StartWave(int index)
    {
        waveIndex = index;
        curWaveDef = WaveAt(index);
        waveEnd = WaveStart(index) + curWaveDef.GetDistance();
        spawnTimer = 0;
        // The wave's props and boss come on the next frame, after the run's clean-up.
        spawnsPending = true;
        bossPending = IsBossWave(curWaveDef);

        if (index == curLevelDef.waveIDs.Length - 1)
        {
            exitSet = true;
            Game.EnviroM.CurEnviro.SetExit(IsLastWaveDefBoss());
        }
        if (Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.UpdateWave();
    }

    /// <summary>
    /// The run moved on by meters: the level distance grows, the wave spawns on its rate and the
    /// next wave starts at the end of this one (a boss wave's once its boss is gone).
    /// </summary>
    public void UpdateSpawnTimer(float meters)
    {
        if (!levelRunning || Game.PlayerM.atDailyDungeonHub)
            return;

        curLevelDistance += meters;
        SpawnPending();

        float rate = curWaveDef.GetRate();
        if (!IsBossWave(curWaveDef) && activeState != E.LevelState.Event && rate > 0)
        {
            spawnTimer += meters;
            while (spawnTimer >= rate)
            {
                spawnTimer -= rate;
                SpawnWaveEnemies();
            }
        }

        while (levelRunning && curLevelDistance >= waveEnd && !bossPending && boss == null)
            NextWave();

        if (InDungeon)
            Game.DailyDungeon.CheckPrizesAndSaveProgress();
        if (Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.UpdateWave();
    }

    void Update()
    {
        if (!levelRunning || Game.Clock.isPaused)
            return;

        SpawnPending();
        // The scenery's exit has come to a stop: the level is over once its boss is.
        if (exitSet && Game.EnviroM.CurEnviro.ExitDone && !bossPending && boss == null)
            LevelComplete();
    }

    void SpawnPending()
    {
        if (!spawnsPending)
            return;
        spawnsPending = false;

        SpawnStatics();
        if (bossPending)
        {
            bossPending = false;
            boss = SpawnFromWave();
        }
    }

    void NextWave()
    {
        if (InDungeon)
            Game.DailyDungeon.UpdateWaveDefProgress();

        if (waveIndex + 1 < curLevelDef.waveIDs.Length)
            StartWave(waveIndex + 1);
        else
            LevelComplete();
    }

    void LevelComplete()
    {
        levelRunning = false;
        curWaveDef = null;
        CrusadeManager.UpdateProgress(CrusadeType.CompleteStage, 1);
        if (InDungeon)
            CrusadeManager.UpdateProgress(CrusadeType.DungeonFloor, 1);
        if (Mode.showAreaComplete && Game.UI.curPanel == UIManager.Panels.HUD)
            Game.UI.hud.ShowAreaComplete();
        nextLevel = StartCoroutine(NextLevelCR());
    }

    IEnumerator NextLevelCR()
    {
        yield return new CustomWait(kNextLevelDelay, () => { return !Game.Clock.isPaused; });

        if (InDungeon)
        {
            Game.DailyDungeon.UpdateLevelProgress();
            if (Game.DailyDungeon.showDailyDungeonHub)
            {
                Game.DailyDungeon.showDailyDungeonHub = false;
                Game.EnviroM.ShowDailyDungeonHub(true, false);
                Game.UI.hud.HideStuffForHub(true);
            }
            else
                StartLevel(0);
            yield break;
        }

        levelIndex++;
        if (levelIndex < Mode.levelIds.Length)
        {
            StartLevel(0);
        }
        else if (Mode.loopAllowed)
        {
            completionLoops++;
            levelIndex = 0;
            StartLevel(levelData.levelData[Mode.levelIds[0]].loopWaveIndex);
        }
        else
        {
            Game.StopGame(true, Mode.finishStatus);
        }
    }

    int EnemyLevel(int min, int max)
    {
        return Random.Range(min, max + 1) + completionLoops * Mode.enemyLevelGrowth;
    }

    Vector3 SpawnPoint()
    {
        return new Vector3(0, Game.maxY + 1, 0);
    }

    BattleObject SpawnFromWave()
    {
        int i = Utils.GetWeightedChoiceIndex(curWaveDef.spawnIDS, curWaveDef.spawnChances);
        int id = curWaveDef.spawnIDS[i];
        if (id < 0)
            return null;
        return SpawnSpecific(id, EnemyLevel(curWaveDef.spawnMinLevel[i], curWaveDef.spawnMaxLevel[i]));
    }

    void SpawnWaveEnemies()
    {
        if (Game.GetRule(ModeRules.NoEnemies))
            return;

        int count = Random.Range(curWaveDef.spawnCounts[0], curWaveDef.spawnCounts[1] + 1);
        if (Game.GetRule(ModeRules.ExtraEnemies))
            count++;
        for (int c = 0; c < count; c++)
        {
            BattleObject spawned = SpawnFromWave();
            if (spawned != null)
                spawned.transform.position += Vector3.up * c * kSpawnSpacing;
        }
    }

    /// <summary>
    /// Lays out the wave's props: staticSpawnDetails {count, spacing, rows} lines of props,
    /// spacing metres apart, each a row across the path.
    /// </summary>
    void SpawnStatics()
    {
        float[] details = curWaveDef.staticSpawnDetails;
        if (Game.GetRule(ModeRules.Turretless) || details[0] <= 0)
            return;

        int rows = Mathf.Max(1, (int)details[2]);
        for (int line = 0; line < (int)details[0]; line++)
        {
            for (int r = 0; r < rows; r++)
            {
                float x = rows == 1 ? 0 : Mathf.Lerp(-kLaneSpread, kLaneSpread, r / (rows - 1f));
                Vector3 pos = SpawnPoint() + new Vector3(x, line * details[1], 0);
                SpawnStatic(curWaveDef.staticIDS, curWaveDef.staticChances, pos);
            }
        }
    }

    /// <summary>
    /// One of ids by the weights (-1: none) at pos, or at the top of the path for the zero vector.
    /// </summary>
    public GameObject SpawnStatic(int[] ids, int[] chances, Vector3 pos)
    {
        int id = Utils.GetWeightedChoice(ids, chances);
        if (id < 0)
            return null;
        if (pos == Vector3.zero)
            pos = SpawnPoint();
        return SpawnSpecific(id, EnemyLevel(1, 1), pos, 0).gameObject;
    }

    public BattleObject SpawnSpecific(int id, int level)
    {
        return SpawnSpecific(id, level, SpawnPoint(), kLaneSpread);
    }

    /// <summary>
    /// Spawns BattleObjectData id at pos, moved up to xSpread either side.
    /// </summary>
    public BattleObject SpawnSpecific(int id, int level, Vector3 pos, float xSpread)
    {
        return Game.GetOrInstantiateEnemy(Game.Data.battleObjects.battleObjectData[id], pos.RandX(xSpread), level);
    }

    /// <summary>
    /// A boss died or left: the level can end.
    /// </summary>
    public void BossGone(BattleObject gone)
    {
        if (gone != boss)
            return;
        boss = null;
        if (Game.UI.curPanel == UIManager.Panels.HUD)
        {
            Game.UI.hud.SetBossDeathIcon();
            Game.UI.hud.EvaluateBossHPToggle(false);
        }
    }

    /// <summary>
    /// The flag marking the best distance, placed that far up the path.
    /// </summary>
    public void CreateBestFlag()
    {
        createdFlag = true;
        GameObject flag = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/Enviro/BestFlag"));
        int highScore = Mode.gameType == E.GameModes.Hero ? Game.PlayerM.CurPlayer.highScoreHero : Game.PlayerM.CurPlayer.highScore;
        float ahead = (highScore - Game.PlayerM.distance.Get()) * Game.PlayerM.distanceFactor;
        flag.transform.position = Game.PlayerM.PlayerStartPos + Vector3.up * ahead;
        Game.cleanupDestroyList.Add(flag);
    }

    public float GetLevelProgress()
    {
        if (curLevelDef == null || curLevelDef.totalDistance <= 0)
            return 0;
        return Mathf.Clamp01(curLevelDistance / curLevelDef.totalDistance);
    }

    public int GetWaveRemaining()
    {
        return Mathf.Max(0, Mathf.CeilToInt(waveEnd - curLevelDistance));
    }

    public bool IsLastWaveDefBoss()
    {
        return IsBossWave(WaveAt(curLevelDef.waveIDs.Length - 1));
    }

    public void Stop()
    {
        levelRunning = false;
        spawnsPending = false;
        bossPending = false;
        boss = null;
        activeState = E.LevelState.None;
        StopCoroutines();
    }

    /// <summary>
    /// Stops the level's transition and the enviro event running.
    /// </summary>
    public void StopCoroutines()
    {
        if (nextLevel != null)
            StopCoroutine(nextLevel);
        nextLevel = null;
        Game.Instance.StopAllEventCoroutines();
    }
}
