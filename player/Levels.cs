// The levels: a scene per level of Data/progression, named after it. Each is a plain level: the
// knight on a floor, the things on its way, the camera, and the UI with the HUD.
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using UnityEngine;

public static partial class Scenes
{
    static void RegisterLevels()
    {
        foreach (string level in Progression().Keys)
        {
            Engine.RegisterScene(level, Level);
        }
    }

    // The levels of Data/progression with their rules, in the file's order.
    static Dictionary<string, object> Progression()
    {
        return new JsonReader(((TextAsset)Resources.Load("Data/progression")).text).Deserialize<Dictionary<string, object>>();
    }

    static void Level()
    {
        LevelUI();
        Knight();
        Ground();
        Things();
        LevelFlow();
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 2, -10);
        LevelObjects();
    }

    // The scene's UI managers, then the HUD (HUDManager spawns its prefabs under the UI root) and
    // the objective tracker.
    static void LevelUI()
    {
        UIManagers();
        HUDManager hud = new GameObject("HUDManager").AddComponent<HUDManager>();
        hud.baseGameUI = Prefab("Game HUD", typeof(UIPanel));
        hud.buttonsHUD = hud.tabletButtonsHUD = ButtonsHUD();
        hud.gearHUD = GearHUD();
        hud.pauseHUD = Prefab("Pause HUD", typeof(PauseParams));
        hud.pauseHUD.GetComponent<PauseParams>().pauseButton = Child<PauseButton>(hud.pauseHUD, "Pause").gameObject;
        hud.pauseUI = PauseUI();
        hud.coinsHUD = hud.redCoinsHUD = hud.fairyHUD = hud.bowlingHUD = hud.deathCoinsHUD = hud.pacifistHUD = hud.rainHUD
            = hud.rollTrackerHUD = Prefab("Objective HUD", typeof(ObjectiveHUDParams));
        // The arena's stage record rolls the score on in "Tournament HUD(Clone)" (test.addcountforAni).
        hud.tournamentHUD = Prefab("Tournament HUD", typeof(ObjectiveHUDParams));
        hud.bossHealthHUD = Prefab("Boss HUD", typeof(BossHUDParams));
        hud.tutorialUI = Prefab("Tutorial Popup", typeof(HUDTutorial));
        hud.tutorialButtonGlow = Prefab("Tutorial Glow", typeof(UISprite));
        new GameObject("TrackObjectives").AddComponent<TrackObjectives>();
    }

    // The touch buttons, roots named after the action, for `click`/`send NAME OnPress true|false`.
    static GameObject ButtonsHUD()
    {
        GameObject hud = Prefab("Buttons HUD", typeof(HUDButtonParams));
        HUDButtonParams buttons = hud.GetComponent<HUDButtonParams>();
        buttons.JumpButtonRoot = Child<UISprite>(hud, "Jump").gameObject;
        buttons.SwordButtonRoot = Child<UISprite>(hud, "Sword").gameObject;
        buttons.DownButtonRoot = Child<UISprite>(hud, "Down").gameObject;
        buttons.ShieldButtonRoot = Child<UISprite>(hud, "Shield").gameObject;
        // The one-key clearance button opens test's one-key dialog.
        ShowDialogBoxButton oneKey = Child<ShowDialogBoxButton>(hud, "OneKey");
        oneKey.dialogBoxPrefab = Object.FindObjectOfType<test>().Tishiscreen_onekey;
        buttons.oneKeyButtonRoot = oneKey.gameObject;
        return hud;
    }

    static GameObject GearHUD()
    {
        GameObject hud = Prefab("Gear HUD", typeof(GearParams));
        GearParams gear = hud.GetComponent<GearParams>();
        gear.gear3D = Child<UISprite>(hud, "Gear 3D").gameObject;
        gear.gear2D = Child<UISprite>(hud, "Gear 2D").gameObject;
        gear.gear2D.SetActive(false);
        gear.gear = gear.gear3D.transform;
        gear.lifeFill = Child<UISprite>(hud, "Life");
        return hud;
    }

    // HUDManager.pauseUI: the pause screen with its objective, title, restart button and the 3-2-1
    // countdown that resuming plays.
    static GameObject PauseUI()
    {
        GameObject go = Prefab("UI Pause", typeof(PauseScreen));
        PauseScreen pause = go.GetComponent<PauseScreen>();
        pause.objectiveLabel = Child<UILabel>(go, "Objective");
        pause.titleLabel = Child<UILabel>(go, "Title");
        pause.restartButton = Child(go, "Restart Button");
        pause.m_321Anime = Countdown();
        return go;
    }

    // The knight, tagged "Player", standing at the origin.
    static void Knight()
    {
        var knight = new GameObject("RunningKnight") { tag = "Player" };
        knight.AddComponent<CheckpointAware>();
        knight.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        BoxCollider body = knight.AddComponent<BoxCollider>();
        body.center = new Vector3(0, 1, 0);
        body.size = new Vector3(0.8f, 2, 0.8f);
        knight.AddComponent<KnightInventory>();
        knight.AddComponent<KnightMotion>();
        KnightAnimation anim = knight.AddComponent<KnightAnimation>();
        anim.knightAnim = knight.AddComponent<Animation>();
        anim.mainCollider = body;
        anim.blinkFrequency = 3;
        anim.blinkVariance = 2;
        anim.hardLandingVelocity = -12;
        anim.keyUnwindSpeed = 90;
        anim.keyWindSpeed = -360;
        anim.keyWindTime = 0.3f;
        anim.keyWindPauseTime = 0.1f;
        anim.keyWindCyclesPerKeyPowerup = 3;
        anim.keyWindCyclesPerAction = 1;
        AudioSet sounds = Child<AudioSet>(knight, "Sounds");
        anim.animations = Clips(sounds, KnightAnimation.Layer.Base, WrapMode.Loop, 1,
                "idle", "ready", "run", "speedUp", "slide", "airSlide", "wallSlide", "airUp", "airDown")
            .Concat(Clips(sounds, KnightAnimation.Layer.Base, WrapMode.ClampForever, 0.3f,
                "jump", "doubleJump", "bounce", "knockback", "knockdown", "victory", "failure"))
            .Concat(Clips(sounds, KnightAnimation.Layer.Attack, WrapMode.ClampForever, 0.3f, "sword", "shieldUp", "shieldUpFlipped"))
            .Concat(Clips(sounds, KnightAnimation.Layer.Overlay, WrapMode.Once, 0.3f, "landSoft", "landHard", "blink"))
            .ToArray();
    }

    // Blank clips of the given length.
    static IEnumerable<KnightAnimation.AnimationData> Clips(AudioSet sounds, KnightAnimation.Layer layer, WrapMode wrap, float length, params string[] names)
    {
        return names.Select(n => new KnightAnimation.AnimationData
        {
            animation = new AnimationClip { name = n, length = length, wrapMode = wrap },
            layer = layer,
            partialBlendingRoots = new Transform[0],
            soundSet = sounds
        });
    }

    static void Ground()
    {
        BoxCollider floor = new GameObject("Floor").AddComponent<BoxCollider>();
        floor.center = new Vector3(100, -0.5f, 0);
        floor.size = new Vector3(220, 1, 4);
    }

    // What the knight meets at its run speed (5 a second): a coin, a wind-up key, an enemy that the
    // sword strikes down and an arrow that the shield blocks. Each breaks away when the knight takes
    // or overcomes it.
    static void Things()
    {
        Thing("Coin", HitRecord.HitType.Coin, 8, 1);
        Thing("Wind-up Key", HitRecord.HitType.WindUpKey, 16, 1);
        Thing("Enemy", HitRecord.HitType.Enemy, 24, 1);
        Thing("Arrow", HitRecord.HitType.ShieldBlockable, 32, 1);
    }

    static void Thing(string name, HitRecord.HitType type, float x, float y)
    {
        var thing = new GameObject(name, typeof(HitObject), typeof(BreakableCollision));
        thing.GetComponent<HitObject>().hitType = type;
        thing.AddComponent<BoxCollider>().isTrigger = true;
        thing.transform.position = new Vector3(x, y, 0);
    }

    // The level's way on from the arrow: a wind-up key up in the air (a jump takes it; the first
    // level's jump tutorial stops play just before it), the checkpoint station with its revive
    // count ("Revives/Label") and the finish.
    static void LevelFlow()
    {
        if (Application.loadedLevelName == "Get Yourself Learned Part 1")
            Box("Jump Tutorial", null, new Vector3(64, 2, 0), new Vector3(1, 4, 4), true).AddComponent<TutorialController>().topic = TutorialController.Topic.Jump;
        Thing("High Wind-up Key", HitRecord.HitType.WindUpKey, 70, 4);
        BarStation station = Box("Checkpoint", null, new Vector3(86, 1, 0), new Vector3(1, 4, 4), true).AddComponent<BarStation>();
        station.FHtipsobj = Child(station.gameObject, "Revives");
        Child<UILabel>(station.FHtipsobj, "Label");
        Box("Level End", null, new Vector3(100, 1, 0), new Vector3(1, 4, 4), true).AddComponent<LevelEnd>();
    }
}
