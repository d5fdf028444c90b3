using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scenery of the run: the Enviros (Prefabs/Enviro/enviro_n, one per LevelDef.enviroPrefabIndex;
/// 6 is the daily dungeon hub, 7 the target range), the one shown (CurEnviro) with its EnviroDef,
/// its events as the run passes their distances, and the fog.
/// </summary>
public class EnvironmentManager
{
    const int kEnviroCount = 8;
    public const int kDungeonHubEnviro = 6;

    public Dictionary<string, Enviro> Enviros = new Dictionary<string, Enviro>();
    public Enviro CurEnviro;
    public int CurEnviroIndex = -1;
    EnviroDef[] enviroDefs = new EnviroDef[kEnviroCount];
    Transform enviroParent;
    int levelEnviroIndex;

    public EnvironmentManager()
    {
        // Every enviro loops its sections 1-3; section 4 is its event section, which each event
        // distance into a level rolls for (entry 0: no event).
        enviroDefs[0] = Def(new float[] { 50, 150, 250 }, EnviroEventType.BirdsFlyingAbove, EnviroEventType.RabbitsFollowDash, EnviroEventType.SpawnItem);
        enviroDefs[1] = Def(new float[] { 50, 150, 250 }, EnviroEventType.BabyBatSpawning, EnviroEventType.BugsFlyingAround, EnviroEventType.SpawnItem);
        enviroDefs[2] = Def(new float[] { 50, 150, 250 }, EnviroEventType.OozeSpawnEvent, EnviroEventType.BugsFlyingAround, EnviroEventType.SpawnItem);
        enviroDefs[3] = Def(new float[] { 50, 150, 250 }, EnviroEventType.FishJumpingOutOfWaterOverPath, EnviroEventType.HeadsPoppingOutOfPuddles, EnviroEventType.SpawnItem);
        enviroDefs[4] = Def(new float[] { 50, 150, 250 }, EnviroEventType.GlobeFallRollToPlayerTapToDestroy, EnviroEventType.KnightsComingAlive, EnviroEventType.EnemySpawn);
        enviroDefs[5] = Def(new float[] { 50, 150, 250 }, EnviroEventType.MiniBossGargoyle, EnviroEventType.BirdsFlyingAbove, EnviroEventType.EnemySpawn);
        enviroDefs[6] = Def(new float[0]);
        enviroDefs[7] = Def(new float[0]);
    }

    static EnviroDef Def(float[] eventDistances, params EnviroEventType[] events)
    {
        EnviroEventDef eventDef = new EnviroEventDef();
        eventDef.eventSections = new int[events.Length + 1];
        eventDef.eventWeight = new int[events.Length + 1];
        eventDef.eventTypes = new EnviroEventType[events.Length + 1];
        eventDef.eventWeight[0] = 1;
        for (int i = 0; i < events.Length; i++)
        {
            eventDef.eventSections[i + 1] = 4;
            eventDef.eventWeight[i + 1] = 1;
            eventDef.eventTypes[i + 1] = events[i];
        }
        return new EnviroDef { loopOrder = new int[] { 1, 2, 3 }, eventDef = eventDef, eventDistances = eventDistances };
    }

    /// <summary>
    /// Shows enviro index from its start (loading the enviros first when init is set, as at boot).
    /// </summary>
    public void SetEnviroBG(int index, bool init = false)
    {
        if (init)
        {
            for (int i = 0; i < kEnviroCount; i++)
                GetEnviro(i);
        }

        Enviro enviro = GetEnviro(index);
        foreach (Enviro other in Enviros.Values)
            other.gameObject.SetActive(other == enviro);

        CurEnviro = enviro;
        CurEnviroIndex = index;
        enviro.CurEnviroDef = enviroDefs[index];
        enviro.ResetPos();
        Game.PlayerM.useRelativeSpeed = true;
    }

    Enviro GetEnviro(int index)
    {
        string name = "enviro_" + index;
        Enviro enviro;
        if (!Enviros.TryGetValue(name, out enviro))
        {
            if (enviroParent == null)
                enviroParent = new GameObject("Enviros").transform;
            enviro = Object.Instantiate(Resources.Load<Enviro>("Prefabs/Enviro/" + name), enviroParent);
            enviro.name = name;
            enviro.id = index;
            enviro.Init(true);
            enviro.gameObject.SetActive(false);
            Enviros[name] = enviro;
        }
        return enviro;
    }

    public void Tick()
    {
        if (CurEnviro == null || !Game.playerActive)
            return;

        if (!Game.PlayerM.atDailyDungeonHub)
            CurEnviro.CheckForEvent(Game.LevelM.curLevelDistance);
        CurEnviro.UpdateEnviro();
    }

    /// <summary>
    /// Darkens the scenery as the hero's visibility falls below 1 (its "fog" sprite's alpha).
    /// </summary>
    public void SetFog(float visibility)
    {
        Transform fog = CurEnviro.transform.Find("fog");
        if (fog != null)
        {
            SpriteRenderer sr = fog.GetComponent<SpriteRenderer>();
            Color color = sr.color;
            color.a = 1f - Mathf.Clamp01(visibility);
            sr.color = color;
        }
    }

    /// <summary>
    /// Switches between the daily dungeon's hub and the floor's scenery. Each visit to the hub
    /// opens a new shop at its fountain. Leaving the hub with continueRun sends the hero on to the
    /// next floor.
    /// </summary>
    public void ShowDailyDungeonHub(bool show, bool continueRun)
    {
        Game.PlayerM.atDailyDungeonHub = show;
        if (show)
        {
            Game.DungeonShop.Reset();
            FountainAccess.ResetFountain();
            levelEnviroIndex = CurEnviroIndex;
            SetEnviroBG(kDungeonHubEnviro);
            Game.PlayerM.useRelativeSpeed = false;
        }
        else if (CurEnviroIndex == kDungeonHubEnviro)
        {
            SetEnviroBG(levelEnviroIndex);
        }

        if (!show && continueRun)
        {
            Game.UI.hud.HideStuffForHub(false);
            Game.LevelM.StartCurrentLevel();
        }
    }
}
