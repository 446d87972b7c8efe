/*
 * Drives the game's dialogs, timed effects, tutorials and reward panels, and checks the labels
 * they show, Time's state and saved values. Each test first starts the game with Play.Started,
 * Play.Loading or Play.LoggedIn; the logged-in tests hold a GameServer and dispose of it at the
 * end. Input goes through Play.Run commands such as "click Name" and "send Object Method
 * argument", and time passes through Engine.Frames, Engine.Wait and Play.Until. Most tests end by
 * asserting that Engine.Errors is empty, the list that Debug.LogError fills.
 */
using System.Collections.Generic;
using System.Linq;
using com.elvodor.model;
using UnityEngine;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// Names of the tutorial's step objects whose own active flag is set, in list order. The tests
    /// use it to check that exactly one step is showing.
    /// </summary>
    static string[] ActiveSteps(GameObject tutorial)
    {
        return tutorial.GetComponent<Tutorial_Main>().m_TutorialNumList.Where(s => s.activeSelf).Select(s => s.name).ToArray();
    }

    [Fact]
    public void TipsAndDialogsCloseWithTheirValueAndLoadingShowsOneOverlay()
    {
        Play.Started();
        var got = new List<int>();
        // got.Add is the close callback, so got collects, in order, the value each dialog closes
        // with.
        test.intance.TipsScreenshow("RavenNewRavens", "LevelLockedTitle", got.Add);

        Assert.Equal("New message", Play.Text("UI Confirmation_sc_test(Clone)/Text"));
        Assert.Equal("Level locked", Play.Text("UI Confirmation_sc_test(Clone)/Title"));
        Play.Run("send UI Confirmation_sc_test(Clone) Accept 0");
        UIManager.Instance.ShowDialog("PauseRestartDialog", "PauseRestartChapter", "PauseRestartCheckpoint", null, got.Add);
        Assert.Equal("From the checkpoint", Play.Text("UI Confirmation(Clone)/Cancel/Label"));
        Play.Run("send UI Confirmation(Clone) Accept 1");

        // The first dialog closed with 0 and the second with 1, each passed through its own
        // callback.
        Assert.Equal(new[] { 0, 1 }, got);
        Assert.False(WindowManager.Instance.AnyDialogShowing());
        // Showing the loading screen twice must still leave a single Loading_ under the UI root,
        // and one hide removes it.
        test.intance.Loading_Screenshow();
        test.intance.Loading_Screenshow();
        Assert.Single(GameObject.Find(Scenes.UIRootName).GetComponentsInChildren<Loading_>());
        test.intance.Loading_Screenunshow();
        Assert.Null(GameObject.Find("UI Loading(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GunDongRollsOverItsTimeAndTheTipHidesAfterASecond()
    {
        Play.Started();
        UILabel score = new GameObject("Score").AddComponent<UILabel>();
        // Counts from 0 to 100 over 2 seconds. After 1 second the label sits near the halfway 50
        // (45 to 55 allows for frame steps); after 2.1 seconds it must read exactly 100.
        GlobalMethod.Instance.GunDong(0, 100, 2f, score);
        Engine.Wait(1f);
        Assert.InRange(int.Parse(score.text), 45, 55);
        Engine.Wait(1.1f);
        Assert.Equal("100", score.text);

        GlobalMethod.Instance.CreateTiShiKuang("Title", "Message");
        // The tip is still shown at 0.9 seconds and gone by 1.4, so it hides after about a second.
        Engine.Wait(0.9f);
        Assert.Equal("Title", Play.Text("TiShiKuang(Clone)/Title"));
        Assert.Equal("Message", Play.Text("TiShiKuang(Clone)/Message"));
        Engine.Wait(0.5f);
        Assert.Null(GameObject.Find("TiShiKuang(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheCountdownAfterTheOnekeyDialogShowsThreeTwoOneARealSecondApartPausedThenResumes()
    {
        using (Play.LoggedIn())
        {
            Singleton<GameProgression>.Instance.GoToLevel("Get Yourself Learned Part 1");
            Play.Until(() => GameObject.Find("OneKey") != null);
            Play.Run("click OneKey", "send UI Tishi Onekey(Clone) Accept 1");
            // Opened and cancelled again mid-count, the countdown starts over and the first one's
            // count ends with it.
            Engine.Wait(1.2f);
            Play.Run("click OneKey", "send UI Tishi Onekey(Clone) Accept 1");
            UILabel num = GameObject.Find("UI 321(Clone)/Num").GetComponent<UILabel>();
            var seen = new List<string>();
            // Real time is measured because the count runs with timeScale 0. Time.Advance still
            // adds to realtimeSinceStartup then, while time and deltaTime stay still.
            float start = Time.realtimeSinceStartup;
            Play.Until(() =>
            {
                // Once the number label is destroyed, the countdown has ended. Until then, each
                // frame must be paused, and a text is recorded only when it changes, so seen lists
                // the distinct values in order.
                if (!num) return true;
                Assert.Equal(0f, Time.timeScale);
                if (seen.LastOrDefault() != num.text) seen.Add(num.text);
                return false;
            });

            Assert.Equal(new[] { "3", "2", "1" }, seen);
            // Three values a second apart span about 3 real seconds; 2.9 to 3.2 allows for frame
            // steps.
            Assert.InRange(Time.realtimeSinceStartup - start, 2.9f, 3.2f);
            // Two frames after the countdown closes, the game must run at full speed and be
            // unpaused.
            Engine.Frames(2);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(GameFlowController.Instance.Paused);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void NarrationWritesALetterAtATimeWithWholeColourTagsWhileTheMouthMoves()
    {
        Play.Started();
        TutorialGameObject.Instance.CreatPrefab(TutorialGameObject.Instance.m_Tutorial_1);
        Engine.Frames(1);
        UILabel text = GameObject.Find("Tutorial_1(Clone)/Tutorial_1-1-1/JieShuo").GetComponent<UILabel>();
        GameObject mouth = GameObject.Find("Tutorial_1(Clone)/Tutorial_1-1-1/Annie").transform.Find("zui").gameObject;
        string full = Localization.Localize("Tutorial_1-1-1");
        var texts = new List<string>();
        bool moved = false;
        Play.Until(() =>
        {
            if (texts.LastOrDefault() != text.text) texts.Add(text.text);
            moved |= mouth.activeSelf;
            return text.text == full;
        });

        Assert.Contains("[ffcc00]", full);
        // One entry per letter plus one more; the colour tags add none of their own. For example,
        // "a[ffcc00]b[-]c" has 14 characters and 3 letters, giving 14 − 11 + 1 = 4 entries.
        Assert.Equal(full.Length - "[ffcc00][-]".Length + 1, texts.Count);
        Assert.All(texts, t => Assert.StartsWith(t, full));
        // Each shown text is a start of the full text with as many [ as ], so a tag never shows
        // cut in half.
        Assert.All(texts, t => Assert.Equal(t.Count(c => c == '['), t.Count(c => c == ']')));
        Assert.True(moved);
        // One second after the text is complete, the mouth must be hidden again.
        Engine.Wait(1f);
        Assert.False(mouth.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TutorialShowsOneStepAtATimeAndTheLastChangeDestroysIt()
    {
        Play.Started();
        TutorialGameObject tg = TutorialGameObject.Instance;
        tg.CreatPrefab(tg.m_Tutorial_1);
        GameObject tutorial = GameObject.Find("Tutorial_1(Clone)");
        Engine.Frames(1);
        Assert.Equal(new[] { "Tutorial_1-1-1" }, ActiveSteps(tutorial));

        // Two state changes move the tutorial from step 1-1-1 to 1-1-3, hiding the earlier steps.
        EventManager.RaiseOnChangeTurorialState();
        EventManager.RaiseOnChangeTurorialState();
        Assert.Equal(new[] { "Tutorial_1-1-3" }, ActiveSteps(tutorial));
        Play.Run("click Cheat Button");

        // A destroyed object compares false, so this checks that the cheat click destroyed the
        // tutorial.
        Assert.False(tutorial);
        Assert.False(tg.m_IsTutorialOn);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheStepHashIsWhatShowDialogBoxButtonAndRegisterCompare()
    {
        Play.Started();
        TutorialGameObject tg = TutorialGameObject.Instance;
        InventoryManager inv = InventoryManager.Instance;
        tg.CreatPrefab(tg.m_Tutorial_2);
        GameObject tutorial = GameObject.Find("Tutorial_2(Clone)");
        Engine.Frames(1);

        // The current step is saved as get_liner_hash of the step's name with seed 0, the value
        // other code compares against.
        Assert.Equal(Common_clamp.get_liner_hash("Tutorial_2-1-1", 0u), inv.GetotherData("NowTutorialState"));
        Play.Run("click Cheat Button");
        Assert.Equal(new[] { "Tutorial_2-1-2" }, ActiveSteps(tutorial));
        // Any other step: a dialog button leaves the tutorial where it is.
        Play.Run("send UI Cheat(Clone) Accept 0", "click Cheat Button");
        Assert.Equal(new[] { "Tutorial_2-1-2" }, ActiveSteps(tutorial));
        EventManager.RaiseOnChangeTurorialState();
        // A raised state change still advances, to 2-1-3, and saves that step's hash.
        Assert.Equal(Common_clamp.get_liner_hash("Tutorial_2-1-3", 0u), inv.GetotherData("NowTutorialState"));
    }

    [Fact]
    public void TutorialSubclassesPauseAndRecordTheirState()
    {
        Play.Started();
        TutorialGameObject tg = TutorialGameObject.Instance;
        InventoryManager inv = InventoryManager.Instance;
        tg.CreatPrefab(tg.m_Tutorial_4_2);
        // Creating this tutorial pauses at once, before any frame has run. One state change and a
        // frame restore full speed and save state 6.
        Assert.Equal(0f, Time.timeScale);
        EventManager.RaiseOnChangeTurorialState();
        Engine.Frames(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(6u, inv.GetotherData("TutorialState"));

        tg.CreatPrefab(tg.m_Tutorial_8_2);
        Engine.Frames(1);
        EventManager.RaiseOnChangeTurorialState();
        EventManager.RaiseOnChangeTurorialState();
        // Two state changes in the second tutorial save state 9.
        Assert.Equal(9u, inv.GetotherData("TutorialState"));

        // The death tutorial pauses and leaves the game paused when it closes.
        tg.CreatPrefab(tg.m_Tutorial_Die);
        Engine.Frames(1);
        EventManager.RaiseOnChangeTurorialState();
        Engine.Frames(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroSlidesFadeInTurnAndSkipStartsTheFirstTutorial()
    {
        // A first start: the level select shows the intro slides.
        Play.Loading();
        Play.Until(() => GameObject.Find("GuoChang(Clone)") != null);
        GameObject intro = GameObject.Find("GuoChang(Clone)");
        Engine.Frames(1);
        UITexture[] slides = intro.GetComponentInChildren<Tutorial_GuoChang>().mTextureGroup;
        // The first slide shows at once. The second is still hidden at 2.8 seconds and showing by
        // 3.3. By 6.3 seconds the first is fully opaque and the third has begun to fade in.
        Assert.Equal(new[] { true, false, false }, slides.Select(s => s.alpha > 0f));
        Engine.Wait(2.8f);
        Assert.Equal(new[] { true, false, false }, slides.Select(s => s.alpha > 0f));
        Engine.Wait(0.5f);
        Assert.Equal(new[] { true, true, false }, slides.Select(s => s.alpha > 0f));
        Engine.Wait(3f);
        Assert.Equal(1f, slides[0].alpha);
        Assert.True(slides[2].alpha > 0f);
        // The title fills over its time, and fills again from empty when shown once more.
        UISprite title = intro.GetComponentInChildren<LabelAlpha>().GetComponent<UISprite>();
        // Waits for a fill below 1 and then for a full fill, so one whole fill has been seen.
        // ShowNow must restart it near empty, at 0.1 or less after one frame.
        Play.Until(() => title.fillAmount < 1f);
        Play.Until(() => title.fillAmount >= 1f);
        title.GetComponent<LabelAlpha>().ShowNow();
        Engine.Frames(1);
        Assert.InRange(title.fillAmount, 0f, 0.1f);

        // Skipping destroys the intro, starts the first tutorial and saves 2 in mGuoChangPlay.
        Play.Run("send GuoChang(Clone)/Slides ButtonSkip");
        Assert.False(intro);
        Assert.NotNull(GameObject.Find("Tutorial_1(Clone)"));
        Assert.Equal(2u, InventoryManager.Instance.GetotherData("mGuoChangPlay"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CheatDialogUnlocksTheGameThenPaysAHundredAPress()
    {
        Play.Started();
        // The first accept unlocks the full game and shows a payout of 1000. Each further accept
        // adds 100, so the second shows 1100.
        Play.Run("click Cheat Button", "send UI Cheat(Clone) Accept 1");
        Assert.True(InventoryManager.Instance.GetUnlockedFullGame());
        Assert.Equal("1000", Play.Text("UI Cheat(Clone)/Payout"));
        Play.Run("send UI Cheat(Clone) Accept 1");
        Assert.Equal("1100", Play.Text("UI Cheat(Clone)/Payout"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FirstChargeRechargeOpensTheShopAndTheClaimShowsItsSuccess()
    {
        using (GameServer server = Play.LoggedIn())
        {
            // With no recharge made, the recharge button opens the diamond shop.
            Play.Run("click ShouChong Button", "send UI ShouChong(Clone) WoYaoChongZhi");
            Assert.NotNull(GameObject.Find("UI Get Coins Zuanshi(Clone)"));

            server.Data.Users[0].FirstRecharge = 1;   // a recharge paid earlier (no billing here)
            Play.Run("click ShouChong Button", "send UI ShouChong(Clone) WoYaoLingQu");
            Play.Until(() => GameObject.Find("TiShiKuang(Clone)") != null);
            // Claiming sets the state to 2, both in the game and on the server.
            Assert.Equal(2u, GlobalMethod.Instance.m_ShouChongState);
            Assert.Equal(2u, server.Data.Users[0].FirstRecharge);
            Assert.Equal("New message", Play.Text("TiShiKuang(Clone)/Title"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void FreeRewardsShowFourSlotsAndClaimOne()
    {
        using (GameServer server = Play.LoggedIn())
        {
            Play.Run("click Mianfei Button");
            // All four slots read "Free" before anything is claimed.
            Assert.All(Enumerable.Range(1, 4), i => Assert.Equal("Free", Play.Text("UI Mianfeijiangli(Clone)/Buy " + i + "/Label")));
            Play.Run("send UI Mianfeijiangli(Clone) Accept 4");
            Play.Until(() => GameObject.Find("UI Confirmation(Clone)") != null);
            Engine.Frames(1);

            Assert.Equal("Free reward 4 collected.", Play.Text("UI Confirmation(Clone)/Text"));
            // A claimed slot changes to "Come back tomorrow".
            Assert.Equal("Come back tomorrow", Play.Text("UI Mianfeijiangli(Clone)/Buy 4/Label"));
            // The arena pool was full: its stamina stays at the cap, on the server as here.
            Assert.Equal(3u, server.Data.Users.Single().Arena.Points);
            Assert.Equal(3, TimeManager.tilizhi);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void HelperInviteShowsTheHelperAndZeroSendsTheFriendInvite()
    {
        using (GameServer server = Play.LoggedIn())
        {
            // NextUser++ gives the helper an id that no other user has.
            var helper = new GameServer.User { Id = server.Data.NextUser++, Name = "Helper" };
            server.Data.Users.Add(helper);
            // What picking a helper sets.
            Player_assist.useridnow = (int)helper.Id;
            Player_assist.usernamenow = "Helper";
            Player_assist.playertouxiangnow = "UI_PlayerAvatar_3";
            Player_assist.itemNowID = new[] { 2, 3, 4, 5, 6 };
            Singleton<GameProgression>.Instance.GoToLevel("Get Yourself Learned Part 1");
            Play.Until(() => LevelEnd.instance != null && KnightInventory.intance != null);
            // haoyouxiezhuT is set before the one-key clear, so the dialog that opens is titled
            // with the helper's name.
            test.intance.haoyouxiezhuT = true;
            LevelEnd.instance.OneKeyclearance();
            Engine.Frames(1);

            Assert.Equal("Helper", Play.Text("UI ShenQing FH(Clone)/Title"));
            Play.Run("click Item 2");
            // Clicking the second item shows the tip for the helper's item, "Plain Armor Lv1".
            Assert.Equal("Plain Armor Lv1", Play.Text("TiShiKuang(Clone)/Message"));
            // Accept 0 sends a friend invite: a mail of type mail_friend_req to the helper's id.
            Play.Run("send UI ShenQing FH(Clone) Accept 0");
            Play.Until(() => GameObject.Find("UI Confirmation_sc_test(Clone)") != null);
            Assert.Contains(server.Data.Mails, m => m.receiver_id == helper.Id && m.mail_type == (uint)Mail_Type.mail_friend_req);
            Play.Run("send UI Confirmation_sc_test(Clone) Accept 0");
            // Waits until the server has recorded a best result for the player.
            Play.Until(() => server.Data.Users[0].Best.Count > 0);
            Assert.Empty(Engine.Errors);
        }
    }
}
