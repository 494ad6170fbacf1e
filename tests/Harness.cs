// Each test is a fresh start of the player: wiped PlayerPrefs in a new temporary folder, the
// game's static state as at a first start, and the host's scenes and commands. A test fails on a
// logged exception unless it expects one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly List<string> logs = new List<string>();
    protected readonly List<string> exceptions = new List<string>();
    protected bool exceptionExpected;
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Engine.Reset();
        GameState.reklam_beklendi = false;
        GameState.reklam_sayac = 30;
        GameState.FB = null;
        GameState.LoadingManager = null;
        GameState.avatarSprite = null;
        GameState.avatarTexture = null;
        GameState.Options = null;
        GameState.btnShareShowcase = null;
        GameState.FacebookIsim = null;
        GameState.OyunMode = OyunMode.Showcase;
        GameState.OyunSeviye = OyunSeviye.Kolay;
        GameState.mapIdx = 6;
        LevelSonu.KaydedilenPuan = 0;
        ScoreCollision.LastTrigger = null;
        QualitySettings.antiAliasing = 0;
        Application.logMessageReceived += Log;
    }

    void Log(string message, string stackTrace, LogType type)
    {
        logs.Add(message);
        if (type == LogType.Exception) exceptions.Add(message + "\n" + stackTrace);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Log;
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        if (!exceptionExpected) Assert.Empty(exceptions);
    }

    protected static void Start(string scene = "mainmenu") { Host.Start(scene); }

    // Runs host commands, one a line, and returns what they printed.
    protected static string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }

    protected static GameObject Obj(string name) { return Host.Find(name, true); }
    protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
    protected static string Text(string name) { return Get<Text>(name).text; }
    protected static bool Active(string name) { return Obj(name).activeInHierarchy; }
    static IEnumerable<GameObject> ActiveNamed(string name) { return Engine.objects.Where(o => o.name == name && o.InScene && o.activeInHierarchy); }
    protected static int Count(string name) { return ActiveNamed(name).Count(); }
    protected static string[] Texts(string name) { return ActiveNamed(name).Select(o => o.GetComponent<Text>().text).ToArray(); }
    protected static Vector3 Position(string name) { return Obj(name).transform.position; }
    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.1f)
    {
        Assert.True((expected - actual).magnitude < within, "expected " + expected + ", was " + actual);
    }
    protected static Vector3 Velocity() { return Get<Rigidbody>("Player").velocity; }

    // From the menu into a game of that mode.
    protected static void Play(string modeButton)
    {
        Run("click Menu " + modeButton, "wait 0.2");
        Assert.NotNull(Obj("GameManager"));
    }

    // A competitive start, two hops to the score boxes.
    protected static void HopTwice()
    {
        Play("OnCompetitiveClicked");
        Run("wait 2.1", "press Jump", "wait 1.3");
        Assert.Equal("70", Text("txtScore"));
        Run("press Jump", "wait 1.3");
    }
}
