/*
 * Acts as the game's static hub. Awake creates each manager and stores it in a static field, loads
 * prefabs into name-keyed pools and records the camera edges; Update then ticks the clock, sound,
 * environment, player and each active enemy every frame. A run begins in StartGame, which clears
 * the previous run, spawns the player and applies equipped items and spells. It ends through
 * StopGame, whose coroutine awards map prizes before ProcessGameOver records scores, grants
 * currency and shows the result screen. Projectiles, effects, generic components and enemies are
 * reused through queues of disabled instances that Get calls draw from and Dead or PoolEnemy calls
 * refill, and static helpers start coroutines on Instance, so Awake must run before any of them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Assertions;

public class Game : MonoBehaviour
{
    /// <summary>
    /// Set in Awake before any pool or coroutine work. InitPools parents its new objects under
    /// Instance.transform, and every StartCR, FireConfetti and PingPong helper starts its coroutine
    /// on it, so calling one of them before Awake throws a NullReferenceException.
    /// </summary>
    public static Game Instance;
    /// <summary>
    /// Every static manager reference from here down to Clock is assigned once in Awake, some as
    /// plain objects and some as components added to this GameObject. EffectsParent and
    /// GenericsParent are assigned through InitPools. All of them stay null until Awake has run.
    /// </summary>
    public static DataManager Data;
    public static UIManager UI;
    public static AdsManager Ads;
    public static SoundManager SoundM;
    public static PopupManager PopupM;
    public static GearManager GearM;
    public static UseItemManager UseItemM;
    public static SkillManager SkillM;
    public static SpellManager SpellM;
    public static AchievementManager AchievementM;
    public static StoreItemManager StoreItemM;
    public static QuestManager QuestM;
    public static PetManager PetM;
    public static KeyItemManager KeyItemM;
    public static BattleEffectManager BattleEffectM;
    public static BonusManager BonusM;
    public static MapManager MapM;
    public static PrestigeManager PrestigeM;
    public static ServerManager Server;
    public static UnityServices Services;
    public static LevelManager LevelM;
    public static PlayerManager PlayerM;
    public static EnvironmentManager EnviroM;
    public static StatusEffectManager StatusEffectM;
    public static Clock Clock;
    public static GameObject EffectsParent;
    public static GameObject GenericsParent;

    /// <summary>
    /// Debug frame counter used by Update: updatesPerSec counts frames and curUpdateTime sums their
    /// delta times, and both reset once a full second has passed.
    /// </summary>
    public static int updatesPerSec;
    /// <summary>
    /// Holds Application.targetFrameRate as it was before Awake overwrites it with 60.
    /// </summary>
    public static int curTargetFrameRate;
    public static float curUpdateTime;
    /// <summary>
    /// Taken with DateTime.Now in Awake, so it is local device time, not server time.
    /// </summary>
    public static DateTime LoginTime;
    /// <summary>
    /// Created lazily the first time StartDailyD runs and kept afterwards.
    /// </summary>
    public static DailyDungeonShop DungeonShop;
    /// <summary>
    /// Replaced by a new object on every AllocateDungeonDirect call, including calls whose load
    /// throws.
    /// </summary>
    public static DailyDungeonDef DailyDungeon;
    /// <summary>
    /// Set true in StartGame and false in StopGameCR, after ProcessGameOver has run.
    /// </summary>
    public static bool playerActive = false;
    public static bool instructionsActive = false;
    public static Curves curves;

    /// <summary>
    /// Worked example from ProcessGameOver: a current dungeon distance of 37.6 becomes (int)(37.6 +
    /// 0.5) = 38, and 38 * 4 = 152, so the stored last exit time is now plus 152 seconds.
    /// </summary>
    const int kDungeonSecondsPerMeter = 4;  // We require a delay in leaving the dungeon proportional to how far away you went. Lower this to make the dungeons exit delay shorter (1 for instance)

    //CAMERA / UI / 
    public static CameraFollow cameraFollow;
    /// <summary>
    /// Backing field for TinySpriteMat. It is filled on first access; if Resources.Load finds
    /// nothing, the field stays null and the next access tries the load again.
    /// </summary>
    static Material tinySpriteMat;
    public static Material TinySpriteMat
    {
        get
        {
            if (tinySpriteMat == null)
                tinySpriteMat = Resources.Load("TinySprite") as Material;
            return tinySpriteMat;
        }
    }
    /// <summary>
    /// Backing field for Effects. It is loaded on first access and cached, and a failed load is
    /// retried on the next access because the field is still null.
    /// </summary>
    static EffectsData effectsData;
    public static EffectsData Effects
    {
        get
        {
            if (effectsData == null)
                effectsData = Resources.Load("EffectsData") as EffectsData;
            return effectsData;
        }
    }
    /// <summary>
    /// Both bounds come from BoxCollider2D components on scene objects named prefabBounds and
    /// prefabSpellBounds, read once in Awake.
    /// </summary>
    public static Bounds bounds;
    public static Bounds boundsSpells;
    public static Transform dummyDeath;
    public static bool showingQuitConfirmation = false;

    /// <summary>
    /// World-space edges and sizes of the main camera, computed once in Awake. The UI group below
    /// holds the same values for UI.uiCamera, which the confetti, snow, balloon and firework
    /// effects use as their spawn and removal limits.
    /// </summary>
    public static float maxX;
    public static float minX;
    public static float maxY;
    public static float minY;
    public static float camH;
    public static float camW;
    public static float UImaxX;
    public static float UIminX;
    public static float UImaxY;
    public static float UIminY;
    public static float UIcamH;
    public static float UIcamW;

    public static bool UsingMiniGameTimer = false;
    public static float curMiniGameTimer = 0;

    //REPORING
    public static float curPlayerReportingTime;
    /// <summary>
    /// Time in seconds that curPlayerReportingTime is reset to in Awake. Update lowers the counter
    /// by Time.deltaTime every frame, including paused frames.
    /// </summary>
    public static float playerReportingTime = 300;

    /// <summary>
    /// Set in StopGameCR when a consolation prize was given for a Challenge or Minigame node.
    /// ProcessGameOver reads it to skip the ChallengeOver popup, so win and consolation screens are
    /// not shown together.
    /// </summary>
    static bool consolationPrizeAwarded = false;

    public static int curDailyDungeonRank = 0;
    public static int curDailyDungeonTotal = 0;
    /// <summary>
    /// Counts down every frame in Update before the pause check, so it keeps falling while Clock is
    /// paused.
    /// </summary>
    public static float curLBGetRankTime = 0;
    public static float LBGetRankTime = 100;
    public static bool HeyPlayDefined = false;

    /// <summary>
    /// Stays null unless GameDetails.UsingLootDrops made Awake load the tables, and HandleLootDrop
    /// returns at once while it is null.
    /// </summary>
    public static DropTables curDropTables;

    /// <summary>
    /// Parent of every projectile made by MakeProj. CleanUpPools destroys it together with its
    /// children and InitPools makes a new one.
    /// </summary>
    static Transform projectilePoolT;
    /// <summary>
    /// Parent of every enemy instance, active or pooled. NewEnemyParent destroys it, and every
    /// enemy under it, during CleanUp.
    /// </summary>
    static Transform EnemiesParent;

    /// <summary>
    /// DelayedDestroy hides objects and adds them here, and CleanUp destroys each one and empties
    /// the list.
    /// </summary>
    public static List<GameObject> cleanupDestroyList = new List<GameObject>();

    /// <summary>
    /// The pools are keyed by prefab name. Each Prefabs dictionary maps a name to the prefab to
    /// clone, and the matching queue dictionary maps the same name to disabled instances ready for
    /// reuse. A queue is created on the first Get for a name, and the Dead methods only enqueue
    /// into queues that already exist.
    /// </summary>
    public static Dictionary<string, Projectile> projectilePrefabs = new Dictionary<string, Projectile>();
    public static Dictionary<string, Queue<Projectile>> projectilePoolNotActive = new Dictionary<string, Queue<Projectile>>();
    public static Dictionary<string, GameObject> effectPrefabs = new Dictionary<string, GameObject>();
    public static Dictionary<string, Queue<GameObject>> effectPoolNotActive = new Dictionary<string, Queue<GameObject>>();
    /// <summary>
    /// Entries added by AddGenericCleanup. CleanUp returns each entry that is still active to its
    /// pool under the stored name and then clears the list.
    /// </summary>
    public static List<GenericCleanupEntry> genericCleanupList = new List<GenericCleanupEntry>();
    public static Dictionary<string, Component> genericPoolPrefabs = new Dictionary<string, Component>();
    public static Dictionary<string, Queue<Component>> genericPoolInctive = new Dictionary<string, Queue<Component>>();

    /// <summary>
    /// Filled in Awake with each EnviroEventType name plus "CR", for example "SpawnItem" becomes
    /// "SpawnItemCR". StopAllEventCoroutines stops each one by name. This works because FireEventCR
    /// starts them by that same string, and Unity can only stop a coroutine by name when it was
    /// started by name.
    /// </summary>
    [NonSerialized]
    public string[] eventCoroutines;

    /// <summary>
    /// Shortcut properties that read through Server and PlayerM on every access, so they throw
    /// until those managers exist. PlayerPos also needs the spawned player object.
    /// </summary>
    public static GameServerSettings ServerSettings { get { return Server.Settings; } }
    public static BonusBoxSettings BonusBoxSettings { get { return ServerSettings.BonusBoxSettings; } }
    public static PlayerDef PlayerData { get { return PlayerM.CurPlayer; } }
    public static DailyDungeonSettings DungeonSettings { get { return Server.Settings.Dungeon; } }
    public static Vector3 PlayerPos { get { return PlayerM.goPlayer.transform.position; } }
    public static PlayerController Player { get { return PlayerM.Controller; } }

    /// <summary>
    /// Gives the current player's use-item inventory. A missing inventory is created and
    /// initialized on first access, so callers never see null.
    /// </summary>
    public static UseItemInventory CurPlayerInv
    {
        get
        {
            if (PlayerM.CurPlayer.useItemInventory == null)
            {
                PlayerM.CurPlayer.useItemInventory = new UseItemInventory();
                PlayerM.CurPlayer.useItemInventory.InitInventory();
            }
            return PlayerM.CurPlayer.useItemInventory;
        }
        set
        {
            PlayerM.CurPlayer.useItemInventory = value;
        }
    }

    public static PlayerDef CurPlayer { get { return PlayerM.CurPlayer; } }
    public static int CurPlayerIndex { get { return PlayerM.CurPlayerIndex; } }

    void Awake()
    {
        // Curves are loaded first, before any manager is created, so anything that reads
        // Game.curves during construction finds them.
        curves = Resources.Load<Curves>("Curves");
        curTargetFrameRate = Application.targetFrameRate;
        // Failed Unity assertions are logged instead of thrown, so a failed check does not abort
        // the frame.
        Assert.raiseExceptions = false;
        // Instance must be set before InitPools and DelayedFunction below, because both reach the
        // MonoBehaviour through it.
        Instance = this;
        Cursor.visible = true;
        Application.targetFrameRate = 60;
        LoginTime = DateTime.Now;
        Clock = new Clock();
        FXManager.FXInit();
        curPlayerReportingTime = playerReportingTime;

        // UI is added as a component before the bounds block further down, which reads UI.uiCamera
        // to compute the UI camera edges.
        UI = gameObject.AddComponent<UIManager>();
        Data = new DataManager();
        Ads = new AdsManager();
        PopupM = new PopupManager();
        GearM = new GearManager();
        SkillM = new SkillManager();
        AchievementM = new AchievementManager();
        StoreItemM = new StoreItemManager();
        QuestM = new QuestManager();
        PetM = new PetManager();
        KeyItemM = new KeyItemManager();
        BonusM = new BonusManager();
        MapM = new MapManager();
        PrestigeM = new PrestigeManager();
        StatusEffectM = new StatusEffectManager();
        EnviroM = new EnvironmentManager();
        SoundM = new SoundManager();
        UseItemM = gameObject.AddComponent<UseItemManager>();
        Services = gameObject.AddComponent<UnityServices>();
        LevelM = gameObject.AddComponent<LevelManager>();
        PlayerM = gameObject.AddComponent<PlayerManager>();
        // Reads the CameraFollow component from the main camera, which
        // GlobeFallRollToPlayerTapToDestroyCR later uses for camera shake.
        cameraFollow = Camera.main.GetComponent<CameraFollow>();

        // SpellManager runs on its own child GameObject named "SpellManager" and is initialized at
        // once. BattleEffectManager gets a child of its own as well, which it receives through
        // Init.
        var spellParent = new GameObject("SpellManager").transform;
        spellParent.SetParent(transform);
        SpellM = spellParent.gameObject.AddComponent<SpellManager>();
        SpellM.Init();

        var battleEffectParent = new GameObject("BattleEffectManager").transform;
        battleEffectParent.SetParent(transform);
        BattleEffectM = new BattleEffectManager();
        BattleEffectM.Init(battleEffectParent);

        // Pool parents must exist before the first MakeGeneric, MakeEffect or MakeProj, since each
        // parents its instance under one of them. GenericFill further down depends on this.
        InitPools();

        Server = gameObject.AddComponent<ServerManager>();
        // HandleServerSettings is the callback for the settings download. It receives the
        // settings, a success flag and a failure reason, and most of its work runs only when the
        // download succeeded.
        Server.Init(HandleServerSettings);
        TinyPlugin.InitAndroidUtils();
        // SaveDataManager must be initialized before Settings.timesPlayed can be read or
        // incremented on the next line.
        SaveDataManager.Init();
        SaveDataManager.Settings.timesPlayed++;

        var soundsParent = new GameObject("Sounds");
        soundsParent.transform.SetParent(transform);
        SoundM.Init(soundsParent);
        Ads.Init();

        // These lookups need scene objects named prefabBounds and prefabSpellBounds, both with a
        // BoxCollider2D, and one tagged Death. A missing one makes Awake throw here, and nothing
        // after it runs.
        bounds = GameObject.Find("prefabBounds").GetComponent<BoxCollider2D>().bounds;
        boundsSpells = GameObject.Find("prefabSpellBounds").GetComponent<BoxCollider2D>().bounds;
        dummyDeath = GameObject.FindGameObjectWithTag("Death").transform;
        EnviroM.SetEnviroBG(0, true);

        // Camera edges are computed once, after UI exists. All later spawn positions that use
        // minX, maxY or UImaxX read these fixed values.
        maxX = Utils.CamToWorldMaxX(Camera.main);
        minX = Utils.CamToWorldMinX(Camera.main);
        maxY = Utils.CamToWorldMaxY(Camera.main);
        minY = Utils.CamToWorldMinY(Camera.main);
        camH = Utils.CamWorldHeight(Camera.main);
        camW = Utils.CamWorldWidth(Camera.main);
        UImaxX = Utils.CamToWorldMaxX(UI.uiCamera);
        UIminX = Utils.CamToWorldMinX(UI.uiCamera);
        UImaxY = Utils.CamToWorldMaxY(UI.uiCamera);
        UIminY = Utils.CamToWorldMinY(UI.uiCamera);
        UIcamH = Utils.CamWorldHeight(UI.uiCamera);
        UIcamW = Utils.CamWorldWidth(UI.uiCamera);

        AddGenericPrefabToDic<CollectItem>("Prefabs/Enemy/", "CollectItem");
        // Pre-creates 20 CollectItem instances and returns them to their pool, so the first
        // pickups of a run reuse objects instead of instantiating them.
        GenericFill<CollectItem>("CollectItem", 20);

        // Each effect name is loaded from Prefabs/FX/ once. A name already in the dictionary is
        // skipped, so registering it again costs nothing.
        AddEffectPrefabToDic("fxAppear");
        AddEffectPrefabToDic("fxPetAppear");
        AddEffectPrefabToDic("fxDustCircle");
        AddEffectPrefabToDic("fxDustBurst");
        AddEffectPrefabToDic("fxBurstShort");
        AddEffectPrefabToDic("fxDustCircle");
        AddEffectPrefabToDic("fxLightningScorch");
        AddEffectPrefabToDic("fxAppearRear");
        AddEffectPrefabToDic("fxKeyItem");
        AddEffectPrefabToDic("fxChakra");
        AddEffectPrefabToDic("fxCometCrater");

        // Projectile prefabs are loaded from folder plus name but keyed by the name alone.
        // GetProjectile and ProjectileDead look them up by that bare name.
        AddProjPrefabToDic("Prefabs/Spells/", "MagicMissile");
        AddProjPrefabToDic("Prefabs/Spells/", "IceProjectile");
        AddProjPrefabToDic("Prefabs/Spells/", "FlakeProjectile");
        AddProjPrefabToDic("Prefabs/Pets/", "PetActionDragon");
        AddProjPrefabToDic("Prefabs/Projectiles/", "Debris");
        AddProjPrefabToDic("Prefabs/Projectiles/", "ThrowingAxe");
        AddProjPrefabToDic("Prefabs/Projectiles/", "Snowball");
        AddProjPrefabToDic("Prefabs/Projectiles/", "Poison");
        AddProjPrefabToDic("Prefabs/Projectiles/", "LightningBall");
        AddProjPrefabToDic("Prefabs/UseItems/", "NinjaStar");
        AddProjPrefabToDic("Prefabs/UseItems/", "Death");
        AddProjPrefabToDic("Prefabs/Projectiles/", "Fireball");
        AddProjPrefabToDic("Prefabs/Projectiles/", "Iceblast");
        AddProjPrefabToDic("Prefabs/Projectiles/", "DaggerFan");

        // The type argument only chooses which component Resources.Load returns. The pool key is
        // the bare name, so several names can share a component type, such as the four
        // ObjectLauncher bombs.
        AddGenericPrefabToDic<ObjectLauncher>("Prefabs/UseItems/", "Bomb");
        AddGenericPrefabToDic<SmiteBeam>("Prefabs/UseItems/", "SmiteBeam");
        AddGenericPrefabToDic<ObjectLauncher>("Prefabs/UseItems/", "HolyBomb");
        AddGenericPrefabToDic<ObjectLauncher>("Prefabs/UseItems/", "OrnamentBomb");
        AddGenericPrefabToDic<ObjectLauncher>("Prefabs/UseItems/", "MegaBomb");
        AddGenericPrefabToDic<EnemyProjectile>("Prefabs/Enemy/", "Proj_GroundPound");
        AddGenericPrefabToDic<EnemyProjectile>("Prefabs/Enemy/", "Proj_SonicWave");
        AddGenericPrefabToDic<LightningStrike>("Prefabs/Spells/", "LightningStrike");
        AddGenericPrefabToDic<BombBrigade>("Prefabs/UseItems/", "MegaBombBrigade");
        AddGenericPrefabToDic<BombBrigade>("Prefabs/UseItems/", "BombBrigade");
        AddGenericPrefabToDic<BoomerangLauncher>("Prefabs/UseItems/", "BoomerangBasic");
        AddGenericPrefabToDic<BoomerangLauncher>("Prefabs/UseItems/", "Boomerang");
        AddGenericPrefabToDic<FlameStaffLauncher>("Prefabs/UseItems/", "FlameStaff");
        AddGenericPrefabToDic<HerosBowLauncher>("Prefabs/UseItems/", "HerosBow");
        AddGenericPrefabToDic<HerosBowLauncher>("Prefabs/UseItems/", "HerosBowEpic");
        AddGenericPrefabToDic<WindProj>("Prefabs/UseItems/", "HerosWindRod");
        AddGenericPrefabToDic<WindProj>("Prefabs/UseItems/", "WindRod");
        AddGenericPrefabToDic<SlingShotLauncher>("Prefabs/UseItems/", "SlingShot");
        AddGenericPrefabToDic<SlingShotLauncher>("Prefabs/UseItems/", "SlingShotEpic");
        AddGenericPrefabToDic<SpriteAnimMoveTo>("Prefabs/Enviro/Event/", "FlyingBird");
        AddGenericPrefabToDic<SpriteAnimMoveTo>("Prefabs/Enviro/Event/", "FollowingBunny");
        AddGenericPrefabToDic<SpriteAnimMoveTo>("Prefabs/Enviro/Event/", "JumpingFish");
        AddGenericPrefabToDic<Starburst>("Prefabs/UseItems/", "Starburst");
        AddGenericPrefabToDic<Explosion>("Prefabs/FX/", "Explosion");
        AddGenericPrefabToDic<SpriteRenderer>("Prefabs/FX/", "fxConfettiBit");
        AddGenericPrefabToDic<SpriteRenderer>("Prefabs/FX/", "fxSnowBit");
        AddGenericPrefabToDic<SpriteRenderer>("Prefabs/FX/", "fxFireWork");
        AddGenericPrefabToDic<SpriteRenderer>("Prefabs/FX/", "fxClickEffect");
        AddGenericPrefabToDic<SpriteRenderer>("Prefabs/FX/", "fxBalloon");
        AddGenericPrefabToDic<FxUseBuff>("Prefabs/FX/", "fxUseBuff");

        // Without loot drops curDropTables stays null, and HandleLootDrop becomes a no-op.
        if (GameDetails.UsingLootDrops)
            LoadUpLootTables();

        eventCoroutines = Enum.GetNames(typeof(EnviroEventType));
        for (int i = 0; i < eventCoroutines.Length; i++)
        {
            eventCoroutines[i] += "CR";
        }

        // Menu music fades in two seconds after Awake, through a coroutine started on Instance.
        DelayedFunction(2f, () =>
        {
            SoundM.SetMusicTrackFaded(E.MusicList.Menu, 0.25f);
        });

        // Debug builds get a FrameStepper component on this GameObject.
        if (GameDetails.isDebug)
            gameObject.AddComponent<FrameStepper>();

        CR.Init(this);
        BundleManager.Init();
        CrusadeManager.Init();
        RuneManager.Init();
        var unbiasedTime = UnbiasedTime.Instance;
        LootChestManager.Init();
        ServerManager.SyncGlobalGoals();
        TimedBuffManager.Init();
    }

    void Update()
    {
        // Pressing L reruns the daily login check for the current player.
        if (Input.GetKeyDown(KeyCode.L))
            DailyLoginManager.LoginCheck(PlayerM.CurPlayer);

        // Clock, sound and the timers below advance before the pause check. Session time, the
        // reporting timer and the leaderboard timer all keep counting while Clock is paused.
        Clock.Tick();
        SoundM.Tick();

        SaveDataManager.SaveData.curSessionTime += Time.deltaTime;
        curPlayerReportingTime -= Time.deltaTime;
        curLBGetRankTime -= Time.deltaTime;

        // Everything after this, including FX, environment, player and enemies, freezes while
        // Clock is paused.
        if (Clock.isPaused)
            return;

        FXManager.Tick();

        // Worked out once per frame and passed to each enemy's Tick. It is true while the player
        // is dead or in the middle of dying.
        bool playerDown = !PlayerM.isAlive || PlayerM.isDying;

        EnviroM.Tick();

        // The player and controller tick only while alive, not dying and not invisible. Fog
        // follows the player's Visibility attribute in those frames only.
        if (!playerDown && !PlayerM.isInvisible)
        {
            PlayerM.Tick();
            PlayerM.Controller.Tick();
            EnviroM.SetFog(PlayerM.GetAttribValue(E.Attribs.Visibility, true, false));
        }

        // Enemies are ticked per definition id. The Unity bool check skips entries whose objects
        // have been destroyed.
        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];
                if (ActiveObject)
                    ActiveObject.Tick(playerDown);
            }
        }

        if (Dbg.IsDebug)
        {
            curUpdateTime += Time.deltaTime;
            updatesPerSec++;

            // After a full second the count is shown, and the colour runs from red to green by its
            // share of the target rate. For example 54 frames against a target of 60 gives t =
            // 0.9, almost green. Color.Lerp clamps t, so counts above the target stay green.
            if (curUpdateTime >= 1f)
            {
                UI.hud.FPS.text = "FPS: " + updatesPerSec;
                UI.hud.FPS.color = Color.Lerp(Color.red, Color.green, (float)updatesPerSec / Application.targetFrameRate);
                updatesPerSec = 0;
                curUpdateTime = 0;
            }

            // Debug-only auto attack and auto block cheats run once a frame while either flag is
            // on.
            if (PopupCheats.autoAttack || PopupCheats.autoBlock)
                PopupCheats.UpdateAutoAttackAndBlock();
        }
    }

    /// <summary>
    /// Passes the message string unchanged to TinyPlugin.HandleJavaMessage.
    /// </summary>
    public void TinyPluginMessage(string message)
    {
        TinyPlugin.HandleJavaMessage(message);
    }

    /// <summary>
    /// Grants key items from purchase flags and progress. Each one is granted only while its status
    /// is 0, so calling this repeatedly adds at most one level per item. Item 2, granted once the
    /// player holds any epic coins, is the id GetHeroModeUnlocked tests with Owned.
    /// </summary>
    public static void CheckKeyItems()
    {
        if (KeyItemM.GetKeyItemStatus(4) == 0 && SaveDataManager.Settings.purchaseDoubleXP)
            KeyItemM.AddKeyItemLevel(4);

        if (KeyItemM.GetKeyItemStatus(5) == 0 && SaveDataManager.Settings.purchaseRemovedAds)
            KeyItemM.AddKeyItemLevel(5);

        if (KeyItemM.GetKeyItemStatus(10) == 0 && SaveDataManager.Settings.purchaseEpicCoinDoubler)
            KeyItemM.AddKeyItemLevel(10);

        if (KeyItemM.GetKeyItemStatus(2) == 0 && PlayerM.CurPlayer.CurrencyEpicCoins > 0)
            KeyItemM.AddKeyItemLevel(2);

        if (KeyItemM.GetKeyItemStatus(19) == 0 && PlayerM.CurPlayer.level >= GameDetails.legendMinLevel)
            KeyItemM.AddKeyItemLevel(19);
    }

    /// <summary>
    /// Reports one MiniGameDuration count; no duration value is sent.
    /// </summary>
    public static void MiniGameTimer()
    {
        ServerManager.ReportMetricV2(E.MetricType.MiniGameDuration.ToString(), 1);
    }

    //HELPER METHODS GO HERE
    public static void DelayedFunction(float Delay, Action Function)
    {
        StartCR(DelayedFunctionCR(Delay, Function));
    }

    /// <summary>
    /// FunctionStart runs in the same frame the coroutine starts, and FunctionEnd runs Delay scaled
    /// seconds later.
    /// </summary>
    public static void DelayedFunction(float Delay, Action FunctionStart, Action FunctionEnd)
    {
        StartCR(DelayedFunctionsCR(Delay, FunctionStart, FunctionEnd));
    }

    /// <summary>
    /// FunctionStart runs at once and FunctionEnd runs one frame later.
    /// </summary>
    public static void DelayedFunctionNull(Action FunctionStart, Action FunctionEnd)
    {
        StartCR(DelayedFunctionsNullCR(FunctionStart, FunctionEnd));
    }

    /// <summary>
    /// Reports a start metric for Hero, Endless and Challenge only. Challenge then opens the world
    /// map instead of starting a run. Every other mode starts at once with gameModeData indexed by
    /// the enum value, so that data must be stored in enum order.
    /// </summary>
    public static void StartGameMode(E.GameModes gameMode)
    {
        switch (gameMode)
        {
            case E.GameModes.Hero:
                ServerManager.ReportMetricV2(E.MetricType.GameStartHero.ToString(), 1);
                break;

            case E.GameModes.Endless:
                ServerManager.ReportMetricV2(E.MetricType.GameStartClassic.ToString(), 1);
                break;

            case E.GameModes.Challenge:
                ServerManager.ReportMetricV2(E.MetricType.GameStartStory.ToString(), 1);
                break;
        }

        if (gameMode == E.GameModes.Challenge)
        {
            UI.ShowPanel(UIManager.Panels.WorldMap);
        }
        else
        {
            UI.HidePanel();
            StartGame(Data.gameModes.gameModeData[(int)gameMode]);
        }
    }

    public static void AwardPrize(int prizeId, bool popup = true)
    {
        MapM.AwardPrize(prizeId, popup);
    }

    /// <summary>
    /// Hero mode counts as unlocked while key item 2 is owned, the item CheckKeyItems grants once
    /// the player has epic coins.
    /// </summary>
    public static bool GetHeroModeUnlocked()
    {
        return KeyItemM.Owned(2);
    }

    /// <summary>
    /// A rule is on when the active mode's modeRules entry at the rule's enum index equals 1. With
    /// no active mode, every rule reads as off.
    /// </summary>
    public static bool GetRule(ModeRules modeRule)
    {
        if (ActiveGameMode != null)
            return ActiveGameMode.modeRules[(int)modeRule] == 1;
        return false;
    }

    /// <summary>
    /// The original value is read through GetAttribValue before the start action writes Value into
    /// finalAttribValues. The end action writes that same stored number back after Delay scaled
    /// seconds.
    /// </summary>
    public static void AlterAttribForTime(E.Attribs attrib, float Delay, float Value)
    {
        var origVal = PlayerM.GetAttribValue(attrib);

        DelayedFunction(Delay,
            () =>
            {
                PlayerM.finalAttribValues[attrib] = Value;
            },
            () =>
            {
                PlayerM.finalAttribValues[attrib] = origVal;
            });
    }

    /// <summary>
    /// Picks per-mode metric types and sends them in one batch; -1 marks a metric the mode does not
    /// report. Worked example for Endless with 1500 gold and 420 distance: names GoldEarnedClassic,
    /// RunClassic_Dist and RunClassic with values 1500, 420 and 1. Challenge, WorldMapBattle and
    /// Minigame send only their kill count, and Hero reports epic coins instead of gold.
    /// ActiveGameMode must be set.
    /// </summary>
    static void ReportGameOverMetrics()
    {
        int Metric_Earned = -1;
        int Metric_DistLive = -1;

        switch (ActiveGameMode.gameType)
        {
            case E.GameModes.Endless:
                Metric_DistLive = (int)E.MetricType.RunClassic;
                Metric_Earned = (int)E.MetricType.GoldEarnedClassic;
                ServerManager.ReportMetricV2(E.MetricType.MonsterKillsClassic.ToString(), PlayerM.enemyKills);
                break;

            case E.GameModes.Hero:
                Metric_DistLive = (int)E.MetricType.RunHero;
                Metric_Earned = (int)E.MetricType.EpicEarnedHero;
                ServerManager.ReportMetricV2(E.MetricType.MonsterKillsHero.ToString(), PlayerM.enemyKills);
                break;

            case E.GameModes.DailyDungeon:
                Metric_DistLive = (int)E.MetricType.RunDailyDungeon;
                Metric_Earned = (int)E.MetricType.GoldEarnedDailyDungeon;
                ServerManager.ReportMetricV2(E.MetricType.MonsterKillsDailyD.ToString(), PlayerM.enemyKills);
                break;

            case E.GameModes.Challenge:
            case E.GameModes.WorldMapBattle:
                ServerManager.ReportMetricV2(E.MetricType.MonsterKillsWorldMap.ToString(), PlayerM.enemyKills);
                break;

            case E.GameModes.Minigame:
                ServerManager.ReportMetricV2(E.MetricType.MonsterKillsMiniGame.ToString(), PlayerM.enemyKills);
                break;
        }

        List<string> metricNames = new List<string>();
        List<int> metricValues = new List<int>();

        // The earned amount is truncated to int when added to the list, so 12.9 gold is reported
        // as 12.
        if (Metric_Earned != -1)
        {
            E.MetricType type = (E.MetricType)Metric_Earned;
            float amount;

            if (type == E.MetricType.EpicEarnedHero)
                amount = PlayerM.currencyEpicCoins;
            else
                amount = PlayerM.gold;

            metricNames.Add(type.ToString());
            metricValues.Add((int)amount);
        }

        if (Metric_DistLive != -1)
        {
            var distance = PlayerM.GetDistance();

            metricNames.Add(((E.MetricType)Metric_DistLive).ToString() + "_Dist");
            metricValues.Add(distance);

            metricNames.Add(((E.MetricType)Metric_DistLive).ToString());
            metricValues.Add(1);
        }

        if (metricNames.Count > 0)
            ServerManager.ReportMultiMetricV2(metricNames, metricValues);
    }

    //STATIC METHODS GO HERE
    public static void LogError(object Message)
    {
        if (Application.isEditor)
        {
            Debug.LogError("[Error]: " + Message);
        }
        else
        {
            Debug.Log("[Error]: " + Message);
        }
    }

    static void LoadUpLootTables()
    {
        curDropTables = XMLUtil.LoadXMLAsFromResources<DropTables>(dropTablePath, false);
    }

    /// <summary>
    /// With the default file name this is "LootTable/DropTables_0". Changing curDropTableFileName
    /// only matters for the next LoadUpLootTables call.
    /// </summary>
    public static string dropTablePath { get { return "LootTable/" + curDropTableFileName; } }
    public static string curDropTableFileName = "DropTables_0";

    /// <summary>
    /// Queues are emptied first so that none of them keeps references to objects about to be
    /// destroyed. Destroying the three parents removes every pooled instance under them, active or
    /// idle. The prefab dictionaries are kept, so later Get calls rebuild the pools. Destroy
    /// finishes at end of frame, while the new parents exist at once.
    /// </summary>
    public static void CleanUpPools()
    {
        projectilePoolNotActive.Clear();
        effectPoolNotActive.Clear();
        genericPoolInctive.Clear();

        TinyDestroy(EffectsParent.gameObject);
        TinyDestroy(GenericsParent.gameObject);
        TinyDestroy(projectilePoolT.gameObject);

        InitPools();
    }

    /// <summary>
    /// Needs Instance to be set, because each new parent is attached under the Game object's
    /// transform.
    /// </summary>
    public static void InitPools()
    {
        EffectsParent = new GameObject("EffectsParent");
        EffectsParent.transform.SetParent(Instance.transform);

        GenericsParent = new GameObject("GenericsParent");
        GenericsParent.transform.SetParent(Instance.transform);

        projectilePoolT = new GameObject("ProjectilePool").transform;
        projectilePoolT.SetParent(Instance.transform);
    }

    /// <summary>
    /// True only in the frame Escape is pressed, while the confirmation is active and is either the
    /// only entry in activeOtherUI or the last of several. For example, with three entries and the
    /// confirmation last, it returns true. With exactly one entry, that entry is not compared with
    /// the confirmation, and with none the result is false.
    /// </summary>
    public static bool CanBackOutOtherUIThing(GameObject confirmation)
    {
        int activeCount = PopupManager.activeOtherUI.Count;
        bool canBackOut = confirmation.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape) &&
            (activeCount == 1 || activeCount > 1 && (UnityEngine.Object)PopupManager.activeOtherUI[activeCount - 1] == confirmation);

        if (Input.GetKeyDown(KeyCode.Escape))
            Debug.Log("[BackOut] ==> (" + canBackOut + ") CanBackOutConfirmation " + confirmation.name + " could not back out: activeInHierarchy " + confirmation.activeInHierarchy + "activeConfirmations Count " + activeCount);

        return canBackOut;
    }

    public static bool CanBackOutPopup(GameObject popup)
    {
        // A popup may close on Escape only when it is the popup PopupM reports as active and no
        // other UI entries are open above it.
        bool canBackOut = popup.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape) &&
            (UnityEngine.Object)PopupM.GetActivePopup() == popup && PopupManager.activeOtherUI.Count == 0;

        if (Input.GetKeyDown(KeyCode.Escape))
            Debug.Log("[BackOut] ==> (" + canBackOut + ") CanBackOutPopup " + popup.name + " could not back out: activeInHierarchy " + popup.activeInHierarchy + " isActive Popup Count " + ((UnityEngine.Object)PopupM.GetActivePopup() == popup) + " activeConfirmations Count " + PopupManager.activeOtherUI.Count);

        return canBackOut;
    }

    public static bool CanBackOutPanel(GameObject panel)
    {
        // A panel may close on Escape only when no popup is active and activeOtherUI is empty, so
        // popups and confirmations always take the key first.
        bool canBackOut = Input.GetKeyDown(KeyCode.Escape) && panel.activeInHierarchy &&
            (UnityEngine.Object)PopupM.GetActivePopup() == null && PopupManager.activeOtherUI.Count == 0;

        if (Input.GetKeyDown(KeyCode.Escape))
            Debug.Log("[BackOut] ==> (" + canBackOut + ") CanBackOutPanel " + panel.name + " could not back out: activeInHierarchy " + panel.activeInHierarchy + " GetActivePopup == Null " + ((UnityEngine.Object)PopupM.GetActivePopup() == null) + " activeConfirmations Count " + PopupManager.activeOtherUI.Count);

        return canBackOut;
    }

    /// <summary>
    /// Formats a remaining time in three ranges: over 7 days as weeks, days and hours, from 1 to 7
    /// days as days, hours and minutes, and under a day as HH:MM:SS. The unit strings are appended
    /// after each number, and onlyShowFirstTwo drops the last unit in the two longer ranges.
    /// </summary>
    public static string TimeLeftString(TimeSpan timeleft, string week = "w", string day = "d", string hour = "h", string minutes = "m", bool nothingAtZero = true, bool onlyShowFirstTwo = false)
    {
        string result = string.Empty;

        if (timeleft.TotalDays > 7)
        {
            var remaining = TimeSpan.FromMinutes(timeleft.TotalMinutes);
            // Example: 10 days 5 hours gives 1 week, a 3.2-day remainder cut to 3 days, then 5
            // hours, for "1w 3d 5h". Exactly 7 days falls through to the next branch as "7d 0h
            // 0m".
            int weeks = (int)(remaining.TotalDays / 7);
            remaining = remaining.Subtract(TimeSpan.FromDays(weeks * 7));
            int days = (int)remaining.TotalDays;
            remaining = remaining.Subtract(TimeSpan.FromDays(days));
            int hours = (int)remaining.TotalHours;

            if (onlyShowFirstTwo)
                result = string.Format("{0}" + week + " {1}" + day, weeks, days);
            else
                result = string.Format("{0}" + week + " {1}" + day + " {2}" + hour, weeks, days, hours);
        }
        else if (timeleft.TotalDays >= 1)
        {
            // Here TimeSpan components are used directly. For example, 2 days 3 hours 15 minutes
            // gives "2d 3h 15m", or "2d 3h" with onlyShowFirstTwo.
            if (onlyShowFirstTwo)
                result = string.Format("{0}" + day + " {1}" + hour, timeleft.Days, timeleft.Hours);
            else
                result = string.Format("{0}" + day + " {1}" + hour + " {2}" + minutes, timeleft.Days, timeleft.Hours, timeleft.Minutes);
        }
        else
        {
            // Under a day, 3 hours 5 minutes 9 seconds gives "03:05:09". A zero or negative span
            // gives "00:00:00", and onlyShowFirstTwo has no effect in this range.
            if (timeleft.TotalSeconds <= 0)
                result = string.Format("{0:D2}:{1:D2}:{2:D2}", 0, 0, 0);
            else
                result = string.Format("{0:D2}:{1:D2}:{2:D2}", timeleft.Hours, timeleft.Minutes, timeleft.Seconds);
        }

        // With the default nothingAtZero, any zero or negative span becomes an empty string,
        // whatever branch produced it.
        if (timeleft.TotalSeconds <= 0 && nothingAtZero)
            result = string.Empty;

        return result;
    }

    /// <summary>
    /// Returns the GameObject of a random matching active enemy, or null when none matches.
    /// </summary>
    public static GameObject GetRandomEnemyGO(bool excludeStatic = false, GameObject excludeGO = null, bool excludeBosses = false)
    {
        var obj = GetRandomBattleObject(excludeStatic, excludeGO, excludeBosses);

        return obj ? obj.gameObject : null;
    }

    /// <summary>
    /// Same choice as GetRandomBattleObject, but returns the Enemy component, or null when no
    /// active enemy passes the filters.
    /// </summary>
    public static Enemy GetRandomEnemy(bool excludeStatic = false, GameObject excludeGO = null, bool excludeBosses = false, bool excludeInvincible = false)
    {
        var obj = GetRandomBattleObject(excludeStatic, excludeGO, excludeBosses, excludeInvincible);

        return obj ? obj.enemy : null;
    }

    /// <summary>
    /// Pool of disabled enemies per definition id. GetOrInstantiateEnemy takes from it, PoolEnemy
    /// refills it, and CleanUp clears it after the enemy parent holding those objects is destroyed.
    /// </summary>
    static Dictionary<int, Queue<BattleObject>> InactiveEnemies = new Dictionary<int, Queue<BattleObject>>();

    /// <summary>
    /// Active enemies per definition id. Each entry should also appear in ActiveEnemyMap.
    /// GetOrInstantiateEnemy adds to both, and RemoveFromActiveList removes from both.
    /// </summary>
    static Dictionary<int, List<BattleObject>> ActiveEnemies = new Dictionary<int, List<BattleObject>>();

    //so we can do a fast reverse lookup from activeobjects to an active enemy, used for arrows
    static Dictionary<GameObject, BattleObject> ActiveEnemyMap = new Dictionary<GameObject, BattleObject>();

    /// <summary>
    /// Reused by GetRandomBattleObject so each call fills the same list instead of allocating a new
    /// one.
    /// </summary>
    static List<BattleObject> RandomEnemyFilter = new List<BattleObject>();

    /// <summary>
    /// Lazy iterator over every active enemy's Enemy component, including entries that may be null.
    /// While enumerating, callers must not spawn an enemy of a type that has no list yet: that adds
    /// a dictionary key, and the next step of the foreach throws.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<Enemy> IterateEnemies()
    {
        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];
                yield return ActiveObject.enemy;
            }
        }
    }

    // This is an expensive call, do not use it unless it's absolutely required
    public static List<BattleObject> GetAllActiveEnemies(bool includeStatic = false, bool includeBosses = false)
    {
        List<BattleObject> activeObjects = new List<BattleObject>();

        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];

                if (!includeBosses && ActiveObject.definition.IsBoss())
                    continue;

                if (!includeStatic && ActiveObject.definition.IsStationary())
                    continue;

                activeObjects.Add(ActiveObject);
            }
        }

        return activeObjects;
    }

    /// <summary>
    /// Targets are copied here first and killed afterwards, so changes DeathEffect makes to the
    /// active lists cannot disturb the walk. The list is static and cleared before and after use.
    /// </summary>
    static List<BattleObject> TempEnemyList = new List<BattleObject>();
    public static void KillAllEnemies(bool reward = true, bool includeStatic = false, bool includeBosses = false)
    {
        TempEnemyList.Clear();

        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];

                if (!includeBosses && ActiveObject.definition.IsBoss())
                    continue;

                if (!includeStatic && ActiveObject.definition.IsStationary())
                    continue;

                TempEnemyList.Add(ActiveObject);
            }
        }

        for (int i = 0; i < TempEnemyList.Count; i++)
        {
            var ActiveObject = TempEnemyList[i];
            // Every target dies with TrueDamage. The second argument is the negation of reward, so
            // reward = false passes true.
            ActiveObject.DeathEffect(DamageType.TrueDamage, !reward, true);
        }

        TempEnemyList.Clear();
    }

    /// <summary>
    /// Damages each live enemy. The third argument is Time.time in hundredths, truncated: at 12.345
    /// seconds it is 1234, so every enemy hit in one call receives the same number.
    /// </summary>
    public static void DmgAllEnemies(float damage, DamageType type)
    {
        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var Active = ActiveList[i];
                if (Active && Active.enemy)
                    Active.enemy.TakeDamage(damage, type, (int)(Time.time * 100));
            }
        }
    }

    /// <summary>
    /// Adds the status, as its int value, to each live enemy through StatusEffectM.
    /// </summary>
    public static void StatusEffectToAllEnemies(E.StatusEffects status)
    {
        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var Active = ActiveList[i];
                if (Active && Active.enemy)
                    StatusEffectM.AddCreatureEffect(Active.enemy, (int)status);
            }
        }
    }

    /// <summary>
    /// Loads the Projectile component at folder plus name and registers it under the bare name, so
    /// two folders holding the same name share one key and the first registration wins.
    /// </summary>
    public static void AddProjPrefabToDic(string path, string name)
    {
        path = path + name;
        var projPrefab = GameResources.GetComponent<Projectile>(path);
        AddProjPrefabToDic(projPrefab, name);
    }

    /// <summary>
    /// A name that is already registered keeps its first prefab.
    /// </summary>
    public static void AddProjPrefabToDic(Projectile projPrefab, string name)
    {
        if (!projectilePrefabs.ContainsKey(name))
            projectilePrefabs[name] = projPrefab;
    }

    /// <summary>
    /// There are three cases. On the first request for a name, an empty queue is created and a new
    /// instance is made. When the queue holds instances, one is moved to pos and rot and
    /// reactivated. When the queue is empty, a new instance is made. An unregistered name returns
    /// null.
    /// </summary>
    public static Projectile GetProjectile(string projName, Vector3 pos, Quaternion rot)
    {
        Projectile proj = null;

        Queue<Projectile> projPool;
        if (!projectilePoolNotActive.TryGetValue(projName, out projPool))
        {
            projectilePoolNotActive[projName] = projPool = new Queue<Projectile>();
            Projectile prefab;
            if (projectilePrefabs.TryGetValue(projName, out prefab))
                proj = MakeProj(prefab, pos, rot, projName);
        }
        else if (projPool.Count > 0)
        {
            proj = projPool.Dequeue();
            proj.transform.position = pos;
            proj.transform.rotation = rot;
            proj.gameObject.SetActive(true);
        }
        else
        {
            Projectile prefab;
            if (projectilePrefabs.TryGetValue(projName, out prefab))
                proj = MakeProj(prefab, pos, rot, projName);
        }
        return proj;
    }

    /// <summary>
    /// Disables the projectile and queues it under name. The queue exists for any name
    /// GetProjectile has already served; otherwise an error with the call stack is logged, and the
    /// projectile stays disabled without being queued or destroyed.
    /// </summary>
    public static void ProjectileDead(Projectile proj, string name)
    {
        proj.gameObject.SetActive(false);

        if (String.IsNullOrEmpty(name) || !projectilePoolNotActive.ContainsKey(name))
        {
            Debug.LogError("[Error] PROJECTILE TRYING TO BE DESTROYED:  " + Utils.GetCallStack());
        }
        else
            projectilePoolNotActive[name].Enqueue(proj);
    }

    /// <summary>
    /// projName is stored so the projectile can later hand the right key to ProjectileDead.
    /// SetParent with worldPositionStays false keeps pos as the local position under the pool
    /// parent, which equals the world position only while that parent sits at the origin with no
    /// rotation or scale.
    /// </summary>
    public static Projectile MakeProj(Projectile prefab, Vector3 _pos, Quaternion rot, string prefabName)
    {
        Projectile theProj = (Projectile)Instantiate(prefab, _pos, rot);
        theProj.projName = prefabName;
        theProj.name = prefabName;
        theProj.transform.SetParent(projectilePoolT, false);
        return theProj;
    }

    /// <summary>
    /// Loads from Prefabs/FX/ plus the name. A failed load still stores null under the name and
    /// logs it, and because the key now exists, the load is never tried again.
    /// </summary>
    public static void AddEffectPrefabToDic(string effName)
    {
        if (!effectPrefabs.ContainsKey(effName))
        {
            var prefab = Resources.Load<GameObject>("Prefabs/FX/" + effName);
            effectPrefabs[effName] = prefab;

            if (prefab == null)
                LogError("[Sam AddEffectPrefabToDic] prefab is null: " + effName);
        }
    }

    /// <summary>
    /// Same three cases as GetProjectile. A queued entry can come back null if the object was
    /// destroyed while idle; that case is logged and replaced by a fresh instance. Any null result,
    /// such as an unknown name, is logged before returning.
    /// </summary>
    public static GameObject GetEffect(string effName, Vector3 pos, Quaternion rot)
    {
        GameObject effect = null;

        Queue<GameObject> effectPool;
        if (!effectPoolNotActive.TryGetValue(effName, out effectPool))
        {
            effectPoolNotActive[effName] = effectPool = new Queue<GameObject>();
            GameObject prefab;
            if (effectPrefabs.TryGetValue(effName, out prefab))
                effect = MakeEffect(prefab, pos, rot, effName);
        }
        else if (effectPool.Count > 0)
        {
            effect = effectPool.Dequeue();
            if (effect != null)
            {
                effect.transform.position = pos;
                effect.transform.rotation = rot;
                effect.gameObject.SetActive(true);
            }
            else
            {
                LogError("[GetEffect] A pooled object came back null from the inactive queue! This should not happen. Something's destroying the effect when it's not supposed to. Effect Name: " + effName);
                GameObject prefab;
                if (effectPrefabs.TryGetValue(effName, out prefab))
                    effect = MakeEffect(prefab, pos, rot, effName);
            }
        }
        else
        {
            GameObject prefab;
            if (effectPrefabs.TryGetValue(effName, out prefab))
                effect = MakeEffect(prefab, pos, rot, effName);
        }

        if (effect == null)
            LogError("[Sam Pool] Couldn't find pool object: " + effName);

        return effect;
    }

    /// <summary>
    /// Disables the effect and queues it when a queue exists for effectName. Otherwise it logs and
    /// destroys the object, so an effect whose name no longer matches its pool key is lost rather
    /// than reused.
    /// </summary>
    public static void EffectDead(GameObject effect, string effectName)
    {
        effect.gameObject.SetActive(false);

        Queue<GameObject> effectPool;
        if (!String.IsNullOrEmpty(effectName) && effectPoolNotActive.TryGetValue(effectName, out effectPool))
        {
            effectPool.Enqueue(effect);
        }
        else
        {
            LogError("[Sam] Couldn't find effect in pool. Name: " + effectName + " Destroying instead. This could lead to problems");
            TinyDestroy(effect.gameObject);
        }
    }

    /// <summary>
    /// The instance is named after the prefab because TimedPoolDestroyCR later uses obj.name as the
    /// pool key. A null prefab is logged before Instantiate is called anyway.
    /// </summary>
    public static GameObject MakeEffect(GameObject prefab, Vector3 pos, Quaternion rot, string prefabName)
    {
        if (prefab == null)
            LogError("[Sam MakeEffect] prefab is null: " + prefabName);

        GameObject theEffect = (GameObject)Instantiate(prefab, pos, rot);
        theEffect.transform.name = prefabName;
        theEffect.transform.SetParent(EffectsParent.transform, false);
        return theEffect;
    }

    /// <summary>
    /// Returns an effect to its pool after a CustomWait of time seconds, whose condition holds only
    /// while Clock is not paused.
    /// </summary>
    public static void TimedEffectPoolDestroy(GameObject obj, float time)
    {
        StartCR(TimedPoolDestroyCR(obj, time));
    }

    /// <summary>
    /// Wraps Destroy, which in Unity removes the object at the end of the current frame, not at
    /// once.
    /// </summary>
    public static void TinyDestroy(GameObject obj)
    {
        Destroy(obj);
    }

    static IEnumerator TimedPoolDestroyCR(GameObject obj, float time)
    {
        yield return new CustomWait(time, () => { return !Clock.isPaused; });

        // An effect destroyed during the wait, for example by CleanUpPools, is skipped.
        if (obj != null)
            EffectDead(obj, obj.name);
    }

    /// <summary>
    /// Registers a pooled component to be sent back to its pool under Name on the next CleanUp, if
    /// it is still active then.
    /// </summary>
    public static void AddGenericCleanup(Component Value, string Name)
    {
        genericCleanupList.Add(new GenericCleanupEntry { Value = Value, Name = Name });
    }

    /// <summary>
    /// All count instances are taken before any is returned, which forces the pool to hold count
    /// idle objects. Returning each at once would reuse the same one. For example, with 5 already
    /// idle and count 20, 5 are reused and 15 created, leaving 20 idle.
    /// </summary>
    public static void GenericFill<T>(string name, int count) where T : Component
    {
        var filled = new Component[count];

        for (int i = 0; i < count; i++)
            filled[i] = GetGeneric<T>(name, Vector3.zero, Quaternion.identity);

        for (int i = 0; i < count; i++)
            GenericDead(filled[i], name);
    }

    /// <summary>
    /// The first registration of a name wins. A failed load stores null, and the name is not
    /// retried.
    /// </summary>
    public static void AddGenericPrefabToDic<T>(string path, string name) where T : Component
    {
        if (!genericPoolPrefabs.ContainsKey(name))
        {
            path = path + name;
            T prefab = Resources.Load<T>(path);
            genericPoolPrefabs[name] = prefab;
        }
    }

    /// <summary>
    /// Same three cases as GetProjectile. The result is cast with as, so asking for a T the pooled
    /// component is not gives null even when an object was taken from the queue.
    /// </summary>
    public static T GetGeneric<T>(string genericName, Vector3 pos, Quaternion rot) where T : Component
    {
        Component generic = null;

        Queue<Component> pool;
        if (!genericPoolInctive.TryGetValue(genericName, out pool))
        {
            genericPoolInctive[genericName] = pool = new Queue<Component>();
            Component prefab;
            if (genericPoolPrefabs.TryGetValue(genericName, out prefab))
                generic = MakeGeneric<T>(prefab, pos, rot, genericName);
        }
        else if (pool.Count > 0)
        {
            generic = pool.Dequeue();
            generic.transform.position = pos;
            generic.transform.rotation = rot;
            generic.gameObject.SetActive(true);
        }
        else
        {
            Component prefab;
            if (genericPoolPrefabs.TryGetValue(genericName, out prefab))
                generic = MakeGeneric<T>(prefab, pos, rot, genericName);
        }

        return generic as T;
    }

    /// <summary>
    /// Deactivates and queues the component under name, or leaves it inactive and unqueued if no
    /// such queue exists. There is no duplicate check, so calling it twice for one object queues it
    /// twice, and two later Gets would hand out the same instance.
    /// </summary>
    public static void GenericDead(Component component, string name)
    {
        component.gameObject.SetActive(false);

        Queue<Component> pool;
        if (genericPoolInctive.TryGetValue(name, out pool))
            pool.Enqueue(component);
    }

    /// <summary>
    /// The instance takes the pool key as its name, so timed returns that pass component.name find
    /// the right queue. Its position is set the same way as in MakeProj.
    /// </summary>
    public static T MakeGeneric<T>(Component prefab, Vector3 _pos, Quaternion rot, string prefabName) where T : Component
    {
        T theGeneric = Instantiate(prefab, _pos, rot) as T;
        theGeneric.transform.name = prefabName;
        theGeneric.transform.SetParent(GenericsParent.transform, false);
        return theGeneric;
    }

    public static void TimedGenericPoolDestroy(Component component, float time)
    {
        StartCR(TimedGenericPoolDestroyCR(component, time));
    }

    static IEnumerator TimedGenericPoolDestroyCR(Component component, float time)
    {
        yield return new CustomWait(time, () => { return !Clock.isPaused; });

        // The activeSelf check skips components already returned by another path, which
        // deactivated them, so one object is not queued twice.
        if (component != null && component.gameObject.activeSelf)
            GenericDead(component, component.name);
    }

    /// <summary>
    /// Maps every component under obj, including obj itself and inactive children, to a key
    /// "transformName_postfix". For example, a child "Health Bar(Clone)" holding a Transform is
    /// renamed "HealthBar" and keyed "HealthBar_T". When two components share a key, a warning is
    /// logged and the later one replaces the earlier.
    /// </summary>
    public static void DicAll(GameObject obj, out Dictionary<string, Component> components)
    {
        var allComponents = obj.GetComponentsInChildren<Component>(true);
        components = new Dictionary<string, Component>();

        for (int i = 0; i < allComponents.Length; i++)
        {
            string transformName = allComponents[i].transform.name;

            // Names containing "(Clone)" or spaces are fixed on the transforms themselves, not
            // only in the key, so the object hierarchy is renamed as a side effect.
            if (transformName.Contains("(Clone)") || transformName.Contains(" "))
            {
                Debug.LogWarning("[INSTAFINDER] -- Contained (Clone) / Space in transform name: " + transformName);
                transformName = transformName.Replace("(Clone)", string.Empty).Replace(" ", string.Empty);
                allComponents[i].transform.name = transformName;
            }

            string key = GetFinalVariableName(allComponents[i]);

            if (components.ContainsKey(key))
                Debug.LogWarning("[INSTAFINDER] -- Contained Duplicate Key(" + key + ") From: (" + obj.transform.name + ")");

            components[key] = allComponents[i];
        }
    }

    /// <summary>
    /// Keeps only the part of the type name after its last dot. For example, UnityEngine.Transform
    /// on an object named "Root" gives "Root_T".
    /// </summary>
    public static string GetFinalVariableName(Component cmp)
    {
        string typeName = cmp.GetType().ToString();
        string[] parts = typeName.Split('.');
        string shortName = parts[parts.Length - 1];
        return cmp.transform.name + "_" + GetShortPostFix(shortName);
    }

    /// <summary>
    /// Only the listed names are shortened; any other type name, such as Image, is returned
    /// unchanged.
    /// </summary>
    public static string GetShortPostFix(string shortName)
    {
        switch (shortName)
        {
            case "Transform":
                return "T";
            case "RigidBody":
                return "RB";
            case "MeshFilter":
                return "MeshFilter";
            case "MeshRenderer":
                return "MR";
            case "CapsuleCollider":
                return "CCollider";
            case "MeshCollider":
                return "MCollider";
            default:
                return shortName;
        }
    }

    /// <summary>
    /// Spawns the pooled click sprite at the mouse position on the UI camera and returns it to its
    /// pool after 0.6 seconds of unpaused time.
    /// </summary>
    public static void ClickEffect()
    {
        var pos = TinyCameraExtensions.GetWorldMouse(UI.uiCamera);
        SpriteRenderer Click = Game.GetGeneric<SpriteRenderer>("fxClickEffect", pos, Quaternion.identity);
        Game.TimedGenericPoolDestroy(Click, .6f);
    }

    /// <summary>
    /// Picks a random point inside the UI camera's world edges and a random confetti colour.
    /// </summary>
    public static void RandFireWork()
    {
        var pos = new Vector3(UnityEngine.Random.Range(UIminX, UImaxX), UnityEngine.Random.Range(UIminY, UImaxY));
        var color = Colors.RandConfettiColor();
        ShootFireWork(pos, color);
    }

    /// <summary>
    /// Each firework gets a uniform random scale from 0.3 to 0.5 and returns to its pool after 1
    /// second of unpaused time.
    /// </summary>
    public static void ShootFireWork(Vector3 pos, Color color)
    {
        Game.SoundM.Play2DSound(E.SoundList.Explosion, 1f, 1f);
        var Firework = Game.GetGeneric<SpriteRenderer>("fxFireWork", pos, Quaternion.identity);
        Firework.color = color;
        float rand = UnityEngine.Random.Range(0.3f, 0.5f);
        Firework.transform.localScale = new Vector3(rand, rand);
        Game.TimedGenericPoolDestroy(Firework, 1f);
    }

    public static void FireWorkShow()
    {
        Instance.StartCoroutine(FireWorkShowCR());
    }

    /// <summary>
    /// Fires 15 fireworks, each followed by a random wait of 0.05 to 0.2 scaled seconds, so the
    /// show lasts about 15 × 0.125 ≈ 1.9 seconds on average.
    /// </summary>
    public static IEnumerator FireWorkShowCR()
    {
        int numFireWorks = 15;

        while (numFireWorks != 0)
        {
            numFireWorks--;
            RandFireWork();

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.2f));
        }
    }

    public static void FireConfetti(int amount, float gravity, float spreadOnY = 1, float Weight = 10)
    {
        Instance.StartCoroutine(FireConfettiCR(amount, gravity, spreadOnY, Weight));
    }

    public static void FireBalloons(int amount, float gravity, float spreadOnY = 1, float Weight = 10)
    {
        Instance.StartCoroutine(FireBalloonsCR(amount, gravity, spreadOnY, Weight));
    }

    /// <summary>
    /// State for one falling or rising sprite in the confetti, snow and balloon effects. curXTimer
    /// starts at 0, so the first update picks a sideways drift. weight is set per particle by the
    /// spawning coroutine.
    /// </summary>
    public class FXParticle
    {
        public Transform t;
        public SpriteRenderer sr;
        public float xVelocity = 0;
        public float curXTimer = 0;

        public float rotDir = 1;
        public float maxZRot = 0;
        public float curZRot = 0;

        public float weight = 0.005f;
        public float xSwitchTime = 2;
        public float rotSpeed = 70;

        /// <summary>
        /// insideUnitCircle scaled by amount keeps the x drift within ±amount, and a coin flip can
        /// mirror it. With the default xSwitchTime of 2, the next change comes 1 to 2 seconds
        /// later. For example, amount 0.1 gives at most 0.1 units per second sideways.
        /// </summary>
        public void newRandX(float amount)
        {
            var randPos = UnityEngine.Random.insideUnitCircle * amount;
            xVelocity = TinyRand.Bool() ? randPos.x : -randPos.x;
            curXTimer = UnityEngine.Random.Range(xSwitchTime / 2, xSwitchTime);
        }

        /// <summary>
        /// Turns the sprite by rotSpeed degrees per second of Clock time, in the direction set by
        /// rotDir.
        /// </summary>
        public void UpdateRot()
        {
            curZRot += Clock.deltaTime * rotSpeed * rotDir;
            t.localEulerAngles = new Vector3(0, 0, curZRot);
        }
    }


    /// <summary>
    /// Spawns all pieces at once in a band of height spreadOnY above the top UI edge. Every frame
    /// each piece drifts sideways, spins and falls, and it returns to the pool once below the
    /// bottom UI edge. The coroutine ends when none are left.
    /// </summary>
    public static IEnumerator FireConfettiCR(int amount, float gravity, float spreadOnY, float Weight)
    {
        int numConfetti = amount;
        List<FXParticle> confetti = new List<FXParticle>();

        for (int i = 0; i < numConfetti; i++)
        {
            float x = UnityEngine.Random.Range(UIminX, UImaxX);
            float y = UnityEngine.Random.Range(UImaxY, UImaxY + spreadOnY);
            var pos = new Vector3(x, y);
            var Confetti = Game.GetGeneric<SpriteRenderer>("fxConfettiBit", pos, Quaternion.identity);

            Confetti.color = Colors.RandConfettiColor();
            Confetti.flipX = TinyRand.Bool();

            confetti.Add(new FXParticle()
            {
                t = Confetti.transform,
                sr = Confetti,
                weight = UnityEngine.Random.Range(Weight / 2, Weight),
                maxZRot = UnityEngine.Random.Range(0, 90),
                rotDir = TinyRand.Bool() ? 1 : -1,
                rotSpeed = UnityEngine.Random.Range(0, 90),
            });
        }

        while (confetti.Count > 0)
        {
            var gravAmount = Clock.deltaTime * gravity * -1;
            for (int i = 0; i < confetti.Count; i++)
            {
                var conf = confetti[i];
                var tran = conf.t;
                conf.curXTimer -= Clock.deltaTime;
                if (conf.curXTimer <= 0)
                    conf.newRandX(0.1f);

                conf.UpdateRot();
                // gravity is scaled by Clock.deltaTime, while weight is subtracted whole every
                // frame, so a piece's weight is its extra drop per frame.
                tran.position = new Vector3(tran.position.x + (conf.xVelocity * Clock.deltaTime), tran.position.y + gravAmount - conf.weight);

                if (tran.transform.position.y < UIminY)
                {
                    Game.GenericDead(conf.sr, "fxConfettiBit");
                    confetti.RemoveAt(i);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Acts as a toggle over two flags. When idle (complete true), a call starts the coroutine.
    /// While snow is spawning (dropping true, complete false), a call clears droppingSnow, which
    /// stops new flakes and lets the rest fall out. While draining (both false), a call does
    /// nothing until the coroutine sets complete again.
    /// </summary>
    public static void DropSnow(int spawnAmount, float scaleMin, float scaleMax, float spawnRate, float gravity, float spreadOnY = 1, float Weight = 10)
    {
        if (droppingSnow && !droppingSnowComplete)
        {
            droppingSnow = false;
            return;
        }
        if (droppingSnowComplete)
        {
            droppingSnowComplete = false;

            Instance.StartCoroutine(DropSnowCR(spawnAmount, scaleMin, scaleMax, spawnRate, gravity, spreadOnY, Weight));
        }
    }
    public static bool droppingSnowComplete = true;
    public static bool droppingSnow = false;

    /// <summary>
    /// Spawns spawnAmount flakes every spawnRate seconds while droppingSnow is set, and keeps
    /// running until every flake has left the bottom UI edge. It uses Time.deltaTime, not Clock, so
    /// flakes keep moving while Clock is paused. Each flake's spawn band above the top edge is a
    /// random 0.1 to 0.3.
    /// </summary>
    public static IEnumerator DropSnowCR(int spawnAmount, float scaleMin, float scaleMax, float spawnRate, float gravity, float spreadOnY, float Weight)
    {
        droppingSnow = true;
        List<FXParticle> snow = new List<FXParticle>();

        Action<float> snowParticleAction = (spread) =>
        {
            float x = UnityEngine.Random.Range(UIminX, UImaxX);
            float y = UnityEngine.Random.Range(UImaxY, UImaxY + spread);
            var pos = new Vector3(x, y);
            var Single = Game.GetGeneric<SpriteRenderer>("fxSnowBit", pos, Quaternion.identity);
            Single.flipX = TinyRand.Bool();
            var randScale = UnityEngine.Random.Range(scaleMin, scaleMax);
            Single.transform.localScale = new Vector3(randScale, randScale);

            snow.Add(new FXParticle()
            {
                t = Single.transform,
                sr = Single,
                weight = UnityEngine.Random.Range(Weight / 2, Weight),
                maxZRot = UnityEngine.Random.Range(0, 90),
                rotDir = TinyRand.Bool() ? 1 : -1,
                rotSpeed = UnityEngine.Random.Range(0, 90),
            });
        };

        // Starting at 0 makes the first batch spawn on the first frame.
        float curSpawnTime = 0;

        while (droppingSnow || snow.Count > 0)
        {
            curSpawnTime -= Time.deltaTime;
            if (droppingSnow && curSpawnTime <= 0)
            {
                for (int i = 0; i < spawnAmount; i++)
                {
                    snowParticleAction(UnityEngine.Random.Range(0.1f, 0.3f));
                }
                curSpawnTime = spawnRate;
            }
            var gravAmount = Time.deltaTime * gravity * -1;
            for (int i = 0; i < snow.Count; i++)
            {
                var conf = snow[i];
                var tran = conf.t;
                conf.curXTimer -= Time.deltaTime;
                if (conf.curXTimer <= 0)
                    conf.newRandX(0.1f);

                conf.UpdateRot();
                // Both terms are scaled by deltaTime. For example, with gravity 1, weight 2 and
                // deltaTime 0.016, the step is (−0.016 − 2) × 0.016 ≈ −0.032 units per frame.
                tran.position = new Vector3(tran.position.x + (conf.xVelocity * Time.deltaTime), tran.position.y + ((gravAmount - conf.weight) * Time.deltaTime));

                if (tran.transform.position.y < UIminY)
                {
                    Game.GenericDead(conf.sr, "fxSnowBit");
                    snow.RemoveAt(i);
                }
            }
            yield return null;
        }
        droppingSnowComplete = true;
    }


    /// <summary>
    /// Balloons spawn within spreadOnY below the bottom UI edge and leave one unit above the top
    /// edge. Since the y step is −gravity × dt − weight, they only rise toward that exit when
    /// gravity and Weight are given as negative values.
    /// </summary>
    public static IEnumerator FireBalloonsCR(int amount, float gravity, float spreadOnY, float Weight)
    {
        int numBalloons = amount;
        List<FXParticle> Balloons = new List<FXParticle>();

        for (int i = 0; i < numBalloons; i++)
        {
            float x = UnityEngine.Random.Range(UIminX, UImaxX);
            float y = UnityEngine.Random.Range(UIminY, UIminY - spreadOnY);
            var pos = new Vector3(x, y);
            var Balloon = Game.GetGeneric<SpriteRenderer>("fxBalloon", pos, Quaternion.identity);

            Balloon.color = Colors.RandConfettiColor();

            Balloons.Add(new FXParticle()
            {
                t = Balloon.transform,
                sr = Balloon,
                weight = UnityEngine.Random.Range(Weight / 2, Weight),
            });
        }

        while (Balloons.Count > 0)
        {
            var gravAmount = Clock.deltaTime * gravity * -1;
            for (int i = 0; i < Balloons.Count; i++)
            {
                var conf = Balloons[i];
                var tran = conf.t;
                conf.curXTimer -= Clock.deltaTime;
                if (conf.curXTimer <= 0)
                    conf.newRandX(0.4f);

                tran.position = new Vector3(tran.position.x + (conf.xVelocity * Clock.deltaTime), tran.position.y + gravAmount - conf.weight);

                if (tran.transform.position.y > UImaxY + 1)
                {
                    Game.GenericDead(conf.sr, "fxBalloon");
                    Balloons.RemoveAt(i);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Shared buffer: HandleLootDrop fills it through TablesRoll and the promo roll, and
    /// ProcessLootDrops consumes it and clears it.
    /// </summary>
    public static List<Item> curLootDrops = new List<Item>();
    /// <summary>
    /// Gathers the enemy's tables, the current level's tables and the current promo's table, then
    /// rolls them into curLootDrops in that order and processes anything that dropped. Nothing
    /// happens while no drop tables are loaded.
    /// </summary>
    public static void HandleLootDrop(BattleObjectDef enemyDef, Transform enemy = null)
    {
        if (curDropTables == null)
            return;

        var enemyTableIds = enemyDef.lootTableIds;
        var levelTableIds = LevelM.curLevelDef.lootTableIds;
        var promotable = Server.Settings.CurrentPromo;
        var promoTableId = promotable != null ? promotable.LootTableId : -1;

        LootTable[] enemyTables = null;
        LootTable[] levelTables = null;

        if (enemyTableIds != null)
            curDropTables.GetTablesOfIds(enemyTableIds, out enemyTables);

        if (levelTableIds != null)
            curDropTables.GetTablesOfIds(levelTableIds, out levelTables);

        LootTable promoTable = promoTableId != -1 ? curDropTables.GetTableOfId(promoTableId) : null;

        if (levelTables != null)
        {
            for (int i = 0; i < levelTables.Length; i++)
            {
                // A leading level id of -1 skips the pass test and leaves every level table in
                // place. Otherwise each table that fails DoesTablePass is replaced by null before
                // rolling.
                if (levelTableIds[0] != -1)
                    levelTables[i] = levelTables[i].DoesTablePass(enemyDef, LevelM.curLevelDef) ? levelTables[i] : null;
            }
        }

        // The promo table is kept only when a promo exists, is active, names a table and that
        // table passes for this enemy. The && chain stops before DoesTablePass when any earlier
        // test fails.
        promoTable = promotable != null && promotable.Active && promotable.LootTableId != -1 && promoTable.DoesTablePass(enemyDef, promotable) ? promoTable : null;

        if (enemyTables != null)
            curDropTables.TablesRoll(enemyTables, ref curLootDrops, enemyDef);

        if (levelTables != null)
            curDropTables.TablesRoll(levelTables, ref curLootDrops, enemyDef);

        Item rolledItemPromo = promoTable != null ? promoTable.TableRoll() : null;
        if (rolledItemPromo != null)
            curLootDrops.Add(rolledItemPromo);

        if (curLootDrops.Count == 0)
            return;

        ProcessLootDrops(enemy);
    }

    /// <summary>
    /// Ids below 1000 index useItemData and are bought as use items, so id 7 buys useItemData[7].
    /// Ids of 1000 or more first show an item-found popup, and the listed types then add a rune or
    /// spawn a loot chest at the enemy. Other ids only get the popup.
    /// </summary>
    public static void ProcessLootDrops(Transform enemy = null)
    {
        for (int i = 0; i < curLootDrops.Count; i++)
        {
            int drop = (int)curLootDrops[i].type;

            if (drop < 1000)
            {
                UseItemDef lootItem = UseItemM.useItemData.useItemData[drop];
                UseItemM.BoughtItem(lootItem);
            }
            else
            {
                UI.ShowItemFound(new UseItemDef { id = drop });

                switch (drop)
                {
                    case (int)E.LootItemTypes.RuneCommon:
                        RuneManager.AddRuneToPlayerInventory(RuneRarity.Common);
                        ServerManager.ReportMetricV2(E.MetricType.RunesFoundCommon.ToString(), 1);
                        break;

                    case (int)E.LootItemTypes.RuneEpic:
                        RuneManager.AddRuneToPlayerInventory(RuneRarity.Epic);
                        ServerManager.ReportMetricV2(E.MetricType.RunesFoundEpic.ToString(), 1);
                        break;

                    case (int)E.LootItemTypes.LootChestTier1:
                        LootChestManager.SpawnLootChest(enemy, LootChestTier.LootChestTier1);
                        break;

                    case (int)E.LootItemTypes.LootChestTier2:
                        LootChestManager.SpawnLootChest(enemy, LootChestTier.LootChestTier2);
                        break;

                    case (int)E.LootItemTypes.LootChestTier3:
                        LootChestManager.SpawnLootChest(enemy, LootChestTier.LootChestTier3);
                        break;
                }
            }
        }
        curLootDrops.Clear();
    }

    /// <summary>
    /// Instantiates the definition's prefab under EnemiesParent, so NewEnemyParent can later
    /// destroy it with the rest.
    /// </summary>
    static BattleObject InstantiateEnemy(BattleObjectDef Def)
    {
        var go = GameResources.InstantiateRaw(Def.GetPrefab()) as BattleObject;
        go.transform.SetParent(EnemiesParent);
        return go;
    }

    /// <summary>
    /// Destroying the old parent removes every enemy under it, active or pooled, and the new parent
    /// is created at the scene root.
    /// </summary>
    static void NewEnemyParent()
    {
        if (EnemiesParent)
            TinyDestroy(EnemiesParent.gameObject);

        EnemiesParent = new GameObject("Enemies").transform;
    }

    /// <summary>
    /// Removes the first list entry equal to Enemy, then removes its map entry whether or not the
    /// list held it.
    /// </summary>
    static void RemoveFromActiveList(List<BattleObject> ActiveList, BattleObject Enemy, BattleObjectDef Def)
    {
        for (int i = 0; i < ActiveList.Count; i++)
        {
            var ActiveObject = ActiveList[i];

            if (ActiveObject == Enemy)
            {
                ActiveList.RemoveAt(i);
                break;
            }
        }

        ActiveEnemyMap.Remove(Enemy.gameObject);
    }

    /// <summary>
    /// Moves an enemy from the active list to the inactive queue of its definition id. If either
    /// structure is missing, the error is logged and the enemy is only left disabled. An empty
    /// active list is logged, but the enemy is still queued.
    /// </summary>
    public static void PoolEnemy(BattleObject Enemy)
    {
        Enemy.gameObject.SetActive(false);

        int Type = Enemy.definition.GetID();

        List<BattleObject> activeList;
        if (!ActiveEnemies.TryGetValue(Type, out activeList))
        {
            LogError("Couldn't get an active list for enemy id: " + Type);
            Enemy.gameObject.SetActive(false);
        }
        else
        {
            if (activeList.Count <= 0)
            {
                LogError("Active list should have had at least one enemy in it. Id: " + Type);
            }
            else
            {
                RemoveFromActiveList(activeList, Enemy, Enemy.definition);
            }

            Queue<BattleObject> inactiveQueue;
            if (!InactiveEnemies.TryGetValue(Type, out inactiveQueue))
            {
                LogError("We should have had an inactive list for enemy id: " + Type);
                Enemy.gameObject.SetActive(false);
            }
            else
            {
                inactiveQueue.Enqueue(Enemy);
            }
        }
    }

    /// <summary>
    /// Reuses a queued enemy of this definition or instantiates one, registers it in the active
    /// list and map, then calls Init before setting the position. Init therefore sees the reused
    /// position or the prefab's position, not Position.
    /// </summary>
    public static BattleObject GetOrInstantiateEnemy(BattleObjectDef Def, Vector3 Position, int Level = 1)
    {
        BattleObject go;
        int Type = Def.GetID();

        Queue<BattleObject> queue;

        if (!InactiveEnemies.TryGetValue(Type, out queue))
        {
            queue = new Queue<BattleObject>();
            InactiveEnemies[Type] = queue;

            go = InstantiateEnemy(Def);

        }
        else if (queue.Count > 0)
        {
            go = queue.Dequeue();

            // The Unity bool check catches a queued enemy that was destroyed while idle; a fresh
            // one replaces it.
            if (go)
            {
                go.gameObject.SetActive(true);
            }
            else
            {
                //This should not happen. Destroyed the pooled enemy somehow.
                go = InstantiateEnemy(Def);
                LogError("Pooled enemy has been destroyed somehow. This should not have happened. Name: " + Def.GetName());
            }
        }
        else
        {
            go = InstantiateEnemy(Def);
        }

        List<BattleObject> activeList;
        if (!ActiveEnemies.TryGetValue(Type, out activeList))
        {
            activeList = new List<BattleObject>();
            ActiveEnemies[Type] = activeList;
        }

        activeList.Add(go);
        ActiveEnemyMap[go.gameObject] = go;

        go.Init(Def, Level);
        go.transform.position = Position;

        return go;
    }

    /// <summary>
    /// Collects active enemies that pass every exclusion and picks one uniformly. Random.Range with
    /// ints excludes the maximum, so four candidates give index 0 to 3. An inactive pick is logged
    /// and reactivated before it is returned.
    /// </summary>
    public static BattleObject GetRandomBattleObject(bool excludeStatic = false, GameObject excludeGO = null, bool excludeBosses = false, bool excludeInvincible = false)
    {
        RandomEnemyFilter.Clear();

        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];

                if (ActiveObject == null)
                    continue;

                if (excludeStatic && ActiveObject.definition.IsStationary())
                    continue;

                if (excludeGO == ActiveObject.gameObject)
                    continue;

                if (excludeBosses && ActiveObject.definition.IsBoss())
                    continue;

                if (excludeInvincible && ActiveObject.invincTimer > 0)
                    continue;

                RandomEnemyFilter.Add(ActiveObject);
            }
        }

        if (RandomEnemyFilter.Count == 0)
        {
            return null;
        }
        else
        {
            var obj = RandomEnemyFilter[UnityEngine.Random.Range(0, RandomEnemyFilter.Count)];
            if (!obj.gameObject.activeSelf)
            {
                LogError("Shouldn't get an inactive enemy from the active list");
                obj.gameObject.SetActive(true);
            }
            return obj;
        }
    }

    /// <summary>
    /// Constant-time lookup from a GameObject to its active enemy through ActiveEnemyMap. Objects
    /// that are not active enemies give null.
    /// </summary>
    public static Enemy GetMappedEnemy(GameObject EnemyObject)
    {
        BattleObject BO;
        if (ActiveEnemyMap.TryGetValue(EnemyObject, out BO))
            return BO.enemy;
        else
            return null;
    }

    public static void StartDailyD()
    {
        // The start metric is sent before the validity check, so a dungeon that fails to load
        // still counts as a start.
        ServerManager.ReportMetricV2(E.MetricType.GameStartDailyDungeon.ToString(), 1);
        if (DungeonShop == null)
            DungeonShop = new DailyDungeonShop();

        // The dungeon must be allocated before its level sets are read; one that failed to load is
        // not started.
        AllocateDungeonFromSettings();
        if (!DungeonSettings.Valid)
            return;

        DailyDungeon.currentAccumulatedDist = 0; // Starting on the last distance where you ended, so this needs to be set to zero
        // The run starts on the level set at curLevelSetIndex, and the damage modifier is checked
        // only after StartGame has set everything up.
        StartGame(DailyDungeon.levelSets[DailyDungeon.curLevelSetIndex]._GameModeDef);
        DailyDungeon.CheckDamageModifier();
    }

    /// <summary>
    /// When the saved dungeon day differs from the server's active day, every saved player's
    /// dungeon info is reset and both settings and player data are saved. For example, saved day 41
    /// and server day 42 resets all players and stores 42. The active dungeon is loaded either way.
    /// </summary>
    public static void AllocateDungeonFromSettings()
    {
        int packDay = SaveDataManager.Settings.dungeonDay;
        int dungeonDay = Game.DungeonSettings.ActiveDayIndex;

        if (packDay != dungeonDay)
        {
            Debug.Log("New dungeon day: " + dungeonDay);
            SaveDataManager.Settings.dungeonDay = dungeonDay;
            foreach (PlayerDef p in SaveDataManager.SaveData.Players)
            {
                p.DungeonInfo.Reset();
            }
            SaveDataManager.SaveSettings();
            SaveDataManager.SavePlayerData();
        }

        AllocateDungeonDirect(DungeonSettings.ActiveDungeonId, DungeonSettings.ActiveItemId, DungeonSettings.ActiveDistance);
    }

    public static void AllocateDungeonDirect(int dungeonId, int itemId, float targetDistance)
    {
        try
        {
            Game.DailyDungeon = new DailyDungeonDef();
            Game.DailyDungeon.LoadAndInit(dungeonId, itemId, targetDistance);
            Game.DailyDungeon.Reset();

            Debug.Log("[Dungeon] Loaded dungeon successfully: " + dungeonId);
        }
        catch (Exception ex)
        {
            // A load failure marks the settings invalid, so StartDailyD starts no run from it.
            // DailyDungeon keeps the partly loaded object.
            LogError("[Dungeon] Error couldn't load dungeon: " + dungeonId + " Message: " + ex.Message);
            Game.DungeonSettings.Valid = false;
        }
    }

    public static DailyDungeonInfo CurDungeonInfo
    {
        get
        {
            return PlayerM.CurPlayer.DungeonInfo;
        }
    }

    /// <summary>
    /// Set by StartGame and left in place after a run ends. GetRule, ModifyDistance, SetBestScore
    /// and the game-over code read them.
    /// </summary>
    public static GameModeDef ActiveGameMode;
    public static MapNodeDef ActiveMapNode;

    /// <summary>
    /// If set, ProcessGameOver destroys this object at the end of a run.
    /// </summary>
    public static GameObject spawnedInEnviroEffectPrefab = null;

    /// <summary>
    /// Order matters: the mode is recorded, the panel is chosen and the level initialized before
    /// CleanUp clears the last run. The player is then spawned, equipped items and spells are
    /// applied, final attributes are computed, and only then does Clock resume.
    /// </summary>
    public static void StartGame(GameModeDef _gameMode, MapNodeDef _mapNode = null)
    {
        ActiveGameMode = _gameMode;
        ActiveMapNode = _mapNode;

        if (_gameMode.gameType != E.GameModes.DailyDungeon && ButtonDungeonMod.Instance)
            ButtonDungeonMod.Instance.Hide();

        switch (ActiveGameMode.gameType)
        {
            case E.GameModes.Challenge:
                // One analytics event per mode. Arena is not listed and sends none.
                Analytics.CustomEvent("Start Mode - Challenge", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;

            case E.GameModes.Endless:
                Analytics.CustomEvent("Start Mode - Endless", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;

            case E.GameModes.Hero:
                Analytics.CustomEvent("Start Mode - Hero", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;

            case E.GameModes.Minigame:
                Analytics.CustomEvent("Start Mode - Minigame", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;

            case E.GameModes.WorldMapBattle:
                Analytics.CustomEvent("Start Mode - WorldMapBattle", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;

            case E.GameModes.DailyDungeon:
                Analytics.CustomEvent("Start Mode - Daily Dungeon", new Dictionary<string, object> { { "Number of times played", 1 }, });
                break;
        }

        // Minigames open the minigame panel with their id in the context. The TargetRange minigame
        // also switches to environment 7, uses the same -2 level id as StartArena, clears the wave
        // and restarts its TargetRange component when one is found.
        if (ActiveGameMode.gameType == E.GameModes.Minigame)
        {
            using (Context c = Context.Get())
            {
                c["MinigameID"] = ActiveGameMode.minigameID;
                UI.ShowPanel(UIManager.Panels.Minigame, c);
            }

            var di = Data.minigameData.data[ActiveGameMode.minigameID];

            switch (di.name)
            {
                case "TargetRange":
                    EnviroM.SetEnviroBG(7);
                    Enviro mapEnviro = EnviroM.Enviros["enviro_7"];
                    var game = mapEnviro.gameObject.GetComponentInChildren<TargetRange>(true);
                    ActiveGameMode.levelIds = new int[] { -2 };
                    LevelM.curWaveDef = null;
                    if (game)
                        game.RestartGame();
                    break;
            }
        }
        else
        {
            UI.ShowPanel(UIManager.Panels.HUD);
        }

        // An Endless run before the tutorial has been seen hides the panel just shown and skips
        // InitLevel.
        if (ActiveGameMode.gameType == E.GameModes.Endless && !PlayerM.CurPlayer.sawTutorial)
        {
            UI.HidePanel();
        }
        else
        {
            InitLevel();
        }

        CleanUp();
        playerActive = true;
        PlayerM.Init();
        PlayerM.SpawnPlayer();

        int[] spells = PlayerM.CurPlayer.curSpells;
        int[] equipped = PlayerM.CurPlayer.curUseItems;
        for (int i = 0; i < equipped.Length; i++)
        {
            UseItemM.UseItem(equipped[i], true, true);
        }

        for (int i = 0; i < spells.Length; i++)
        {
            SpellM.UseSpell(spells[i], true, -1, true);
        }

        // Final attribute values are computed only after every item and spell has been applied,
        // and usingFinalAttribValues is switched on afterwards. ProcessGameOver switches it off
        // again.
        PlayerM.SetAllFinalAttribValues();
        PlayerM.usingFinalAttribValues = true;

        Clock.Resume();
    }

    public static void StartArena()
    {
        // Builds a one-off Arena game mode instead of reading one from data.
        GameModeDef arenaMode = new GameModeDef(0, E.GameModes.Arena, 1, 1) { levelIds = new int[] { -2 } }; // dont use any wavelvels
        LevelM.curWaveDef = null;
        StartGame(arenaMode);
    }

    /// <summary>
    /// Clears everything the last run left behind. PoolUIElements must run while ActiveEnemies
    /// still lists the enemies, before the enemy parent is replaced and the three enemy structures
    /// are emptied. Registered generics are then pooled, delayed destroys carried out and tagged
    /// Item and Event objects removed.
    /// </summary>
    public static void CleanUp()
    {
        FXManager.FXKillAll();

        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            foreach (var ActiveObject in ActiveList)
            {
                if (ActiveObject.enemy != null)
                {
                    ActiveObject.enemy.PoolUIElements();
                }
            }
        }

        NewEnemyParent();
        ActiveEnemyMap.Clear();
        ActiveEnemies.Clear();
        InactiveEnemies.Clear();

        LevelM.enemiesAtPlayer = 0;

        for (int i = 0; i < genericCleanupList.Count; i++)
        {
            var obj = genericCleanupList[i];
            // Generics that are already inactive were returned elsewhere and are skipped, so none
            // is queued twice.
            if (obj.Value && obj.Value.gameObject.activeSelf)
            {
                GenericDead(obj.Value, obj.Name);
            }
        }

        genericCleanupList.Clear();

        for (int i = 0; i < cleanupDestroyList.Count; i++)
        {
            var obj = cleanupDestroyList[i];
            if (obj && obj.gameObject)
            {
                TinyDestroy(obj.gameObject);
            }
        }

        cleanupDestroyList.Clear();

        //DESTROY ANY USEITEMS / EVENTS THAT ARE ON INSTEAD OF POOLING
        DestroyObjectsWithTag("Item");
        DestroyObjectsWithTag("Event");
    }

    static void DestroyObjectsWithTag(string Tag)
    {
        var gos = GameObject.FindGameObjectsWithTag(Tag);
        for (int i = 0; i < gos.Length; i++)
        {
            TinyDestroy(gos[i]);
        }
    }

    public static void InitLevel()
    {
        LevelM.Init(ActiveGameMode);
    }

    /// <summary>
    /// Calls Function for each live active enemy. The same rule as IterateEnemies applies: spawning
    /// a new enemy type from inside Function changes the dictionary being walked.
    /// </summary>
    public static void ForeachActiveEnemy(Action<BattleObject> Function)
    {
        foreach (var Pair in ActiveEnemies)
        {
            var ActiveList = Pair.Value;

            for (int i = 0; i < ActiveList.Count; i++)
            {
                var ActiveObject = ActiveList[i];
                if (ActiveObject)
                    Function(ActiveObject);
            }
        }
    }

    /// <summary>
    /// Hides the object now and leaves the real Destroy for the next CleanUp.
    /// </summary>
    public static void DelayedDestroy(GameObject go)
    {
        go.SetActive(false);
        cleanupDestroyList.Add(go);
    }

    public static void ModifyDistance(float value)
    {
        var player = PlayerData;

        // we store this as an unconverted num so we can use our ranks and dist models for leaderboards properly
        var adjustedMeters = value / PlayerM.distanceFactor;

        // In the daily dungeon, distance is counted only when a dungeon is loaded and the player
        // is not at the hub, and both dungeon totals grow by the same amount. Other modes only add
        // to the player's distance and run stats.
        if (ActiveGameMode.gameType == E.GameModes.DailyDungeon)
        {
            if (DailyDungeon != null && !PlayerM.atDailyDungeonHub)
            {
                DailyDungeon.totalAccumulatedDist += adjustedMeters;
                DailyDungeon.currentAccumulatedDist += adjustedMeters;
                PlayerM.distance += new SafeFloat(adjustedMeters);
                PlayerM.runStats[(int)E.StatsRun.Distance] += adjustedMeters;
            }
        }
        else
        {
            PlayerM.distance += new SafeFloat(adjustedMeters);
            PlayerM.runStats[(int)E.StatsRun.Distance] += adjustedMeters;
        }

        BonusBox.TrySpawnMiniBonusChest(Clock.deltaTime);

        LevelM.UpdateSpawnTimer(adjustedMeters);

        if (UI.curPanel == UIManager.Panels.HUD)
        {
            UI.hud.UpdateDistance();
            UI.hud.UpdateProgress();
        }

        // Hero runs compare against highScoreHero and every other mode against highScore. The flag
        // appears once the player is within 8 of a high score of at least 25: with a best of 300,
        // it is created at distance 292.
        int highScore = ActiveGameMode.gameType == E.GameModes.Hero ? PlayerM.CurPlayer.highScoreHero : PlayerM.CurPlayer.highScore;
        if (highScore >= 25 && PlayerM.distance.Get() + 8f >= highScore && !LevelM.createdFlag)
        {
            LevelM.CreateBestFlag();
        }
        // The cheer plays once per run, the first time distance reaches the high score.
        if (PlayerM.distance.Get() >= highScore && !PlayerM.didNewBestEffect)
        {
            PlayerM.didNewBestEffect = true;
            PlayerM.Controller.AnimCheer();
        }

        // Achievement progress gets the same converted distance as the player, value divided by
        // distanceFactor.
        int AchMode = ActiveGameMode.gameType == E.GameModes.Hero ? Sloot.ACHIEVEMENT_TYPE_HERO_DISTANCE : Sloot.ACHIEVEMENT_TYPE_DISTANCE;
        AchievementM.UpdateProgress(AchMode, (value / PlayerM.distanceFactor));
    }

    /// <summary>
    /// A count of 0 places the coin exactly at pos; any other count jitters it by up to ±0.35 on x
    /// and y. The sound plays every time.
    /// </summary>
    public static void CreateGoldFX(Vector3 pos, int count, int currency = 0)
    {

        float x, y;

        if (count == 0)
        {
            x = 0;
            y = 0;
        }
        else
        {
            x = UnityEngine.Random.Range(-0.35f, 0.35f);
            y = UnityEngine.Random.Range(-0.35f, 0.35f);
        }

        Game.SoundM.Play2DSound(E.SoundList.GoldPickup, 1f, 1f);
        FXManager.SpawnCoin(currency, new Vector3(pos.x + x, pos.y + y, pos.z), Quaternion.identity);
    }

    //STAT METHODS

    static void CheckNewBestStat(E.StatsOverall stat, float val)
    {
        if (PlayerM.CurPlayer.statsOverall[(int)stat] < val)
            PlayerM.CurPlayer.statsOverall[(int)stat] = val;
    }

    /// <summary>
    /// Stores the better of the old best and this run's score per mode id, and submits to the
    /// mode's leaderboard only on a strict improvement. Distance is the score for Hero and Endless,
    /// GetScore for the rest. For example, best 300 and score 320 stores and submits 320. Daily
    /// dungeon runs are left out.
    /// </summary>
    static void SetBestScore()
    {
        if (ActiveGameMode != null)
        {
            if (ActiveGameMode.gameType == E.GameModes.DailyDungeon) // dont submit score on daily dungeon
                return;

            var curBest = PlayerM.CurPlayer.MapInfo.modeBest[ActiveGameMode.id];

            var score = (ActiveGameMode.gameType == E.GameModes.Hero || ActiveGameMode.gameType == E.GameModes.Endless) ? PlayerM.GetDistance() : PlayerM.GetScore();
            PlayerM.CurPlayer.MapInfo.modeBest[ActiveGameMode.id] = curBest > score ? curBest : score;

            if (score > curBest && !String.IsNullOrEmpty(ActiveGameMode.GetLeaderboardID()))
            {
                UnityServices.SubmitScore(score, ActiveGameMode.GetLeaderboardID());
            }
        }
    }

    /// <summary>
    /// The node's subTypeID indexes gameModeData to find the leaderboard id.
    /// </summary>
    public static void ShowLeaderBoard(MapNodeDef nodeDef)
    {
        if (nodeDef != null)
        {
            string lbid = Data.gameModes.gameModeData[nodeDef.subTypeID].GetLeaderboardID();

            UnityServices.ShowLeaderboard(lbid);
        }
    }

    public static void StopGame(bool finishedGameMode = false, int finishStatus = 0)
    {
        StartCR(StopGameCR(finishedGameMode, finishStatus));
    }

    /// <summary>
    /// Runs the end-of-run sequence as a coroutine, so prize popups can wait for a click before
    /// game-over processing starts.
    /// </summary>
    static IEnumerator StopGameCR(bool finishedGameMode = false, int finishStatus = 0)
    {

        // only increment adCounter if the player has died
        if (PlayerM.deathAdCounts != 0)
        {
            SaveDataManager.Settings.adCounter += 1;
            int AdRate = Server.Settings.Misc.AdRate;
            // With AdRate 3 the counter goes 1, 2, 3 across deaths; at 3 an interstitial shows and
            // the counter resets to 0. Low-level players and Minigame, Challenge and DailyDungeon
            // runs never trigger it. An AdRate of 0 makes the modulo throw DivideByZeroException.
            if (PlayerM.CurPlayer.level >= GameDetails.adPlayerLevelThreshold && SaveDataManager.Settings.adCounter % AdRate == 0 && ActiveGameMode.gameType != E.GameModes.Minigame && ActiveGameMode.gameType != E.GameModes.Challenge && ActiveGameMode.gameType != E.GameModes.DailyDungeon)
            {
                SaveDataManager.Settings.adCounter = 0;
                Ads.ShowInterstitial(false);
            }
        }


        //Check prizes on end game
        if (ActiveMapNode != null)
        {
            // Node status and the mode's completion count change only for a finished run whose
            // status is not -1.
            if (finishedGameMode && finishStatus != -1)
            {
                MapM.SetNodeStatus(ActiveMapNode.id, finishStatus);
                PlayerM.CurPlayer.MapInfo.modeCompleted[ActiveGameMode.id] += 1;
            }

            var prizeShown = false;
            // A finished run with a finish prize awards that prize; otherwise the node's own prize
            // check runs. Either returns whether a popup was shown.
            if (finishedGameMode && ActiveGameMode.finishPrizeID != -1)
            {
                prizeShown = MapM.AwardPrize(ActiveGameMode.finishPrizeID);
            }
            else
            {
                prizeShown = MapM.CheckNodePrize(ActiveMapNode);
            }

            if (prizeShown)
            {
                // The coroutine waits for a primary mouse or touch press, closes the popup, then
                // waits for the end of that frame before going on.
                while (!Input.GetMouseButtonDown(0))
                {
                    yield return null;
                }
                PopupM.RemoveActivePopup();
                yield return new WaitForEndOfFrame();
            }

            // A consolation prize is considered only when no prize popup was shown, and only on
            // Challenge or Minigame nodes.
            consolationPrizeAwarded = false;
            if (!prizeShown) // dont show win and loss together
            {
                if (ActiveMapNode.nodeType == E.NodeType.Challenge || ActiveMapNode.nodeType == E.NodeType.Minigame)
                {
                    consolationPrizeAwarded = MapM.CheckForConsolationPrize(ActiveMapNode);
                }
            }

            var masteredPrizeShown = false;
            // The mastered prize is awarded only for a finished master mode that has such a prize
            // and a finishStatus of exactly 6.
            if (finishedGameMode && ActiveGameMode.isMaster && ActiveGameMode.masteredPrizeID != -1 && finishStatus == 6)
            {
                masteredPrizeShown = MapM.AwardPrize(ActiveGameMode.masteredPrizeID);
            }

            if (masteredPrizeShown)
            {
                while (!Input.GetMouseButtonDown(0))
                {
                    yield return null;
                }
                PopupM.RemoveActivePopup();
                yield return new WaitForEndOfFrame();
            }
        }

        // Game-over processing runs before playerActive and isAlive are cleared and before the
        // level stops.
        ProcessGameOver(finishedGameMode, finishStatus);
        playerActive = false;
        PlayerM.isAlive = false;

        LevelM.Stop();
        if (ActiveGameMode.isMaster && finishedGameMode)
            AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_MASTER_COMPLETE_CHUNK, 1);

        // New players, with no legend level and level 5 or lower, save locally only; everyone else
        // saves to the cloud.
        if (PlayerM.CurPlayer.LegendInfo.legendLevel == 0 && PlayerM.CurPlayer.level <= 5)
        {
            SaveDataManager.SavePlayerData();
        }
        else
        {
            SaveDataManager.SavePlayerDataToCloud();
        }
    }

    public static void ProcessGameOver(bool finishedMode = false, int finishStatus = 0)
    {
        // Scores and metrics are read before CleanUpPools and the per-mode updates. dist is read
        // once here and reused below.
        PlayerM.usingFinalAttribValues = false;

        Resources.UnloadUnusedAssets();
        SetBestScore();
        ReportGameOverMetrics();
        PromoManager.CheckGoldAndEpic();

        PlayerDef pData = PlayerM.CurPlayer;

        BundleManager.TryToApplyABundle();
        int dist = PlayerM.GetDistance();

        SpellM.DestroyAllSpells();
        BattleEffectM.DestroyAllBattleEffects();
        // Destroys every pooled projectile, effect and generic, including any still playing from
        // this run.
        CleanUpPools();

        switch (ActiveGameMode.gameType)
        {
            // High scores keep the larger of the old value and this run's distance, separately for
            // Endless and Hero.
            case E.GameModes.Endless:
                pData.highScore = Math.Max(pData.highScore, dist);
                ServerManager.TryAddProgress(GlobalGoalType.DISTCLASSIC, dist);
                break;

            case E.GameModes.Hero:
                pData.highScoreHero = Math.Max(pData.highScoreHero, dist);
                ServerManager.TryAddProgress(GlobalGoalType.DISTHERO, dist);
                break;

            case E.GameModes.DailyDungeon:
                LevelM.StopCoroutines();
                PlayerM.useRelativeSpeed = true;
                PlayerM.atDailyDungeonHub = false;
                PlayerM.specialItemId = -1; // Set this back so we can spawn some items in the hub
                if (PetM.curPetGO != null)
                {
                    PetM.curPetGO.SetActive(true);
                }
                EnviroM.ShowDailyDungeonHub(false, false);
                UI.hud.HideStuffForHub(false);

                // Adding 0.5 before the int cast rounds a non-negative distance to the nearest
                // whole number: 12.4 gives 12 and a 48 second exit delay.
                var distTmp = (int)(DailyDungeon.currentAccumulatedDist + 0.5f);
                var timeInSec = distTmp * Game.kDungeonSecondsPerMeter;
                CurDungeonInfo.SetLastExitTime(DateTime.Now.AddSeconds(timeInSec));

                if (DailyDungeon.currentAccumulatedDist > PlayerM.CurPlayer.furthestDailyDungeonDist)
                {
                    PlayerM.CurPlayer.furthestDailyDungeonDist = Mathf.RoundToInt(DailyDungeon.currentAccumulatedDist);
                }

                ServerManager.ReportLBEntry(Mathf.RoundToInt(DailyDungeon.currentAccumulatedDist));
                ServerManager.TryAddProgress(GlobalGoalType.DISTDAILYD, (int)DailyDungeon.currentAccumulatedDist);
                break;
        }
        if (spawnedInEnviroEffectPrefab != null)
        {
            Game.TinyDestroy(spawnedInEnviroEffectPrefab);
        }

        //Tick Global Goals
        CrusadeManager.UpdateProgress(CrusadeType.Run, dist);

        ServerManager.TryAddProgress(GlobalGoalType.DISTALL, dist);

        // Pet XP is the run's distance times petXPDistanceModifier, rounded, plus that amount
        // times the PetXP attribute, rounded. For example, 400 × 0.5 = 200, and a PetXP of 0.25
        // adds 50, for 250.
        if (PetM.GetEquippedPetDef() != null)
        {
            int amountOfXPEarned = Mathf.RoundToInt((PlayerM.runStats[(int)E.StatsRun.Distance] * GameDetails.petXPDistanceModifier));
            amountOfXPEarned += Mathf.RoundToInt(amountOfXPEarned * PlayerM.GetAttribValue(E.Attribs.PetXP));
            PetM.AddXP(amountOfXPEarned);
        }

        //STATS
        CheckNewBestStat(E.StatsOverall.BestGold, PlayerM.gold);
        CheckNewBestStat(E.StatsOverall.BestDistance, PlayerM.GetDistance());
        pData.statsOverall[(int)E.StatsOverall.TotalGold] += PlayerM.gold;
        pData.statsOverall[(int)E.StatsOverall.TotalDistance] += PlayerM.GetDistance();
        pData.statsOverall[(int)E.StatsOverall.TotalTimeRan] += PlayerM.dashTime;
        pData.statsOverall[(int)E.StatsOverall.TotalKills] += PlayerM.enemyKills;
        pData.statsOverall[(int)E.StatsOverall.StagesBeaten] += LevelM.completionLoops;

        ServerManager.ReportMetricV2(E.MetricType.MonsterKillsAll.ToString(), PlayerM.enemyKills);

        TickHeyPlaySessionVariable(new HeyPlaySessionVariable[] { HeyPlaySessionVariable.DistanceRunner1,
                                                                  HeyPlaySessionVariable.DistanceRunner2,
                                                                  HeyPlaySessionVariable.DistanceRunner3 }, PlayerM.GetDistance());

        // GIVE CURRENCY
        PlayerM.GiveCurrency();

        // Give Epic Coins.
        int epicCoins = PlayerM.currencyEpicCoins - PlayerM.currencyEpicCoinsGranted;
        // Only epic coins not already granted during the run are added: 12 collected with 5
        // granted adds 7.
        PlayerM.IncreaseCurrency(E.Currency.Epic, epicCoins);

        // ACHIEVEMENTS !
        for (int i = 0; i < pData.achievementProgress.Count; i++)
        {
            // Each achievement's progress fraction is scaled to a percentage before submitting,
            // one submission per entry in achievementProgress.
            var progress = AchievementM.CheckProgress(AchievementM.GetAchievementDefByID(i)) * 100;
            var achID = AchievementM.GetAchievementDefByID(i).GetAchievementId();
            UnityServices.SubmitAchievement(progress, achID);
        }

        // RATING
        SaveDataManager.SetSetting(SaveDataManager.DataKey.ratingCountdown, -1);

        // The rate prompt needs all of these: the player did not quit last run, has not rated, is
        // above level 7, the countdown is at or below 0, and the server enables it. Showing it
        // sets the countdown to 5 and saves.
        if (!PlayerM.quitLast && !SaveDataManager.Settings.hasRated && pData.level > 7 && SaveDataManager.Settings.ratingCountdown <= 0 && Server.Settings.Misc.showTheRateUsPopup)
        {
            PopupM.CreateConfirmation(new object[] { "ENJOYING?", "If you're enjoying the game, please rate us! :)" }, false, RateUsCallback, null, null);
            SaveDataManager.Settings.ratingCountdown = 5;
            SaveDataManager.SaveSettings();
        }

        //FINISH GAME AND DO THE CALL
        switch (ActiveGameMode.gameType)
        {
            // Minigame and Challenge end on the ChallengeOver popup unless a consolation prize was
            // just shown. Every other mode opens the GameOver panel with the finish flags in its
            // context.
            case E.GameModes.Minigame:
            case E.GameModes.Challenge:
                if (!consolationPrizeAwarded)
                {
                    PopupM.SetActivePopup(E.PopupList.ChallengeOver).GetComponent<PopupChallengeOver>().SetValue(ActiveMapNode, PlayerM.GetScore());
                }
                break;

            default:
                using (Context c = Context.Get())
                {
                    c["FinishedMode"] = finishedMode;
                    c["FinishStatus"] = finishStatus;
                    c["IsDailyD"] = ActiveGameMode.gameType == E.GameModes.DailyDungeon;
                    UI.ShowPanel(UIManager.Panels.GameOver, c);
                }
                break;
        }
    }

    public static void TickHeyPlaySessionVariable(HeyPlaySessionVariable[] variables, int value = 1)
    {
    }

    public static void TickHeyPlaySessionVariable(HeyPlaySessionVariable[] variables, float value)
    {
    }

    /// <summary>
    /// Loads the whole player sprite set and returns the first sprite whose name contains
    /// spriteName, or null if none does.
    /// </summary>
    public static Sprite GetPlayerAnimSprite(string spriteName)
    {
        Sprite retSprite = null;
        Sprite[] spriteArray = Game.GetPlayerSprites(Game.PlayerM.CurPlayer);

        List<Sprite> specificAnimSpritesList = new List<Sprite>();


        for (int i = 0; i < spriteArray.Length; i++)
        {
            if (spriteArray[i].name.Contains(spriteName))
            {
                retSprite = spriteArray[i];
                break;
            }
        }

        return retSprite;
    }

    public static Sprite[] GetPlayerAnimSprites(string anim)
    {
        Sprite[] spriteArray = Game.GetPlayerSprites(Game.PlayerM.CurPlayer);
        // Drops the last two characters, so "run00" matches run00, run01 and any other sprite
        // containing "run". An anim shorter than two characters makes Remove throw
        // ArgumentOutOfRangeException.
        string lastTwoChrRemoved = anim.Remove((anim.Length - 2));   // last two char 00
        List<Sprite> specificAnimSpritesList = new List<Sprite>();


        for (int i = 0; i < spriteArray.Length; i++)
        {
            if (spriteArray[i].name.Contains(lastTwoChrRemoved))
            {
                specificAnimSpritesList.Add(spriteArray[i]);
            }
        }

        return specificAnimSpritesList.ToArray();
    }

    public static Sprite[] GetPlayerSprites(PlayerDef player)
    {
        Sprite[] anims;

        // The armor's id picks the sprite folder, such as "Sprites/player_gear3". With no armor,
        // or while alive under the NoArmor rule, the default set is used.
        if (player.curGear[(int)E.GearTypes.Armor] != null)
        {
            if (GetRule(ModeRules.NoArmor) && PlayerM.isAlive)
                anims = Resources.LoadAll<Sprite>("Sprites/player_default");
            else
                anims = Resources.LoadAll<Sprite>("Sprites/player_gear" + player.curGear[(int)E.GearTypes.Armor].id.ToString());
        }
        else anims = Resources.LoadAll<Sprite>("Sprites/player_default");

        return anims;
    }

    public static void Quit()
    {
        showingQuitConfirmation = false;
        Application.Quit();
    }

    public static void Resume()
    {
        showingQuitConfirmation = false;
        Clock.Resume();
    }

    static void RateUsCallback()
    {
        Application.OpenURL(GameDetails.GetAppStoreLink());
        SaveDataManager.Settings.hasRated = true;
        SaveDataManager.SaveSettings();
    }

    public void InitApplovinCallBack()
    {
        //To subscribe, you must have a unity object named GAME_DO_NOT_CHANGE in the hierarchy ------->
        AppLovin.SetUnityAdListener("GAME_DO_NOT_CHANGE");
    }

    //AppLovin Callbacks...
    public void onTinyPlugEvent(string TinyPlugEvent)
    {
    }

    public void onAppLovinEventReceived(string RecievedEventString)
    {
        Debug.Log("[AppLovin] EventRecieved --> " + RecievedEventString);
        // Messages arrive as an event name followed by '|'-separated parts, and only the first
        // part is used. Only HIDDENREWARDED and REWARDAPPROVEDINFO act: both preload another
        // rewarded video, then call Ads.curCall with false or true respectively.
        var EventParts = RecievedEventString.Split('|');
        var EventName = EventParts[0];
        switch (EventName)
        {
            case "LOADEDINTER":
                break;
            case "LOADEDREWARDED":
                break;
            case "LOADINTERFAILED":
                break;
            case "LOADREWARDEDFAILED":
                break;
            case "DISPLAYEDINTER":
                break;
            case "DISPLAYEDREWARDED":
                break;
            case "CLICKED":
                break;
            case "HIDDENINTER":
                break;
            case "HIDDENREWARDED":
                Debug.Log("[AppLovin] --> PreLoading another rewarded video...");
                AppLovin.LoadRewardedInterstitial();
                if (Ads.curCall != null)
                    Ads.curCall(false);
                break;
            case "VIDEOBEGAN":
                break;
            case "VIDEOSTOPPED":
                break;
            case "REWARDAPPROVED":
                break;
            case "REWARDREJECTED":
                break;
            case "REWARDTIMEOUT":
                break;
            case "USERCLOSEDEARLY":
                break;
            case "REWARDAPPROVEDINFO":
                Debug.Log("[AppLovin] --> PreLoading another rewarded video...");
                AppLovin.LoadRewardedInterstitial();

                if (Ads.curCall != null)
                    Ads.curCall(true);

                break;
        }
    }

    /// <summary>
    /// Shows an info popup one scaled second after the coroutine starts.
    /// </summary>
    IEnumerator Delayed(string desc, string icon = "icon_storeGold")
    {
        yield return new WaitForSeconds(1f);
        PopupM.SetActivePopup(E.PopupList.Info).GetComponent<PopupInfo>().SetValues("Congrats!", desc, icon, null);
    }

    void UpdateCallback()
    {
        // Passed as the callback of the new-version popup in HandleServerSettings.
        Application.OpenURL(GameDetails.GetAppStoreLink());
    }

    /// <summary>
    /// Null settings end the handler at once. A failed download still runs the bundle check,
    /// inventory setup, crusade refresh and push prompt, using device time. Only a successful one
    /// also runs the login check, notices, the version prompt, ad network lists, sale, promo and
    /// bundle state and dungeon allocation.
    /// </summary>
    void HandleServerSettings(GameServerSettings Settings, bool Success, DownloadFailureReason Reason)
    {
        if (Settings == null)
        {
            Debug.Log("[Error] Game server settings are null.");
            return;
        }

        if (!Success)
        {
            Debug.Log("[Error] Failed to download settings from server. Reason: " + Reason);
        }
        else
        {
            DailyLoginManager.LoginCheck(PlayerM.CurPlayer);
            var notification = Settings.Notification;
            // System.Version needs two to four dot-separated numbers, so a malformed version
            // string throws here and the rest of the handler is skipped.
            Version Current = new Version(GameDetails.CurrentVersion);
            Version MinVersion = new Version(notification.MinVersion);

            // A notice shows once per id, only when its id is not -1 and the game's version is at
            // least its minimum.
            if (notification.Id != -1 && SaveDataManager.Settings.lastNotificationId != notification.Id && Current >= MinVersion)
            {
                SaveDataManager.Settings.lastNotificationId = notification.Id;
                PopupNews popupNews = PopupM.SetActivePopup(E.PopupList.News).GetComponent<PopupNews>();
                if (popupNews != null)
                    popupNews.SetContents(notification.Date, notification.Title, notification.Message);
            }

            var Latest = new Version(Settings.CurrentPlatform.LatestVersion);

            if (Latest > Current && !GameDetails.isDebug)
            {
                PopupM.SetActivePopup(E.PopupList.Info).GetComponent<PopupInfo>().SetValues(string.Format("v{0} Available!", Latest.ToString()), "There's a new version available with much awesomeness. Let's get it!", "icon_quests", new Action(UpdateCallback));
            }

            Ads.interNetworks = Settings.Ads.Inter;
            Ads.videoNetworks = Settings.Ads.Video;

            // Logging the first entry of each list requires at least one inter and one video
            // network in the settings.
            Debug.Log("[Game] Video Priority: " + Ads.videoNetworks[0]);
            Debug.Log("[Game] Inter Priority: " + Ads.interNetworks[0]);

            if (Settings.ActiveSale != null &&          // Only call if sale is active
                SaveDataManager.Settings.timesPlayed > 0)   // Only call if you are playing and not open the app
            {
                PopupSaleActive pActive = PopupM.SetActivePopup(E.PopupList.SaleActive).GetComponent<PopupSaleActive>();
                pActive.Init(Settings.CurrentSale.Amount);
            }

            UI.SetPromoState(Settings.CurrentPromo != null && Settings.CurrentPromo.Active);
            UI.SetBundleState(PopupBundlesOffer.CanShow());

            Debug.Log("[Game] allocating dungeon from settings");
            AllocateDungeonFromSettings();
        }

        if (PlayerM.CurPlayer.bundleOffer != null)
            BundleManager.BundlesCheck(ref PlayerM.CurPlayer.bundleOffer);

        // Assumes exactly three save slots. Each slot's inventory is created if missing and
        // initialized every time.
        for (int i = 0; i < 3; i++)
        {
            PlayerDef data = SaveDataManager.SaveData.Players[i];
            if (data.useItemInventory == null)
            {
                data.useItemInventory = new UseItemInventory();
            }
            data.useItemInventory.InitInventory();
            DateTime parsed;
            if (DateTime.TryParse(data.lastCrusadeTimeStamp, out parsed))
            {
                TimeSpan Diff;
                if (!Success)
                {
                    // Diff is the time left until the crusade expires. For example, a stamp of
                    // 08:00 with a 24 hour requirement, checked at 09:00 the next day, gives −1
                    // hour. A failed download uses device UTC and
                    // CrusadeManager.defaultHoursActive instead of server time and hours.
                    Diff = parsed.AddHours(CrusadeManager.defaultHoursActive) - System.DateTime.UtcNow;
                }
                else
                {
                    Diff = parsed.AddHours(Server.Settings.Misc.crusadeHourRequirement) - Settings.CurrentTimeUTC;
                }

                bool hasKeyItem = data.KeyItemInfo.keyItemLevels[(int)E.KeyItemType.CrusadeKeyItem] == 1;

                // Crusades regenerate only for slots that own the crusade key item and whose time
                // is up. The new stamp is taken before generating, and the seed is 1 to 999
                // because the int Range excludes 1000.
                if (hasKeyItem && Diff.TotalHours <= 0)
                {
                    if (Success)
                        data.lastCrusadeTimeStamp = Settings.CurrentTimeUTC.ToString();
                    else
                        data.lastCrusadeTimeStamp = System.DateTime.UtcNow.ToString();
                    
                    data.crusades = CrusadeManager.GenerateDailyCrusades(data, UnityEngine.Random.Range(1, 1000)).ToList();
                }
            }
            else
            {
                Debug.LogError("Couldnt Parse time on Player Slot " + i);
            }
        }

        // ask if no if they want push notifications.
        if (!SaveDataManager.SaveData.sawPushNotificationWarning)
        {
            // The flag is set before the player answers, so the prompt shows only once. The second
            // callback sets noPushNotifications before saving, while the first only saves.
            SaveDataManager.SaveData.sawPushNotificationWarning = true;
            PopupM.CreateConfirmation(new object[] { "Notice!", "Push Notifications are on by default. Would you like to disable them now?" }, false,
                () => 
                {
                    SaveDataManager.SavePlayerData();
                },
                ()=> 
                {
                    SaveDataManager.SaveData.noPushNotifications = true;
                    SaveDataManager.SavePlayerData();
                },
                null); 
        }
    }

    void Start()
    {
        // Start runs after every Awake, so StoreItemM and Services exist before their callbacks
        // are handed to Services.Init.
        Services.Init(HandleAuthentication, StoreItemM.HandlePurchaseSucceded, StoreItemM.HandlePurchaseFailed, HandleStoreInitializationFailed);
    }

    void HandleStoreInitializationFailed(InitializationFailureReason error)
    {
        // Shows the failure reason, and the second callback resumes Clock.
        PopupM.CreateConfirmation(
                new object[] { "Failed!", string.Format("Couldn't initialize purchasing: {0}", error) },
                true,
               null,
                () =>
                {
                    Resume();
                },
                null
                );
    }

    /// <summary>
    /// Runs whether or not authentication succeeded. It keeps a running integer average of session
    /// length: an old average of 100 over 4 sessions and a new 200 second session give (100 × 4 +
    /// 200) / 5 = 120. For the first session the result is simply its length.
    /// </summary>
    void HandleAuthentication(bool success)
    {
        SaveDataManager.InitialSync_Begin();

        // accumulate how many sessions total and recompute the average.
        SaveDataManager.SaveData.hasAppActive = true;
        SaveDataManager.SaveData.SessionCount++;
        int sessCount = SaveDataManager.SaveData.SessionCount;
        int sessTime = Mathf.RoundToInt(SaveDataManager.SaveData.curSessionTime);
        SaveDataManager.SaveData.curSessionTime = 0;
        int oldSessionTime = SaveDataManager.SaveData.AverageSessionTime;
        int averageSessionTime = (oldSessionTime * Mathf.Max(0, sessCount - 1) + sessTime) / sessCount;
        SaveDataManager.SaveData.AverageSessionTime = averageSessionTime;
        SaveDataManager.SavePlayerData();

        ServerManager.ReportPlayerLogin();       
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("[GAME] -- OnApplicationPause:" + pauseStatus);
    }

    private void OnApplicationQuit()
    {
        Debug.Log("[GAME] -- OnApplicationQuit");
    }

    /// <summary>
    /// Waits Delay seconds of scaled time, then runs Function once.
    /// </summary>
    static IEnumerator DelayedFunctionCR(float Delay, Action Function)
    {
        yield return new WaitForSeconds(Delay);
        Function();
    }

    static IEnumerator DelayedFunctionsCR(float Delay, Action StartFunction, Action EndFunction)
    {
        StartFunction();
        yield return new WaitForSeconds(Delay);
        EndFunction();
    }

    static IEnumerator DelayedFunctionsNullCR(Action StartFunction, Action EndFunction)
    {
        StartFunction();
        yield return null;
        EndFunction();
    }

    /// <summary>
    /// A tip shows once: it is marked seen before its info popup is opened.
    /// </summary>
    public static void CheckTip(int id)
    {
        if (PlayerM.CurPlayer.tipsSeen[id] == 0)
        {
            PlayerM.CurPlayer.tipsSeen[id] = 1;
            TipDef tip = Data.tips.tipData[id];

            PopupM.SetActivePopup(E.PopupList.Info)
                .GetComponent<PopupInfo>().SetValues(tip.title, tip.desc, tip.iconName, null);
        }
    }

    public void BulgeMe(Transform transform, float amount, float time, AnimationCurve Out, AnimationCurve In)
    {
        // The bulge target is the transform's current scale times amount; the curves shape the way
        // out and back.
        StartCoroutine(Utils.Bulge(transform, transform.localScale * amount, time, Out, In));
    }

    /// <summary>
    /// The settings flag is the same for every slot, so when it is set, any slot missing one of the
    /// three birthday items gets all three set to status 1.
    /// </summary>
    public static void InitBirthdayPackage()
    {
        for (int i = 0; i < 3; i++)
        {
            var slot = i;
            if (SaveDataManager.Settings.recievedBirthdayPackage)
            {
                if (!KeyItemM.Owned((int)E.KeyItemType.BirthdayDamage, slot) || !KeyItemM.Owned((int)E.KeyItemType.BirthdayRange, slot) || !KeyItemM.Owned((int)E.KeyItemType.BirthdayscaleForce, slot))
                {
                    KeyItemM.SetKeyItemStatus((int)E.KeyItemType.BirthdayDamage, 1, slot);
                    KeyItemM.SetKeyItemStatus((int)E.KeyItemType.BirthdayRange, 1, slot);
                    KeyItemM.SetKeyItemStatus((int)E.KeyItemType.BirthdayscaleForce, 1, slot);
                }
            }
        }
    }

    public static void ShowBuffActivation(TimedBuffTypes type)
    {
        FxUseBuff buffFx = GetGeneric<FxUseBuff>("fxUseBuff", Vector3.zero, Quaternion.identity);
        // Parenting to the UI camera with a zero local position centres the effect on that camera.
        // It then no longer sits under GenericsParent, so CleanUpPools does not destroy it.
        buffFx.transform.SetParent(Game.UI.uiCamera.transform, false);
        buffFx.transform.localPosition = Vector3.zero;
        buffFx.SetContents(type);
    }

    public static void PingPongMaterialVal(Material material, string name, float start, float end, float time, bool useGamePause = true, float holdMiddleTime = 0)
    {
        // useGamePause chooses between the variant whose timer stops while Clock is paused and the
        // variant that always runs.
        if (useGamePause)
            Instance.StartCoroutine(PingPongMaterialValCR(material, name, start, end, time, holdMiddleTime));
        else
            Instance.StartCoroutine(PingPongMaterialVal2CR(material, name, start, end, time, holdMiddleTime));
    }

    public static void PingPongMaterialColor(Material material, string name, Color start, Color end, float time, bool useGamePause = true)
    {
        if (useGamePause)
            Instance.StartCoroutine(PingPongMaterialColorCR(material, name, start, end, time));
        else
            Instance.StartCoroutine(PingPongMaterialColor2CR(material, name, start, end, time));
    }

    public static void SetMaterialColor(Material material, string name, Color color)
    {
        material.SetColor(name, color);
    }

    /// <summary>
    /// Lerps the property from start to end over time, optionally holds, then lerps back. Time only
    /// accumulates while Clock runs, but the value is written every frame. For example, time 0.5
    /// with 0.25 seconds elapsed sets the midpoint. A time of 0 skips both loops, and a destroyed
    /// material ends either loop early.
    /// </summary>
    static IEnumerator PingPongMaterialValCR(Material material, string name, float start, float end, float time, float holdMiddleTime = 0)
    {

        var curtime = 0f;
        while (curtime < time && material != null)
        {
            if (!Game.Clock.isPaused)
                curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetFloat(name, Mathf.Lerp(start, end, curtime / time));
            yield return null;
        }

        curtime = 0;
        // The hold uses CustomWait with the same not-paused condition as the timer.
        if (holdMiddleTime != 0)
            yield return new CustomWait(holdMiddleTime, () => { return !Game.Clock.isPaused; });  // no wait if there is no need!

        while (curtime < time && material != null)
        {
            if (!Game.Clock.isPaused)
                curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetFloat(name, Mathf.Lerp(end, start, curtime / time));
            yield return null;
        }
    }

    /// <summary>
    /// Same as PingPongMaterialValCR but ignores Clock pause; its hold uses WaitForSeconds in
    /// scaled time.
    /// </summary>
    static IEnumerator PingPongMaterialVal2CR(Material material, string name, float start, float end, float time, float holdMiddleTime = 0)
    {

        var curtime = 0f;
        while (curtime < time && material != null)
        {
            curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetFloat(name, Mathf.Lerp(start, end, curtime / time));
            yield return null;
        }

        curtime = 0;
        if (holdMiddleTime != 0)
            yield return new WaitForSeconds(holdMiddleTime);  // no wait if there is no need!

        while (curtime < time && material != null)
        {
            curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetFloat(name, Mathf.Lerp(end, start, curtime / time));
            yield return null;
        }
    }

    /// <summary>
    /// Colour version of PingPongMaterialValCR. PingPongMaterialColor passes no hold time, so the
    /// colour turns back at once.
    /// </summary>
    static IEnumerator PingPongMaterialColorCR(Material material, string name, Color start, Color end, float time, float holdMiddleTime = 0)
    {
        var curtime = 0f;

        while (curtime < time && material != null)
        {
            if (!Game.Clock.isPaused)
                curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetColor(name, Color.Lerp(start, end, curtime / time));
            yield return null;
        }

        curtime = 0;
        if (holdMiddleTime != 0)
            yield return new CustomWait(holdMiddleTime, () => { return !Game.Clock.isPaused; });  // no wait if there is no need!

        while (curtime < time && material != null)
        {
            if (!Game.Clock.isPaused)
                curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetColor(name, Color.Lerp(end, start, curtime / time));
            yield return null;
        }
    }

    /// <summary>
    /// Colour version that ignores Clock pause, with its hold in scaled time.
    /// </summary>
    static IEnumerator PingPongMaterialColor2CR(Material material, string name, Color start, Color end, float time, float holdMiddleTime = 0)
    {
        var curtime = 0f;

        while (curtime < time && material != null)
        {
            curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetColor(name, Color.Lerp(start, end, curtime / time));
            yield return null;
        }

        curtime = 0;
        if (holdMiddleTime != 0)
            yield return new WaitForSeconds(holdMiddleTime);  // no wait if there is no need!

        while (curtime < time && material != null)
        {
            curtime += Time.deltaTime;

            if (curtime > time)
                curtime = time;

            material.SetColor(name, Color.Lerp(end, start, curtime / time));
            yield return null;
        }
    }

    /// <summary>
    /// Stops each environment event coroutine by its name, then makes sure the player is not left
    /// stopped.
    /// </summary>
    public void StopAllEventCoroutines()
    {
        for (int i = 0; i < eventCoroutines.Length; i++)
        {
            StopCoroutine(eventCoroutines[i]);
        }

        if (PlayerM.Controller != null)
            PlayerM.Controller.IsStopped = false;
    }

    /// <summary>
    /// Starts a coroutine by method name on Instance, so only Game's own methods can be named. Such
    /// coroutines can be stopped by name through StopCR(string).
    /// </summary>
    public static void StartCR(string Routine)
    {
        Instance.StartCoroutine(Routine);
    }

    /// <summary>
    /// Stops only a coroutine started from this same IEnumerator object.
    /// </summary>
    public static void StopCR(IEnumerator Routine)
    {
        Instance.StopCoroutine(Routine);
    }

    /// <summary>
    /// Also clears the caller's reference, so calling it again is a no-op.
    /// </summary>
    public static void StopCR(ref IEnumerator Routine)
    {
        if (Routine != null)
        {
            Instance.StopCoroutine(Routine);
            Routine = null;
        }
    }

    public static void StopCR(string Routine)
    {
        Instance.StopCoroutine(Routine);
    }

    public void FireEnviroEvent(EnviroEventType theEvent)
    {
        StartCoroutine(FireEventCR(theEvent));
    }

    /// <summary>
    /// Puts the level into the Event state while the chosen coroutine runs, and restores the
    /// earlier state when that coroutine finishes. Each event is started by its method name, the
    /// same "CR" names Awake stores, so StopAllEventCoroutines can stop it.
    /// </summary>
    private IEnumerator FireEventCR(EnviroEventType theEvent)
    {
        var previousState = LevelM.activeState;
        LevelM.activeState = E.LevelState.Event;

        string eventCR = string.Empty;

        switch (theEvent)
        {
            case EnviroEventType.None:
                break;
            case EnviroEventType.SpawnItem:
                eventCR = "SpawnItemCR";
                break;
            case EnviroEventType.EnemySpawn:
                eventCR = "EnemySpawnCR";
                break;
            case EnviroEventType.BirdsFlyingAbove:
                eventCR = "BirdsFlyingAboveCR";
                break;
            case EnviroEventType.RabbitsFollowDash:
                eventCR = "RabbitsFollowDashCR";
                break;
            case EnviroEventType.BabyBatSpawning:
                eventCR = "BabyBatSpawningCR";
                break;
            case EnviroEventType.OozeSpawnEvent:
                eventCR = "OozeSpawnEventCR";
                break;
            case EnviroEventType.BugsFlyingAround:
                eventCR = "BugsFlyingAroundCR";
                break;
            case EnviroEventType.HeadsPoppingOutOfPuddles:
                eventCR = "HeadsPoppingOutOfPuddlesCR";
                break;
            case EnviroEventType.FishJumpingOutOfWaterOverPath:
                eventCR = "FishJumpingOutOfWaterOverPathCR";
                break;
            case EnviroEventType.KnightsComingAlive:
                eventCR = "KnightsComingAliveCR";
                break;
            case EnviroEventType.GlobeFallRollToPlayerTapToDestroy:
                eventCR = "GlobeFallRollToPlayerTapToDestroyCR";
                break;
            case EnviroEventType.MiniBossGargoyle:
                eventCR = "MiniBossGargoyleCR";
                break;
            default:
                Debug.LogError("Invalid event type: " + theEvent);
                break;
        }

        yield return StartCoroutine(eventCR);

        LevelM.activeState = previousState;
    }

    /// <summary>
    /// Freezes the player, waits two scaled seconds, runs use item 11, then waits two more.
    /// </summary>
    private IEnumerator SpawnItemCR()
    {
        PlayerM.Controller.IsFrozen = true;
        yield return new WaitForSeconds(2);
        UseItemM.HandleUseItemExecution(11, false);
        yield return new WaitForSeconds(2);
    }

    /// <summary>
    /// Holds relative speed at 0 while 30 spawns run, one per scaled second, each with a random id
    /// from 30 to 59. It then runs use item 34 and restores the speed saved at the start.
    /// </summary>
    private IEnumerator EnemySpawnCR()
    {
        PlayerM.Controller.IsFrozen = true;
        var previousSpeed = PlayerM.relativeSpeed;

        PlayerM.relativeSpeed = 0;

        for (int i = 0; i < 30; i++)
        {
            LevelM.SpawnSpecific(UnityEngine.Random.Range(30, 60), 1);
            yield return new WaitForSeconds(1);
        }

        UseItemM.HandleUseItemExecution(34, false);

        PlayerM.relativeSpeed = previousSpeed;
    }

    /// <summary>
    /// Sends five birds across the screen, starting and ending 2 units outside the main camera
    /// edges. Half the time a bird keeps its starting height. The x scale sign faces the travel
    /// direction, and each bird waits a random 0 to 5 seconds before moving.
    /// </summary>
    private IEnumerator BirdsFlyingAboveCR()
    {
        for (int i = 0; i < 5; i++)
        {
            Vector3 fromPos, toPos;
            var lessLikely = TinyRand.Bool();
            var switchDir = TinyRand.Bool();
            if (switchDir)
            {
                fromPos = new Vector3(minX - 2, UnityEngine.Random.Range(minY, maxY), 0);
                toPos = new Vector3(maxX + 2, lessLikely ? UnityEngine.Random.Range(minY, maxY) : fromPos.y, 0);
            }
            else
            {
                fromPos = new Vector3(maxX + 2, UnityEngine.Random.Range(minY, maxY), 0);
                toPos = new Vector3(minX - 2, lessLikely ? UnityEngine.Random.Range(minY, maxY) : fromPos.y, 0);
            }
            SpriteAnimMoveTo flyingbird = GetGeneric<SpriteAnimMoveTo>("FlyingBird", fromPos, Quaternion.identity);
            flyingbird.GoToPos = toPos;
            flyingbird.moveDelay = UnityEngine.Random.Range(0f, 5f);
            var localScale = switchDir ? 1 : -1;
            flyingbird.transform.localScale = new Vector3(4 * localScale, 4, 1);
        }

        yield return null;
    }

    /// <summary>
    /// Splits six bunnies into two follower lines by the side they enter from. Each heads to a
    /// point below the player, captured now: with the player at (0, 0), left bunnies aim at (−0.4,
    /// −1.2) and right ones at (0.4, −1.2). Leaders are applied only after every follower is
    /// registered.
    /// </summary>
    private IEnumerator RabbitsFollowDashCR()
    {
        string line1 = "bunnyLine1";
        string line2 = "bunnyLine2";
        Gang.NewFollowersList(line1);
        Gang.NewFollowersList(line2);
        var BunnyCount = 6;
        var bunnys = new SpriteAnimMoveTo[BunnyCount];
        float chaseTime = 14;
        for (int i = 0; i < BunnyCount; i++)
        {
            Vector3 fromPos, toTarget;
            toTarget = PlayerM.goPlayer.transform.position;
            var leftSide = TinyRand.Bool();
            if (leftSide)
            {
                fromPos = new Vector3(minX - 2, UnityEngine.Random.Range(minY, maxY), 0);
                toTarget -= ((Vector3.up * 1.2f) + (Vector3.right * 0.4f));
            }
            else
            {
                fromPos = new Vector3(maxX + 1, UnityEngine.Random.Range(minY, maxY), 0);
                toTarget -= ((Vector3.up * 1.2f) + (Vector3.left * 0.4f));
            }

            bunnys[i] = GetGeneric<SpriteAnimMoveTo>("FollowingBunny", fromPos, Quaternion.identity);
            bunnys[i].GoToPos = toTarget;
            bunnys[i].moveDelay = UnityEngine.Random.Range(0f, 2f);

            var lastFollowPos = leftSide ? new Vector3(minX - 2, UnityEngine.Random.Range(minY, maxY), 0) : new Vector3(maxX + 1, UnityEngine.Random.Range(minY, maxY), 0);
            bunnys[i].SetAsAFollower(leftSide ? line1 : line2, chaseTime, UnityEngine.Random.Range(0.3f, 0.6f), lastFollowPos);
        }
        Gang.ApplyTheLeader(line1);
        Gang.ApplyTheLeader(line2);
        yield return null;
    }

    /// <summary>
    /// Fifteen bats start above the screen and visit targets[2], then [1], then [0], the player
    /// position captured now, then two random points near finalTarget. Each frame every bat adds
    /// its current small random offset, re-rolled every third frame. The event ends when all have
    /// finished.
    /// </summary>
    private IEnumerator BabyBatSpawningCR()
    {
        PlayerM.Controller.IsStopped = false;

        AddGenericPrefabToDic<SpriteAnimMoveTo>("Prefabs/Enviro/Event/", "BatFlying");
        float spawnAndTargetSize = 2;
        int batCount = 15;
        int numTargets = 3;
        int framesPerRandDir = 3;
        var bats = new SpriteAnimMoveTo[batCount];
        var batTargetsLeft = new int[batCount];
        var batDone = new bool[batCount];
        var framesLeftRandDir = new int[batCount];
        var randSpot = new Vector3[batCount];
        int completedBats = 0;
        Vector3[] targets = new Vector3[numTargets];
        Vector3 startPos = new Vector3(UnityEngine.Random.Range(minX, maxX), maxY + 2, 0);
        targets[2] = new Vector3(maxX - 2, maxY / 1.5f, 0);
        targets[1] = new Vector3(minX + 2, maxY / 1.5f, 0);
        targets[0] = PlayerM.goPlayer.transform.position;

        Vector3 finalTarget = new Vector3(0f, maxY / 1.5f, 0);

        for (int i = 0; i < batCount; i++)
        {
            batTargetsLeft[i] = numTargets;
            framesLeftRandDir[i] = framesPerRandDir;

            Vector3 fromPos, toTarget = Vector3.zero;

            fromPos = startPos.RandXY(spawnAndTargetSize);
            toTarget = targets[2].RandXY(spawnAndTargetSize);

            batTargetsLeft[i]--;

            var bat = bats[i] = GetGeneric<SpriteAnimMoveTo>("BatFlying", fromPos, Quaternion.identity);
            bat.GoToPos = toTarget;
            bat.id = i;
            // Trace of the counter, which is already 2 at spawn: arrivals take it to 1, 0, −1 and
            // −2, sending the bat to targets[1], targets[0] and twice near finalTarget. The fifth
            // arrival, at −2, spawns enemy 40 at the bat and returns the bat to its pool.
            bat.AtDestEvent += (id) =>
            {
                if (batTargetsLeft[id] >= -1)
                {
                    batTargetsLeft[id]--;
                    if (batTargetsLeft[id] >= 0)
                    {
                        bats[id].GoToPos = targets[batTargetsLeft[id]].RandXY(spawnAndTargetSize);
                    }
                    else
                    {
                        bats[id].GoToPos = finalTarget.RandX(4);
                    }
                }
                else
                {
                    batDone[id] = true;
                    completedBats++;
                    var obj = LevelM.SpawnSpecific(40, 1, bats[id].transform.position, 0f);
                    GenericDead(bats[id], bats[id].name);
                }
            };
        }

        while (completedBats < batCount)
        {
            for (int i = 0; i < bats.Length; i++)
            {
                if (!batDone[i])
                {
                    framesLeftRandDir[i]--;
                    if (framesLeftRandDir[i] == 0)
                    {
                        randSpot[i] = UnityEngine.Random.insideUnitCircle * 0.2f;
                        framesLeftRandDir[i] = framesPerRandDir;
                    }
                    bats[i].transform.position += new Vector3(randSpot[i].x, randSpot[i].y, 0);
                }
            }
            yield return null;
        }

        PlayerM.Controller.IsStopped = false;
    }

    /// <summary>
    /// Stops the player and spawns 15 enemies of id 12 at one of two points near x = ±2, y = 7,
    /// waiting 0.3 to 1 seconds between spawns. It then waits until every one has raised
    /// OnDeathEvent or the player has died.
    /// </summary>
    private IEnumerator OozeSpawnEventCR()
    {
        PlayerM.Controller.IsStopped = true;
        Vector3 spawnPosLeft = new Vector3(-2, 7, 0);
        Vector3 spawnPosRight = new Vector3(2, 7, 0);
        int NumEnemies = 15;
        int NumAlive = NumEnemies;
        for (int i = 0; i < NumEnemies; i++)
        {
            Vector3 pos;
            if (TinyRand.Bool())
            {
                pos = spawnPosLeft;
            }
            else
            {
                pos = spawnPosRight;
            }
            BattleObject newOoze = LevelM.SpawnSpecific(12, 1, pos.RandX(1f), 0f);

            newOoze.OnDeathEvent += (id) =>
            {
                NumAlive--;
            };
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 1f));
        }

        while (NumAlive > 0 && PlayerM.isAlive)
            yield return null;

        PlayerM.Controller.IsStopped = false;
        yield return null;
    }

    /// <summary>
    /// Ten bugs follow the same counter scheme as the bats, through three targets and then twice
    /// near a point beyond the top right corner. Their jitter is re-rolled every frame, up to 0.1
    /// units, and each bug returns to its pool on its fifth arrival.
    /// </summary>
    private IEnumerator BugsFlyingAroundCR()
    {
        AddGenericPrefabToDic<SpriteAnimMoveTo>("Prefabs/Enviro/Event/", "BugFlying");
        float spawnAndTargetSize = 2;
        int numBugs = 10;
        int numTargets = 3;
        var bugs = new SpriteAnimMoveTo[numBugs];
        var bugTargetsLeft = new int[numBugs];
        var bugDone = new bool[numBugs];
        int completedBugs = 0;
        Vector3[] targets = new Vector3[numTargets];
        Vector3 startPos = new Vector3(minX - 2, UnityEngine.Random.Range(maxY / 2, maxY), 0);
        targets[2] = new Vector3(maxX - 2, UnityEngine.Random.Range(minY, maxY / 2), 0);
        targets[1] = new Vector3(minX + 2, UnityEngine.Random.Range(minY, maxY / 2), 0);
        targets[0] = new Vector3(maxX - 2, UnityEngine.Random.Range(maxY / 2, maxY), 0);
        Vector3 finalTarget = new Vector3(maxX + 2, maxY + 2, 0);
        for (int i = 0; i < numBugs; i++)
        {
            bugTargetsLeft[i] = numTargets;

            Vector3 fromPos, toTarget = Vector3.zero;

            fromPos = startPos.RandXY(spawnAndTargetSize);
            toTarget = targets[2].RandXY(spawnAndTargetSize);

            bugTargetsLeft[i]--;

            var bug = bugs[i] = GetGeneric<SpriteAnimMoveTo>("BugFlying", fromPos, Quaternion.identity);
            bug.GoToPos = toTarget;
            bug.id = i;
            bug.AtDestEvent += (id) =>
            {
                if (bugTargetsLeft[id] >= -1)
                {
                    bugTargetsLeft[id]--;
                    if (bugTargetsLeft[id] >= 0)
                    {
                        bugs[id].GoToPos = targets[bugTargetsLeft[id]].RandXY(spawnAndTargetSize);
                    }
                    else
                    {
                        bugs[id].GoToPos = finalTarget.RandXY(spawnAndTargetSize);
                    }
                }
                else
                {
                    bugDone[id] = true;
                    completedBugs++;
                    GenericDead(bugs[id], bugs[id].name);
                }
            };
        }
        while (completedBugs < numBugs)
        {
            for (int i = 0; i < bugs.Length; i++)
            {
                if (!bugDone[i])
                {
                    var randSpot = UnityEngine.Random.insideUnitCircle * 0.1f;
                    bugs[i].transform.position += new Vector3(randSpot.x, randSpot.y, 0);
                }
            }
            yield return null;
        }
    }

    private IEnumerator HeadsPoppingOutOfPuddlesCR()
    {
        yield return null;
    }

    /// <summary>
    /// Launches four fish, one every 0.2 to 0.4 seconds. Each uses the next section's start and end
    /// transforms when both arrays hold more than one entry, index 1 for left and 0 for right, and
    /// otherwise crosses the screen at a random upper height. Right-side fish are mirrored by a
    /// negative x scale.
    /// </summary>
    private IEnumerator FishJumpingOutOfWaterOverPathCR()
    {
        EnviroSection currentSection = EnviroM.CurEnviro.nextSection;
        Transform[] startPositions = currentSection._StartPositions;
        Transform[] endPositions = currentSection._EndPositions;
        for (int i = 0; i < 4; i++)
        {
            Vector3 target = Vector3.zero;
            Vector3 scale = Vector3.one * 4;
            var leftSide = TinyRand.Bool();
            Vector3 pos;
            if (leftSide)
            {
                if (startPositions != null && startPositions.Length > 1 && endPositions.Length > 1)
                {
                    pos = startPositions[1].position; target = endPositions[1].position;
                }
                else
                {
                    pos = new Vector3(minX + 2, UnityEngine.Random.Range(maxY / 2, maxY), 0);
                    target = new Vector3(maxX - 2, pos.y, 0);
                }
            }
            else
            {
                if (startPositions != null && startPositions.Length > 1 && endPositions.Length > 1)
                {
                    pos = startPositions[0].position; target = endPositions[0].position;
                }
                else
                {
                    pos = new Vector3(maxX - 2, UnityEngine.Random.Range(maxY / 2, maxY), 0);
                    target = new Vector3(minX + 2, pos.y, 0);
                }
                scale.x = -scale.x;
            }
            var fish = GetGeneric<SpriteAnimMoveTo>("JumpingFish", pos, Quaternion.identity);
            fish.GoToPos = target;
            fish.moveDelay = UnityEngine.Random.Range(0, 0.2f);
            fish.transform.localScale = scale;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.4f));
        }
    }

    #region RollinGlobe
    private IEnumerator KnightsComingAliveCR()
    {
        yield return null;
    }

    private IEnumerator GlobeFallRollToPlayerTapToDestroyCR()
    {
        Game.PlayerM.Controller.IsStopped = true;
        EnviroSection currentSection = EnviroM.CurEnviro.nextSection;
        // Uses the next section's first breakable if it has one. Otherwise a pooled globe is
        // spawned near the top left and registered so CleanUp returns it.
        ClickBreakable breakable = (currentSection._Breakables != null) ? currentSection._Breakables[0] : null;
        if (!breakable)
        {
            AddGenericPrefabToDic<ClickBreakable>("Prefabs/Enviro/Breakables/", "BreakableGlobe");
            breakable = GetGeneric<ClickBreakable>("BreakableGlobe", new Vector3(minX + 2, maxY / 2 + 2, 0), Quaternion.identity);
            AddGenericCleanup(breakable, "BreakableGlobe");
        }

        Vector3 pos1 = breakable.transform.position + (Vector3.right * 2.3f) + (Vector3.down * 1);
        Vector3 pos2 = pos1 + (Vector3.down * 3);

        float spinSpeed = 300;
        float moveSpeed = 4f;

        // Shake like nuts when the globe hits the ground
        cameraFollow.CameraShake(6, 4);

        GetEffect("fxDustCircle", breakable.transform.position, Quaternion.identity); // right side effect with a Puff effect

        Vector3 velocity = new Vector3(2.2f, 2f, 0);
        Vector3 gravity = Vector3.down * 5;
        float deccel = 1f;

        //Globe falling
        while (breakable.transform.position.y > 3.5f)
        {
            if (velocity.x > 0)
            {
                velocity.x -= Clock.deltaTime * deccel;
            }
            else
            {
                velocity.x = 0;
            }

            if (velocity.y > gravity.y)
            {
                velocity.y += (gravity.y * Clock.deltaTime);
            }

            var Step = (velocity * Clock.deltaTime);

            breakable.transform.position += Step;

            // Rotate
            var angle = breakable.transform.localEulerAngles;
            angle -= Vector3.forward * spinSpeed * Clock.deltaTime;
            breakable.transform.localEulerAngles = angle;

            yield return null;
        }



        GetEffect("fxDustCircle", new Vector3(breakable.transform.position.x, breakable.transform.position.y - 0.5f, 0), Quaternion.identity); // right side effect with a Puff effect

        Game.PlayerM.Controller.IsStopped = false;
        // The player moves again, and the globe slides down at the player's relative speed until
        // the player is within 0.8 below it.
        while (Game.PlayerPos.y < breakable.transform.position.y - .8f)
        {
            breakable.transform.position += (Vector3.down * Game.PlayerM.RelativeSpeed * Clock.deltaTime);
            yield return null;
        }

        //trigger the stop animatino
        Game.PlayerM.Controller.IsStopped = true;

        // The player is stopped and stunned for 0.2 seconds, and the coroutine then drives the
        // breakable's click handling each frame until its health reaches 0.
        Game.PlayerM.StunPlayer(0.2f);
        while (breakable.CurHealth > 0)
        {
            breakable.UpdateClickBreakable();
            yield return null;
        }

        Game.PlayerM.Controller.IsStopped = false;
        yield return null;
    }
    #endregion

    private IEnumerator MiniBossGargoyleCR()
    {
        yield return null;
    }

    //CENTRALIZED COROUTINE CLASS *****************************************
    public static Coroutine StartCR(IEnumerator Routine)
    {
        // Returns the Coroutine handle, which StopCR(Coroutine) or StopCR(ref Coroutine) needs to
        // stop it later.
        return Instance.StartCoroutine(Routine);
    }

    public static void StopCR(Coroutine Routine)
    {
        Instance.StopCoroutine(Routine);
    }

    public static void StopCR(ref Coroutine Routine)
    {
        // Stops the coroutine and clears the caller's handle, so a second call does nothing.
        if (Routine != null)
        {
            Instance.StopCoroutine(Routine);
            Routine = null;
        }
    }
}
