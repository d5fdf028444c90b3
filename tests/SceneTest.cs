// The support the scene tests share: each test begins and ends in an empty world as a new process has it, with its
// own data folder (removed afterwards) and the game's log kept in `log`; then sceneGame's start and the taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    protected const string Cam = "UI Root/Camera/";
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    // Every static field of the game's classes and of the outside code's stand-ins (the engine's own are
    // StandIn.Reset's), with its value before the first world: managers, pools, flags, popups' and plug-ins' state.
    static readonly List<KeyValuePair<FieldInfo, object>> statics = typeof(Game).Assembly.GetTypes()
        .Concat(typeof(StandIn).Assembly.GetTypes())
        .Where(t => t.Namespace != "UnityEngine" && !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute), false))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral)
        .Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

    protected SceneTest()
    {
        NewWorld();
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
        NewWorld();
        Directory.Delete(dir, true);
    }

    // No objects, clock or input; the statics as before the first world (collections emptied); the same random
    // numbers every run.
    public static void NewWorld()
    {
        StandIn.Reset();
        foreach (var s in statics)
        {
            if (s.Value is ICollection c && !(c is Array))
                c.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(c, null);
            if (!s.Key.IsInitOnly)
                s.Key.SetValue(null, s.Value);
        }
        Social.Active = new Local();
        UnityEngine.Random.InitState(1);
    }

    // A start of the game (a release build, or a debug one) on the data folder as it is: a new world, sceneGame
    // loaded, frames run.
    protected static void StartGame(int frames = 300, bool debugBuild = false)
    {
        NewWorld();
        GameDetails.isDebug = debugBuild;
        SceneManager.LoadScene("sceneGame");
        StandIn.RunFrames(frames);
    }

    // The start's notices closed: the push notification question answered no, the daily login reward.
    protected static void CloseNotices()
    {
        foreach (string button in new[] { "popupConfirmation(Clone)/buttonNo", "popupDailyLogin(Clone)/buttonClose" })
            if (GameObject.Find(Cam + button) != null)
                Click(Cam + button);
    }

    // An Endless run (the mode panel's call) for a player past the tutorial.
    protected static void StartEndless(int frames)
    {
        Player.sawTutorial = true;
        Game.StartGameMode(E.GameModes.Endless);
        StandIn.RunFrames(frames);
    }

    // A tap as NGUI delivers it (OnPress down and up, OnClick), as the host's click; then frames for the button's
    // pop, the callback and a popup's fade.
    protected static void Click(string path, int frames = 30)
    {
        Click(GameObject.Find(path), frames);
    }

    protected static void Click(GameObject go, int frames = 30)
    {
        Assert.NotNull(go);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        StandIn.RunFrames(frames);
    }

    protected static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    protected static PlayerDef Player { get { return Game.PlayerM.CurPlayer; } }

    protected SaveDataManager.PlayerSaveData Saved()
    {
        return XMLUtil.LoadXMLAs<SaveDataManager.PlayerSaveData>(Path.Combine(dir, "savedata.xml"), false);
    }
}
