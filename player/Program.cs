// The start: does the part of Unity's player. It registers the scene builders, builds
// "loadassets", calls Load1.loadassets as the native side does, runs frames until the start-up
// settles, then reads typed commands from standard input, one a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line)) break;
        }
        Engine.Quit();
    }
}
