// Runs the real scene builders and frame loop, one test at a time, each in a data folder of its own.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // A fresh engine with the start's scenes and an empty data folder.
    public static void Fresh()
    {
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

    // The start as the player runs it: loading, then "Startup" settled.
    public static void Started()
    {
        Fresh();
        Scenes.Start();
    }

    // The stand-in game server in-process on a free loopback port, with Load1.url pointing at it (through
    // GAME_SERVER_URL, which the start reads). Dispose it at the test's end.
    public static GameServer Server()
    {
        GameServer server = GameServer.Start(0);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
        if (Load1.intance != null) Load1.intance.url = server.Url;
        return server;
    }

    public static void Until(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Engine.Step();
        Assert.True(done(), "condition not reached in " + maxFrames + " frames");
    }
}
