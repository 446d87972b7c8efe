// The level select: the content of "Startup" besides the managers. The map holds a node per level
// of Data/progression, named "N. level" in the progression's order, each placing its own button;
// the level select UI sits in a temporary root under the UI root, so it goes with the scene.
// Also the dialogs of these screens: level start, stamina, revive purchase and the pause screen.
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

public static partial class Scenes
{
    static void LevelSelect()
    {
        UIManager ui = Object.FindObjectOfType<UIManager>();
        ui.levelStartPrefab = LevelStartDialog();
        new GameObject("LevelSelectManager").AddComponent<LevelSelectManager>();

        GameObject root = ui.CreateTemporaryRoot("Level Select Root");
        LevelSelectUIController controller = root.AddComponent<LevelSelectUIController>();
        controller.mGuoChangDongHua = Object.FindObjectOfType<TutorialGameObject>().m_Tutorial_GuoChang;
        controller.worldUIRoots = new[] { new GameObject("World 1"), new GameObject("World 2"), new GameObject("World 3") };
        foreach (GameObject w in controller.worldUIRoots) w.transform.parent = root.transform;

        var cameraGO = new GameObject("Level Select Camera");
        cameraGO.tag = "MainCamera";
        cameraGO.transform.position = new Vector3(0f, 0f, -10f);
        Camera camera = cameraGO.AddComponent<Camera>();
        camera.orthographic = true;
        // The map is the scene's "Level Select Root", which UIRoot2dManager finds to tell the lobby is up.
        CameraDrag drag = Child<CameraDrag>(new GameObject("Level Select Root"), "Drag");
        drag.viewCamera = camera;
        drag.m_maxDistance = new Vector3(20000f, 1000f, 0f);
        drag.m_maxZoomLevel = 2f;

        var trail = new GameObject("Trail");
        var worldGO = new GameObject("World");
        worldGO.transform.parent = drag.transform;
        LevelSelectWorld world = worldGO.AddComponent<LevelSelectWorld>();
        world.cameraDrag = drag;
        world.trail = Child<LineRenderer>(trail, "Line");
        world.trailOverlay = Child<LineRenderer>(trail, "Overlay");
        world.unlockTrailSFX = Child<AudioSet>(trail, "Unlock Sound");
        world.gateNodePrefab = Prefab("Gate", typeof(LevelSelectParams));
        LevelSelectParams gate = world.gateNodePrefab.GetComponent<LevelSelectParams>();
        gate.levelType = LevelSelectParams.LevelType.Gate;
        gate.levelButtonPrefab = gate.levelButtonConPre = LevelButton("Gate Button");

        // Read from the file: the managers wake only after the scene is built.
        var levels = new JsonReader(((TextAsset)Resources.Load("Data/progression")).text).Deserialize<Dictionary<string, object>>();
        int i = 0;
        foreach (KeyValuePair<string, object> level in levels)
        {
            object music;
            ((Dictionary<string, object>)level.Value).TryGetValue("music", out music);
            bool knightmare = level.Key.StartsWith("Knightmare");
            // The chapter: World1 music is chapter 0, Knightmare n goes with chapter n.
            LevelNode(worldGO, ++i + ". " + level.Key, level.Key, i, knightmare ? level.Key[11] - '1' : music is string ? ((string)music)[5] - '1' : 0,
                level.Key == "Tournament" ? LevelSelectParams.LevelType.Tournament
                : knightmare ? LevelSelectParams.LevelType.Knightmare : LevelSelectParams.LevelType.Level);
        }
        // After the last chapter: more levels are coming.
        LevelNode(worldGO, "42. Coming Soon", "Blazing Inferno", 42.5f, 2, LevelSelectParams.LevelType.Construction);
    }

    static void LevelNode(GameObject world, string name, string level, float x, int chapter, LevelSelectParams.LevelType type)
    {
        LevelSelectParams node = Child<LevelSelectParams>(world, name);
        node.transform.localPosition = new Vector3(x * 200f, 0f, 0f);
        node.levelName = node.uiTitleText = level;
        node.world = chapter;
        node.levelType = type;
        node.levelButtonPrefab = node.levelButtonConPre = LevelButton(type == LevelSelectParams.LevelType.Construction ? "Coming Soon" : level);
    }

    // A button prefab named after its level, so that each spawned "LEVEL(Clone)" can be clicked.
    static GameObject LevelButton(string name)
    {
        GameObject go = Prefab(name, typeof(LevelSelectLevelButton));
        LevelSelectLevelButton button = go.GetComponent<LevelSelectLevelButton>();
        button.titleLabel = Child<UILabel>(go, "Title");
        button.gradeIcon = Child<UISprite>(go, "Grade");
        button.questIcons = new[] { Child<UISprite>(go, "Quest 1"), Child<UISprite>(go, "Quest 2") };
        return go;
    }

    // "UI Start Level": the level's title, a crest per objective and the start button, whose
    // message is test.showTilisetscreen.
    static GameObject LevelStartDialog()
    {
        GameObject go = Prefab("UI Start Level", typeof(LevelSelectScreen), typeof(LevelstartManager));
        LevelSelectScreen screen = go.GetComponent<LevelSelectScreen>();
        screen.titleText = Child<UILabel>(go, "Title");
        screen.stars = new[] { Child<UILevelStartSelection>(go, "Crest 1"), Child<UILevelStartSelection>(go, "Crest 2"), Child<UILevelStartSelection>(go, "Crest 3") };
        screen.delayBetweenShowingUnlockFX = 0.5f;
        go.GetComponent<LevelstartManager>().startlevelButton = new GameObject("Start Button");
        go.GetComponent<LevelstartManager>().startlevelButton.transform.parent = go.transform;
        return go;
    }

    // The stamina dialog and the revive purchase dialog that test opens.
    static void LevelSelectDialogs(GameObject managers)
    {
        test t = managers.GetComponentInChildren<test>();
        t.TilisetScreen = Prefab("UI Tili", typeof(UIDialogBox));
        Label(t.TilisetScreen, "Text", "Not enough stamina.");
        t.TilisetScreen1 = Prefab("UI Fuhuo", typeof(UIDialogBox));
        Label(t.TilisetScreen1, "Text", "No revives left.");
    }

    // HUDManager.pauseUI: the pause screen with its objective, title, restart button and the 3-2-1
    // countdown that resuming plays.
    public static GameObject PauseUI()
    {
        GameObject go = Prefab("UI Pause", typeof(PauseScreen));
        PauseScreen pause = go.GetComponent<PauseScreen>();
        pause.objectiveLabel = Child<UILabel>(go, "Objective");
        pause.titleLabel = Child<UILabel>(go, "Title");
        pause.restartButton = new GameObject("Restart Button");
        pause.restartButton.transform.parent = go.transform;
        pause.m_321Anime = Countdown();
        return go;
    }

    // The level's way on from the arrow: a wind-up key up in the air (a jump takes it), the
    // checkpoint station with its revive count ("Revives/Label") and the finish.
    static void LevelFlow()
    {
        var key = new GameObject("High Wind-up Key", typeof(HitObject), typeof(BreakableCollision));
        key.GetComponent<HitObject>().hitType = HitRecord.HitType.WindUpKey;
        key.AddComponent<BoxCollider>().isTrigger = true;
        key.transform.position = new Vector3(70f, 4f, 0f);
        BarStation station = Trigger<BarStation>("Checkpoint", 86f);
        station.FHtipsobj = new GameObject("Revives");
        station.FHtipsobj.transform.parent = station.transform;
        Child<UILabel>(station.FHtipsobj, "Label");
        Trigger<LevelEnd>("Level End", 100f);
    }

    static T Trigger<T>(string name, float x) where T : Component
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 1f, 0f);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(1f, 4f, 4f);
        return go.AddComponent<T>();
    }
}
