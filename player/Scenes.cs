// The scene builders: what each scene the code loads holds, placed as a saved scene would place it.
// Unset references are filled by the stand-in engine; art is blank.
using System;
using UnityEngine;

public static partial class Scenes
{
    public const string UIRootName = "UI Root Default (2D)(Clone)";

    public static void Register()
    {
        Engine.RegisterScene("loadassets", LoadAssets);
        Engine.RegisterScene("Startup", Startup);
    }

    // Builds "loadassets", hands it the native side's loadassets call and runs frames until the
    // loading bar has brought up "Startup" and it has settled.
    public static void Start()
    {
        Engine.LoadScene("loadassets");
        GameObject.Find("Load1").SendMessage("loadassets", "");
        for (int i = 0; i < 3000 && Application.loadedLevelName != "Startup"; i++) Engine.Step();
        Engine.Wait(2f);
    }

    // The loading screen: the persistent UI root holding Load1 with its bar, percentage and marker.
    static void LoadAssets()
    {
        var root = new GameObject(UIRootName);
        root.AddComponent<PersistentObject>();
        var load = new GameObject("Load1");
        load.transform.parent = root.transform;
        load.AddComponent<Load1>().url = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8007";
    }

    static void Startup()
    {
    }
}
