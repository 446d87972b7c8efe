// The scene builders: what each scene the code loads holds, placed as a saved scene would place it.
// Unset references are filled by the stand-in engine; art is blank.
using System;
using UnityEngine;

public static partial class Scenes
{
    public const string UIRootName = UIManager.UIRootName;

    public static void Register()
    {
        Engine.RegisterScene("loadassets", LoadAssets);
        Engine.RegisterScene("Startup", Startup);
        RegisterLevels();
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

    // The loading screen: the persistent UI root holding Load1 with its bar, percentage and marker;
    // and the managers the start-up login uses, kept across scene loads: BackendInterface has GM
    // read the tables and starts the login here, before the level select reads the save.
    static void LoadAssets()
    {
        var root = new GameObject(UIRootName);
        root.AddComponent<PersistentObject>();
        Child<Load1>(root, "Load1").url = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8007";
        var managers = new GameObject("Managers");
        managers.AddComponent<PersistentObject>();
        Child<GM>(managers, "GM");
        // The four free rewards are on offer, as the scene's Register holds them.
        Child<Register>(managers, "Register").viewYoumi = new[] { true, true, true, true };
        Child<GlobalMethod>(managers, "GlobalMethod");
        Child<BackendInterface>(managers, "BackendInterface");
    }

    // The scene after loading, also the level select: the rest of the game's managers with the
    // prefabs they hold (placed once), then the UI managers, the map and the lobby.
    static void Startup()
    {
        if (GameObject.Find("Managers/test") == null) Managers(GameObject.Find("Managers"));
        UIManager ui = UIManagers();
        LevelSelect(ui);
        LobbyDialogs(ui);
    }

    static void Managers(GameObject root)
    {
        Child<test>(root, "test");
        Child<TutorialGameObject>(root, "TutorialGameObject");
        Music(root);
        Dialogs(root);
        LevelSelectDialogs(root);
    }

    // Each scene's UI managers: UIManager with its confirmation box, and WindowManager.
    static UIManager UIManagers()
    {
        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.confirmBoxPrefab = ConfirmBox("UI Confirmation");
        new GameObject("WindowManager").AddComponent<WindowManager>();
        return ui;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    // A prefab carrying the given components; its unset references are filled like a scene's.
    static GameObject Prefab(string name, params Type[] components)
    {
        return Engine.MakePrefab(new GameObject(name, components));
    }
}
