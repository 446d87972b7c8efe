using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using com.elvodor.model;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    const string First = "Get Yourself Learned Part 1";

    // The start with the stand-in server, on the level select once the login has settled.
    static GameServer Start()
    {
        GameServer server = Play.Server();
        server.Log = TextWriter.Null;
        Play.Started();
        Play.Until(() => BackendInterface.Instance.GetUserID() != 0);
        return server;
    }

    static void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line); }
    static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    static UIConfirmationBox Confirmation() { return GameObject.Find("UI Confirmation(Clone)").GetComponent<UIConfirmationBox>(); }
    static float KnightX() { return GameObject.FindWithTag("Player").transform.position.x; }

    static LevelSelectLevelButton Button(string level)
    {
        return GameObject.Find(UIManager.UIRootName + "/Level Select Root").GetComponentsInChildren<LevelSelectLevelButton>(true).First(b => b.name == level + "(Clone)");
    }

    static void Complete(string level, InventoryManager.LevelGrade grade, params ObjectivesManager.ObjectiveType[] objectives)
    {
        InventoryManager.Instance.SetLevelGrade(level, grade);
        foreach (var objective in new[] { ObjectivesManager.ObjectiveType.CompleteLevel }.Concat(objectives))
            InventoryManager.Instance.SetLevelObjectiveComplete(level, objective);
    }

    static void Refresh()
    {
        LevelSelectManager.Instance.StartCoroutine(LevelSelectManager.Instance.ReFresh());
        Engine.Frames(2);
    }

    // The first level entered from the level select through its start button, with the tutorial's
    // intro over.
    static void EnterLevel()
    {
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        Run("click " + First + "(Clone)");
        Play.Until(() => LevelSelectScreen.instance != null);
        Run("send test showTilisetscreen");
        Play.Until(() => Application.loadedLevelName == First);
        Engine.Frames(2);
    }

    [Fact]
    public void TheLevelSelectShowsEachLevelAndOpensTheStartDialogOfAnOpenOne()
    {
        using (Start())
        {
            Complete(First, InventoryManager.LevelGrade.S);
            Complete("EasyBounce", InventoryManager.LevelGrade.B);
            Complete("Level 1-3", InventoryManager.LevelGrade.C, ObjectivesManager.ObjectiveType.RedCoins);
            Refresh();

            Assert.All(MasterOfUnlocking.Instance.GetAllLevelNames(), level => Button(level));
            Assert.Equal(LevelSelectLevelButton.ButtonState.Completed, Button(First).State);
            Assert.Equal("gradeB", Button("EasyBounce").gradeIcon.spriteName);
            Assert.Equal(new[] { "crest_diamond_on", "crest_bowling_off" }, Button("Level 1-3").questIcons.Select(q => q.spriteName));
            Assert.Equal(LevelSelectLevelButton.ButtonState.Locked, Button("Level 1-5").State);
            Assert.False(Button("Level 2-1").gameObject.activeSelf);

            Run("click Level 1-5(Clone)");
            Assert.Equal("Finish the previous chapter to unlock this level.", Confirmation().textLabel.text);
            Run("send UI Confirmation(Clone) Accept 0", "click Level 1-4(Clone)");
            Play.Until(() => GameObject.Find("UI Start Level(Clone)") != null);
            Assert.Equal("Chapter 1 Level 4", Text("UI Start Level(Clone)/Title"));
            Assert.Equal(new[] { "crestGrade", "crest_umbrella_off", "crest_net_off" },
                GameObject.Find("UI Start Level(Clone)").GetComponent<LevelSelectScreen>().stars.Select(s => s.icon.spriteName));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheStartButtonEntersTheLevelThroughTheServerOrShowsTheStaminaDialog()
    {
        using (GameServer server = Start())
        {
            EnterLevel();

            Assert.Equal(29, TimeManager.tilizhi_PVE);
            Assert.Equal(29u, server.Data.Users.Single().Levels.Points);
            Assert.Null(GameObject.Find("UI Start Level(Clone)"));

            GameProgression.Instance.GoToLevelSelect();
            Play.Until(() => Application.loadedLevelName == "Startup");
            TimeManager.tilizhi_PVE = 0;
            Run("send test showTilisetscreen");
            Engine.Frames(3);
            Assert.NotNull(GameObject.Find("UI Tili(Clone)"));
            Assert.Equal("Startup", Application.loadedLevelName);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void PauseShowsTheObjectiveThenResumesAfterTheCountdownOrQuits()
    {
        using (Start())
        {
            EnterLevel();
            Run("click Pause");
            Assert.True(GameFlowController.Instance.Paused);
            Assert.Equal("Reach the end", Text("UI Pause(Clone)/Objective"));
            Assert.Equal("First Steps", Text("UI Pause(Clone)/Title"));

            Run("send UI Pause(Clone) Accept 0");
            Assert.Null(GameObject.Find("UI Pause(Clone)"));
            Assert.Equal("3", Text("UI 321(Clone)/Num"));
            Engine.Wait(1.5f);
            Assert.Equal("2", Text("UI 321(Clone)/Num"));
            Assert.Equal(0f, Time.timeScale);
            Engine.Wait(1.6f);
            Assert.False(GameFlowController.Instance.Paused);
            Assert.Equal(1f, Time.timeScale);

            Run("send Pause HUD(Clone) OnApplicationPause True");
            Assert.NotNull(GameObject.Find("UI Pause(Clone)"));
            Run("send UI Pause(Clone) Accept 2");
            Play.Until(() => Application.loadedLevelName == "Startup");
            Assert.False(GameFlowController.Instance.Paused);
            Assert.Empty(Engine.Errors);
        }
    }

    // With revives left a restart asks chapter or checkpoint and costs one; a restart from the
    // chapter before any checkpoint goes back to the level's start, after one it loads the level
    // again; with none left the revive offer opens; with checkpoints off the level loads again.
    [Fact]
    public void RestartAsksChapterOrCheckpointWhileRevivesLast()
    {
        using (Start())
        {
            EnterLevel();
            Play.Until(() => KnightX() > 5);
            Run("click Pause", "send UI Pause(Clone) Accept 1");
            Assert.Equal("Restart the level?", Confirmation().textLabel.text);
            Assert.Equal("From the checkpoint", Confirmation().cancelLabel.text);
            Run("send UI Confirmation(Clone) Accept 0");
            Assert.Equal(4, TimeManager.intance.Fuhuocishu);
            Assert.Equal("X4", Text("Checkpoint/Revives/Label"));
            Assert.InRange(KnightX(), 0f, 0.5f);
            Assert.Null(GameObject.Find("UI Pause(Clone)"));

            CheckpointRegistry.Instance.SetCheckpoint();
            GameObject knight = GameObject.FindWithTag("Player");
            Run("click Pause", "send UI Pause(Clone) Accept 1", "send UI Confirmation(Clone) Accept 0");
            Play.Until(() => GameObject.FindWithTag("Player") != knight);
            Assert.Equal(3, TimeManager.intance.Fuhuocishu);

            Engine.Frames(2);
            TimeManager.intance.Fuhuocishu = 0;
            Run("click Pause", "send UI Pause(Clone) Accept 1");
            Assert.NotNull(GameObject.Find("UI Fuhuo(Clone)"));
            Assert.NotNull(GameObject.Find("UI Pause(Clone)"));
            Assert.Null(GameObject.Find("UI Confirmation(Clone)"));

            InventoryManager.Instance.SetCheckpointsOn(false);
            knight = GameObject.FindWithTag("Player");
            Run("send UI Pause(Clone) Accept 1");
            Play.Until(() => GameObject.FindWithTag("Player") != knight);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ReachingTheEndRecordsTheGradeAndUnlocksTheNextLevel()
    {
        using (GameServer server = Start())
        {
            EnterLevel();
            Play.Until(() => KnightX() > 22);
            Run("click Sword");
            Play.Until(() => KnightX() > 29);
            Run("send Shield OnPress true");
            Play.Until(() => KnightX() > 33);
            Run("send Shield OnPress false");
            Play.Until(() => KnightX() > 65);
            Run("click Jump");
            Play.Until(() => Application.loadedLevelName == "Startup", 900);
            Engine.Frames(2);

            Assert.Equal(1, server.Data.Users.Single().Best[1].level_id);
            Assert.Equal(InventoryManager.LevelGrade.S, InventoryManager.Instance.GetLevelGrade(First));
            Assert.True(InventoryManager.Instance.GetLevelObjectiveComplete(First, ObjectivesManager.ObjectiveType.CompleteLevel));
            Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("EasyBounce").State);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheMailFetchFillsTheNoticesRewardsAndClaimStates()
    {
        using (GameServer server = Start())
        {
            // A fresh process: the mail of the run is not fetched yet.
            foreach (FieldInfo f in typeof(LevelSelectUIController).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(ArrayList)) ((ArrayList)f.GetValue(null)).Clear();
            LevelSelectUIController.gonggaotitle = null;
            LevelSelectUIController.Gonggao_size = LevelSelectUIController.Jiangli_size = 0;
            var gift = new Mail_Attachment_Parameters { coins = 300 };
            gift.item_list.Add(new Item { item_id = 11, item_count = 2 });
            server.Data.Mails.Add(new Mail
            {
                mail_id = 50, receiver_id = BackendInterface.Instance.GetUserID(), mail_type = (uint)Mail_Type.mail_reward, mail_flag = 1,
                title = Encoding.UTF8.GetBytes("Arena prize"), content = new byte[0], attachment = Register.intance.Serialize_a(ref gift)
            });

            GameProgression.Instance.GoToLevelSelect();
            Play.Until(() => LevelSelectUIController.gonggaotitle != null);

            Assert.Equal(new[] { "Announcement" }, LevelSelectUIController.gonggaotitle);
            Assert.Equal(new[] { "Arena prize", "Welcome gift" }, LevelSelectUIController.jianglititle);
            Assert.Equal(300, LevelSelectUIController.jianglicoins[0]);
            Assert.Equal(11, LevelSelectUIController.jiangliitem_id[0]);
            Assert.True(Register.intance.islingqu[50]);
            Assert.False(Register.intance.islingqu[LevelSelectUIController.gonggaoid[0]]);
            Assert.Equal(2, PlayerPrefs.GetInt("Jiangli_size"));

            GameProgression.Instance.GoToLevelSelect();
            Play.Until(() => Application.loadedLevelName == "Startup");
            Engine.Frames(3);
            Assert.Equal(1, LevelSelectUIController.Gonggao_size);
            Assert.Empty(Engine.Errors);
        }
    }

    // Locked levels hide beyond the highest open chapter; a Knightmare opens with an A on the
    // chapter's boss and tells the rank it needs; the sign after the last chapter is coming soon.
    [Fact]
    public void LockRulesOnTheShippedProgression()
    {
        Play.Started();
        Engine.Frames(2);
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button(First).State);
        Assert.Equal(LevelSelectLevelButton.ButtonState.Locked, Button("Tournament").State);
        foreach (string hidden in new[] { "Level 2-1", "Knightmare 1", "Blazing Inferno", "Gate Button" })
            Assert.False(Button(hidden).gameObject.activeSelf);

        Complete("RotatingFloor", InventoryManager.LevelGrade.B);
        Refresh();
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("Level 2-1").State);
        Assert.Equal(LevelSelectLevelButton.ButtonState.Locked, Button("Knightmare 1").State);
        Run("click Knightmare 1(Clone)");
        Assert.Equal("Get an A rank on every level of chapter 1.", Text("TiShiKuang(Clone)/Message"));
        // Level 3-1 asks 30 crests before its chapter opens.
        Assert.True(MasterOfUnlocking.Instance.GetLocked("Level 3-1"));
        Assert.False(Button("Level 3-1").gameObject.activeSelf);

        Complete("RotatingFloor", InventoryManager.LevelGrade.A);
        Complete("Blazing Inferno", InventoryManager.LevelGrade.A);
        Refresh();
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("Knightmare 1").State);
        Run("click Coming Soon(Clone)");
        Assert.Equal("This level is coming soon.", Confirmation().textLabel.text);
    }

    [Fact]
    public void LevelCodesSkipTheBossesAndNumberThemFrom101()
    {
        Play.Started();
        int[] lines = { 1, 15, 16, 17, 28, 29, 30, 41, 42, 43 };
        Assert.Equal(new[] { 1, 15, 101, 16, 27, 102, 28, 39, 103, 43 }, lines.Select(test.intance.GuanKaZhuanHuan));
        Assert.Equal(16, test.intance.levelID_forline["RotatingFloor"]);
        Assert.Equal(43, test.intance.levelID_forline["Knightmare 1"]);
    }
}
