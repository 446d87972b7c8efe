/*
 * Exercises the level-select screen and the way into and out of levels, mostly under
 * Play.LoggedIn. That returns a GameServer whose Data lets tests seed mail and check what reached
 * the server. Complete sets progress straight through InventoryManager, and Refresh reruns
 * LevelSelectManager.ReFresh so the buttons show it. Button finds a level's button even when it is
 * hidden. EnterLevel takes the real path: it clicks the first level, sends showTilisetscreen to
 * the test object and waits for the scene.
 */
using System.Linq;
using System.Text;
using com.elvodor.model;
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// The first level's name. Its button carries a (Clone) suffix.
    /// </summary>
    const string First = "Get Yourself Learned Part 1";

    /// <summary>
    /// Throws when no confirmation box is open.
    /// </summary>
    static UIConfirmationBox Confirmation() { return GameObject.Find("UI Confirmation(Clone)").GetComponent<UIConfirmationBox>(); }
    static float KnightX() { return Play.X(GameObject.FindWithTag("Player")); }

    static LevelSelectLevelButton Button(string level)
    {
        // GetComponentsInChildren with true includes inactive buttons, so hidden levels are found
        // too. First throws when no button matches.
        return GameObject.Find(UIManager.UIRootName + "/Level Select Root").GetComponentsInChildren<LevelSelectLevelButton>(true).First(b => b.name == level + "(Clone)");
    }

    static void Complete(string level, InventoryManager.LevelGrade grade, params ObjectivesManager.ObjectiveType[] objectives)
    {
        InventoryManager.Instance.SetLevelGrade(level, grade);
        // CompleteLevel is always set, followed by any extra objectives. For example,
        // Complete("Level 1-3", C, RedCoins) sets both.
        foreach (var objective in new[] { ObjectivesManager.ObjectiveType.CompleteLevel }.Concat(objectives))
            InventoryManager.Instance.SetLevelObjectiveComplete(level, objective);
    }

    static void Refresh()
    {
        // Runs the refresh as a coroutine on the manager and gives it two frames to finish.
        LevelSelectManager.Instance.StartCoroutine(LevelSelectManager.Instance.ReFresh());
        Engine.Frames(2);
    }

    // The first level entered from the level select through its start button, with the tutorial's
    // intro over.
    static void EnterLevel()
    {
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        Play.Run("click " + First + "(Clone)");
        Play.Until(() => LevelSelectScreen.instance != null);
        // The message goes out only once the start screen exists, and the level then loads.
        Play.Run("send test showTilisetscreen");
        Play.Until(() => Application.loadedLevelName == First);
        Engine.Frames(2);
    }

    [Fact]
    public void TheLevelSelectShowsEachLevelAndOpensTheStartDialogOfAnOpenOne()
    {
        using (Play.LoggedIn())
        {
            Complete(First, InventoryManager.LevelGrade.S);
            Complete("EasyBounce", InventoryManager.LevelGrade.B);
            Complete("Level 1-3", InventoryManager.LevelGrade.C, ObjectivesManager.ObjectiveType.RedCoins);
            Refresh();

            // Every level name must have a button, since Button throws otherwise.
            Assert.All(MasterOfUnlocking.Instance.GetAllLevelNames(), level => Button(level));
            Assert.Equal(LevelSelectLevelButton.ButtonState.Completed, Button(First).State);
            Assert.Equal("gradeB", Button("EasyBounce").gradeIcon.spriteName);
            // Level 1-3 shows RedCoins as done (on) and its other quest as not done (off).
            Assert.Equal(new[] { "crest_diamond_on", "crest_bowling_off" }, Button("Level 1-3").questIcons.Select(q => q.spriteName));
            Assert.Equal(LevelSelectLevelButton.ButtonState.Locked, Button("Level 1-5").State);

            Play.Run("click Level 1-5(Clone)");
            Assert.Equal("Finish the previous chapter to unlock this level.", Confirmation().textLabel.text);
            // Accept 0 dismisses the lock message. Level 1-4, open now that 1-3 is complete, is
            // then clicked.
            Play.Run("send UI Confirmation(Clone) Accept 0", "click Level 1-4(Clone)");
            Play.Until(() => GameObject.Find("UI Start Level(Clone)") != null);
            Assert.Equal("Chapter 1 Level 4", Play.Text("UI Start Level(Clone)/Title"));
            // The start dialog shows the grade crest and both quests unlit.
            Assert.Equal(new[] { "crestGrade", "crest_umbrella_off", "crest_net_off" },
                GameObject.Find("UI Start Level(Clone)").GetComponent<LevelSelectScreen>().stars.Select(s => s.icon.spriteName));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TheStartButtonEntersTheLevelThroughTheServerOrShowsTheStaminaDialog()
    {
        using (GameServer server = Play.LoggedIn())
        {
            EnterLevel();

            // Entering the level costs one point, leaving 29 both locally and on the server.
            Assert.Equal(29, TimeManager.tilizhi_PVE);
            Assert.Equal(29u, server.Data.Users.Single().Levels.Points);

            GameProgression.Instance.GoToLevelSelect();
            Play.Until(() => Application.loadedLevelName == "Startup");
            // The lobby shows the level stamina and the time to its next point.
            Engine.Frames(1);
            // The lobby shows 29 of 30, and the time to the next point as 04:xx or 05:xx.
            Assert.Equal("29/30", Play.Text(UIManager.UIRootName + "/Level Select Root/Stamina"));
            Assert.Matches("^0[45]:[0-5][0-9]$", Play.Text(UIManager.UIRootName + "/Level Select Root/Next Point"));
            // With no points left, the same message opens UI Tili, and the scene stays on Startup.
            TimeManager.tilizhi_PVE = 0;
            Play.Run("send test showTilisetscreen");
            Engine.Frames(3);
            Assert.NotNull(GameObject.Find("UI Tili(Clone)"));
            Assert.Equal("Startup", Application.loadedLevelName);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void PauseShowsTheObjectiveThenResumesAfterTheCountdownOrQuits()
    {
        using (Play.LoggedIn())
        {
            EnterLevel();
            Play.Run("click Pause");
            Assert.True(GameFlowController.Instance.Paused);
            // Pause shows the level's objective and title.
            Assert.Equal("Reach the end", Play.Text("UI Pause(Clone)/Objective"));
            Assert.Equal("First Steps", Play.Text("UI Pause(Clone)/Title"));

            Play.Run("send UI Pause(Clone) Accept 0");
            // Accept 0 resumes through a 3-2-1 countdown. After 3.1 s, play runs again at time
            // scale 1.
            Assert.Equal("3", Play.Text("UI 321(Clone)/Num"));
            Engine.Wait(3.1f);
            Assert.False(GameFlowController.Instance.Paused);
            Assert.Equal(1f, Time.timeScale);

            // An app pause opens the pause screen. Accept 2 then quits to Startup and clears the
            // pause.
            Play.Run("send Pause HUD(Clone) OnApplicationPause True");
            Assert.NotNull(GameObject.Find("UI Pause(Clone)"));
            Play.Run("send UI Pause(Clone) Accept 2");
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
        using (Play.LoggedIn())
        {
            EnterLevel();
            Play.Until(() => KnightX() > 5);
            Play.Run("click Pause", "send UI Pause(Clone) Accept 1");
            Assert.Equal("Restart the level?", Confirmation().textLabel.text);
            // The cancel button offers the checkpoint, so Accept 0 takes the chapter restart.
            Assert.Equal("From the checkpoint", Confirmation().cancelLabel.text);
            Play.Run("send UI Confirmation(Clone) Accept 0");
            // Fuhuocishu drops by one per restart: 4 after the first and 3 after the second.
            Assert.Equal(4, TimeManager.intance.Fuhuocishu);
            // With no checkpoint set yet, the knight is simply moved back to x 0 to 0.5.
            Assert.InRange(KnightX(), 0f, 0.5f);

            CheckpointRegistry.Instance.SetCheckpoint();
            GameObject knight = GameObject.FindWithTag("Player");
            Play.Run("click Pause", "send UI Pause(Clone) Accept 1", "send UI Confirmation(Clone) Accept 0");
            // After a checkpoint, the chapter restart reloads the level, which shows as a new
            // Player object.
            Play.Until(() => GameObject.FindWithTag("Player") != knight);
            Assert.Equal(3, TimeManager.intance.Fuhuocishu);

            Engine.Frames(2);
            // With Fuhuocishu at 0, Accept 1 opens UI Fuhuo instead of the confirmation.
            TimeManager.intance.Fuhuocishu = 0;
            Play.Run("click Pause", "send UI Pause(Clone) Accept 1");
            Assert.NotNull(GameObject.Find("UI Fuhuo(Clone)"));
            Assert.Null(GameObject.Find("UI Confirmation(Clone)"));

            // With checkpoints off, Accept 1 reloads the level directly.
            InventoryManager.Instance.SetCheckpointsOn(false);
            knight = GameObject.FindWithTag("Player");
            Play.Run("send UI Pause(Clone) Accept 1");
            Play.Until(() => GameObject.FindWithTag("Player") != knight);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ReachingTheEndRecordsTheGradeAndUnlocksTheNextLevel()
    {
        using (GameServer server = Play.LoggedIn())
        {
            EnterLevel();
            Play.PassEnemyAndArrow(GameObject.FindWithTag("Player"));
            // The tutorial popup before the high key must be cleared with Jump before the run can
            // finish.
            Play.Until(() => GameObject.Find("Tutorial Popup(Clone)") != null, 900);
            Play.Run("click Jump");
            Play.Until(() => Application.loadedLevelName == "Startup", 900);
            Engine.Frames(2);

            // The server records level_id 1 in the user's Best entry at index 1.
            Assert.Equal(1, server.Data.Users.Single().Best[1].level_id);
            Assert.Equal(InventoryManager.LevelGrade.S, InventoryManager.Instance.GetLevelGrade(First));
            Assert.True(InventoryManager.Instance.GetLevelObjectiveComplete(First, ObjectivesManager.ObjectiveType.CompleteLevel));
            // The first level's S grade and completion open EasyBounce.
            Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("EasyBounce").State);
            Assert.Empty(Engine.Errors);
        }
    }

    // A counted objective is recorded only once all that the level holds were collected.
    [Fact]
    public void TheFinishRecordsTheCoinsObjectiveOnlyWithEveryCoin()
    {
        Play.EnterLevel("Level 1-6");
        // Coins is the selected objective. The first finish, with a coin still out, records only
        // CompleteLevel.
        ObjectivesManager.Instance.SelectedObjective = ObjectivesManager.ObjectiveType.Coins;
        LevelEnd.instance.StartCoroutine(LevelEnd.instance.CompleteLevel());
        Assert.True(InventoryManager.Instance.GetLevelObjectiveComplete("Level 1-6", ObjectivesManager.ObjectiveType.CompleteLevel));
        Assert.False(InventoryManager.Instance.GetLevelObjectiveComplete("Level 1-6", ObjectivesManager.ObjectiveType.Coins));

        // Once the last coin is taken, finishing again records Coins too.
        Play.Until(() => GameObject.Find("Coin") == null);
        LevelEnd.instance.StartCoroutine(LevelEnd.instance.CompleteLevel());
        Assert.True(InventoryManager.Instance.GetLevelObjectiveComplete("Level 1-6", ObjectivesManager.ObjectiveType.Coins));
    }

    [Fact]
    public void TheMailFetchFillsTheNoticesRewardsAndClaimStates()
    {
        using (GameServer server = Play.LoggedIn())
        {
            Play.NoMailYet();
            // The reward mail carries 300 coins and two items, serialized with Serialize_a into
            // its attachment.
            var gift = new Mail_Attachment_Parameters { coins = 300 };
            gift.item_list.Add(new Item { item_id = 11, item_count = 2 });
            gift.item_list.Add(new Item { item_id = 12, item_count = 1 });
            server.Data.Mails.Add(new Mail
            {
                mail_id = 50, receiver_id = BackendInterface.Instance.GetUserID(), mail_type = (uint)Mail_Type.mail_reward, mail_flag = 1,
                title = Encoding.UTF8.GetBytes("Arena prize"), content = new byte[0], attachment = Register.intance.Serialize_a(ref gift)
            });

            GameProgression.Instance.GoToLevelSelect();
            // The fetch counts as done once gonggaotitle is non-null.
            Play.Until(() => LevelSelectUIController.gonggaotitle != null);

            Assert.Equal(new[] { "Announcement" }, LevelSelectUIController.gonggaotitle);
            // Reward titles list the seeded mail before the welcome gift.
            Assert.Equal(new[] { "Arena prize", "Welcome gift" }, LevelSelectUIController.jianglititle);
            Assert.Equal(300, LevelSelectUIController.jianglicoins[0]);
            // One item a mail: the first of the gift's two, none for the welcome gift.
            Assert.Equal(new[] { 11, 0 }, LevelSelectUIController.jiangliitem_id);
            // islingqu is keyed by mail id: true for mail 50, false for the first notice.
            Assert.True(Register.intance.islingqu[50]);
            Assert.False(Register.intance.islingqu[LevelSelectUIController.gonggaoid[0]]);

            GameProgression.Instance.GoToLevelSelect();
            Play.Until(() => Application.loadedLevelName == "Startup");
            Engine.Frames(3);
            // After a second visit, Gonggao_size still counts one notice.
            Assert.Equal(1, LevelSelectUIController.Gonggao_size);
            Assert.Empty(Engine.Errors);
        }
    }

    // Locked levels hide beyond the highest open chapter; a Knightmare opens with an A or S on
    // every level of its chapter and tells the rank it needs; past the last boss level more are
    // coming soon.
    [Fact]
    public void LockRulesOnTheShippedProgression()
    {
        Play.Started();
        Engine.Frames(2);
        // With no progress, only the first level is open, and the later chapters and boss levels
        // are hidden.
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button(First).State);
        foreach (string hidden in new[] { "Level 2-1", "Knightmare 1", "Blazing Inferno", "Gate Button" })
            Assert.False(Button(hidden).gameObject.activeSelf);

        // The first 15 levels get an A, after which Level 1-5 is lowered to B and RotatingFloor
        // set to S.
        foreach (string level in MasterOfUnlocking.Instance.GetAllLevelNames().Take(15))
            Complete(level, InventoryManager.LevelGrade.A);
        Complete("Level 1-5", InventoryManager.LevelGrade.B);
        Complete("RotatingFloor", InventoryManager.LevelGrade.S);
        Refresh();
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("Level 2-1").State);
        // One B keeps Knightmare 1 locked while chapter 2 opens, and clicking the locked level
        // shows the rank it needs.
        Assert.Equal(LevelSelectLevelButton.ButtonState.Locked, Button("Knightmare 1").State);
        Play.Run("click Knightmare 1(Clone)");
        Assert.Equal("Get an A rank on every level of chapter 1.", Play.Text("TiShiKuang(Clone)/Message"));

        // Each boss level keeps its own record: the later chapters' Knightmares stay shut.
        Complete("Level 1-5", InventoryManager.LevelGrade.A);
        Refresh();
        Assert.Equal(LevelSelectLevelButton.ButtonState.Open, Button("Knightmare 1").State);
        // WorldBuilding stays at U.
        Assert.Equal(InventoryManager.LevelGrade.U, InventoryManager.Instance.GetLevelGrade("WorldBuilding"));
        Assert.False(Button("Knightmare 2").gameObject.activeSelf || Button("Knightmare 3").gameObject.activeSelf);
        Complete("Blazing Inferno", InventoryManager.LevelGrade.A);
        Refresh();
        // With Blazing Inferno at A, clicking Coming Soon shows its message.
        Play.Run("click Coming Soon(Clone)");
        Assert.Equal("This level is coming soon.", Confirmation().textLabel.text);
        Assert.Empty(Engine.Errors);
    }

    // A close asked for while the iris opens follows the opening and ends on black.
    [Fact]
    public void TheIrisClosesAfterAnOpeningStillRunning()
    {
        Play.Started();
        var go = new GameObject("Iris Camera");
        go.AddComponent<Camera>();
        CameraTransitionController iris = go.AddComponent<CameraTransitionController>();
        // An empty Iris object serves as the geometry, and each zoom takes 0.5 s.
        iris.irisGeometry = new GameObject("Iris");
        iris.zoomTime = 0.5f;
        Engine.Frames(1);
        iris.FromBlack();
        Engine.Frames(3);
        // ToBlack is asked for three frames into the opening. The 1.5 s wait covers both 0.5 s
        // zooms.
        iris.ToBlack();
        Engine.Wait(1.5f);
        Assert.True(iris.AtBlack);
    }

    [Fact]
    public void LevelCodesSkipTheBossesAndNumberThemFrom101()
    {
        Play.Started();
        int[] lines = { 1, 15, 16, 17, 28, 29, 30, 41, 42, 43 };
        Assert.Equal(new[] { 1, 15, 101, 16, 27, 102, 28, 39, 103, 43 }, lines.Select(test.intance.GuanKaZhuanHuan));
    }
}
