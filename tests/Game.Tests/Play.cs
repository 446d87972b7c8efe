// Runs the real scene builders and frame loop, one test at a time, each in a data folder of its own.
using System;
using System.IO;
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
        Scenes.Register();
    }

    // The start as the player runs it: loading, then "Startup" settled.
    public static void Started()
    {
        Fresh();
        Scenes.Start();
    }

    public static void Until(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Engine.Step();
        Assert.True(done(), "condition not reached in " + maxFrames + " frames");
    }
}
