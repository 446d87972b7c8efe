// Runs the real scene builders and frame loop, one test at a time, each in a data folder of its own.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // A fresh engine with the start's scenes, an empty data folder and no mail yet.
    public static void Fresh()
    {
        NoMailYet();
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        GM.isFirst = true;
        // MyInvoke makes its host in its static constructor, once a process: make it again.
        if (MyInvoke.Instance == null)
        {
            var host = new GameObject("MyInvoke");
            UnityEngine.Object.DontDestroyOnLoad(host);
            typeof(MyInvoke).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, host.AddComponent<MyInvoke>());
        }
        Scenes.Register();
    }

    // A fresh start up to the loading screen's call, made as the native side makes it.
    public static void Loading()
    {
        Fresh();
        Engine.LoadScene("loadassets");
        GameObject.Find("Load1").SendMessage("loadassets", "");
    }

    // The start as the player runs it: loading, then "Startup" settled.
    public static void Started()
    {
        Fresh();
        Scenes.Start();
    }

    // The start against the stand-in game server in-process on a free loopback port (through
    // GAME_SERVER_URL, which the start reads), once logged in. Dispose it at the test's end.
    public static GameServer LoggedIn()
    {
        GameServer server = GameServer.Start(0);
        server.Log = TextWriter.Null;
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
        Started();
        Until(() => BackendInterface.Instance.CanSaveGameState());
        return server;
    }

    // The next start on the same data folder and server, once logged in.
    public static void Restart()
    {
        string data = Application.persistentDataPath;
        Engine.Quit();
        Fresh();
        Application.persistentDataPath = data;
        Scenes.Start();
        Until(() => BackendInterface.Instance.CanSaveGameState());
    }

    // The start, then a level entered through the game's flow as its button would; answers the knight.
    public static GameObject EnterLevel(string level = "EasyBounce")
    {
        Started();
        TutorialGameObject.Instance.TutorialLevelName = level;
        GameProgression.Instance.GoToLevel(level);
        Until(() => Application.loadedLevelName == level);
        Engine.Frames(2);
        return GameObject.FindWithTag("Player");
    }

    // The sword for the enemy at 24 and the shield for the arrow at 32.
    public static void PassEnemyAndArrow(GameObject knight)
    {
        Until(() => X(knight) > 22);
        Run("click Sword");
        Until(() => X(knight) > 29);
        Run("send Shield OnPress true");
        Until(() => X(knight) > 33);
        Run("send Shield OnPress false");
    }

    // A fresh process's mail: the run's mail is fetched when the level select next starts.
    public static void NoMailYet()
    {
        foreach (FieldInfo f in typeof(LevelSelectUIController).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (f.FieldType == typeof(ArrayList)) ((ArrayList)f.GetValue(null)).Clear();
        LevelSelectUIController.gonggaotitle = null;
        LevelSelectUIController.Gonggao_size = LevelSelectUIController.Jiangli_size = 0;
        Register.intance?.islingqu.Clear();
    }

    public static void Until(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Engine.Step();
        Assert.True(done(), "condition not reached in " + maxFrames + " frames");
    }

    // Typed commands; one that the start answers with an error line fails the test.
    public static void Run(params string[] lines)
    {
        TextWriter console = Console.Out;
        foreach (string line in lines)
        {
            var said = new StringWriter();
            Console.SetOut(said);
            try { Commands.Run(line); } finally { Console.SetOut(console); }
            Assert.DoesNotContain("\nerror: ", "\n" + said);
        }
    }

    // The day number the stand-in server counts days by.
    public static ulong Today { get { return (ulong)(DateTime.Now.Date - new DateTime(1970, 1, 1)).Days; } }
    public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    public static bool Tip(string text) { return UnityEngine.Object.FindObjectsOfType<UIConfirmationBox>().Any(b => b.textLabel.text == text); }
    public static float X(GameObject go) { return go.transform.position.x; }
    public static KnightMotion Motion(GameObject knight) { return knight.GetComponent<KnightMotion>(); }
}
