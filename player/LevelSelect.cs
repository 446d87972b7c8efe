// The level select: the content of "Startup" besides the managers. The map holds a node per level
// of Data/progression, named "N. level" in the progression's order, each placing its own button;
// the level select UI sits in a temporary root under the UI root, so it goes with the scene.
// Also the dialogs of these screens: level start, stamina and revive purchase.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static void LevelSelect(UIManager ui)
    {
        ui.levelStartPrefab = LevelStartDialog();
        new GameObject("LevelSelectManager").AddComponent<LevelSelectManager>();

        GameObject root = ui.CreateTemporaryRoot("Level Select Root");
        LevelSelectUIController controller = root.AddComponent<LevelSelectUIController>();
        controller.mGuoChangDongHua = Object.FindObjectOfType<TutorialGameObject>().m_Tutorial_GuoChang;
        controller.worldUIRoots = new[] { Child(root, "World 1"), Child(root, "World 2"), Child(root, "World 3") };
        // The player and the level stamina (count, time to the next point).
        controller.usernamelabel = Child<UILabel>(root, "Player Name");
        controller.Touxiang = Child<UISprite>(root, "Avatar");
        controller.Touxiangframe = Child<UISprite>(root, "Avatar Frame");
        controller.Tilizhishu = Child<UILabel>(root, "Stamina");
        controller.Tilizhi = Child<UILabel>(root, "Next Point");

        var cameraGO = new GameObject("Level Select Camera");
        cameraGO.tag = "MainCamera";
        cameraGO.transform.position = new Vector3(0f, 0f, -10f);
        Camera camera = cameraGO.AddComponent<Camera>();
        camera.orthographic = true;
        // The map is the scene's "Level Select Root", which UITournamenttili finds to tell the lobby is up.
        CameraDrag drag = Child<CameraDrag>(new GameObject("Level Select Root"), "Drag");
        drag.viewCamera = camera;
        drag.m_maxDistance = new Vector3(20000f, 1000f, 0f);
        drag.m_maxZoomLevel = 2f;

        var trail = new GameObject("Trail");
        LevelSelectWorld world = Child<LevelSelectWorld>(drag.gameObject, "World");
        world.cameraDrag = drag;
        world.trail = Child<LineRenderer>(trail, "Line");
        world.trailOverlay = Child<LineRenderer>(trail, "Overlay");
        world.unlockTrailSFX = Child<AudioSet>(trail, "Unlock Sound");
        world.gateNodePrefab = Prefab("Gate", typeof(LevelSelectParams));
        LevelSelectParams gate = world.gateNodePrefab.GetComponent<LevelSelectParams>();
        gate.levelType = LevelSelectParams.LevelType.Gate;
        gate.levelButtonPrefab = gate.levelButtonConPre = LevelButton("Gate Button");

        // Read from the file: the managers wake only after the scene is built.
        int i = 0;
        foreach (KeyValuePair<string, object> level in Progression())
        {
            object music;
            ((Dictionary<string, object>)level.Value).TryGetValue("music", out music);
            bool knightmare = level.Key.StartsWith("Knightmare");
            // The chapter: World1 music is chapter 0, Knightmare n goes with chapter n.
            LevelNode(world.gameObject, ++i + ". " + level.Key, level.Key, i, knightmare ? level.Key[11] - '1' : music is string ? ((string)music)[5] - '1' : 0,
                level.Key == "Tournament" ? LevelSelectParams.LevelType.Tournament
                : knightmare ? LevelSelectParams.LevelType.Knightmare : LevelSelectParams.LevelType.Level);
        }
        // After the last chapter: more levels are coming.
        LevelNode(world.gameObject, "42. Coming Soon", "Blazing Inferno", 42.5f, 2, LevelSelectParams.LevelType.Construction);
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
        go.GetComponent<LevelstartManager>().startlevelButton = Child(go, "Start Button");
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
}
