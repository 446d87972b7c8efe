// The social jobs through the lobby's screens and the in-process stand-in server: friends (requests,
// the friend list, stamina gifts, recommendations), mail, daily sign-in, task and achievement claims,
// the reward list and its badge, the tournament reward tiers; and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using com.elvodor.model;
using ProtoBuf;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SocialTests
{
    /// <summary>
    /// The logged-in client's user id as the backend reports it. It picks out this player's own
    /// record in `server.Find` and the server's lists, and it is the target of other players'
    /// requests.
    /// </summary>
    static uint Me { get { return BackendInterface.Instance.GetUserID(); } }
    /// <summary>
    /// Current Unix time in whole seconds. This is the unit the tests use for `LastLogin` and for
    /// mail `expired_time`, so offsets added to it are plain seconds.
    /// </summary>
    static ulong Now { get { return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    /// <summary>
    /// Reads whichever friend-panel rows exist at the moment, found by scene path. After a click
    /// the tests wait on its length with `Play.Until` instead of reading it at once.
    /// </summary>
    static FriendsxinxiPage[] Rows() { return GameObject.Find("UI Friends(Clone)/Rows").GetComponentsInChildren<FriendsxinxiPage>(); }
    /// <summary>
    /// Maps each current row through the chosen label to its text, keeping row order. The
    /// assertions therefore check the order shown on screen as well as the contents.
    /// </summary>
    static string[] Column(Func<FriendsxinxiPage, UILabel> label) { return Rows().Select(r => label(r).text).ToArray(); }

    // A request of another player's client, answered by the server.
    static T As<T>(GameServer server, uint user, uint cmd, object p)
    {
        // Builds the same envelope the client sends. The parameter is protobuf-serialized into one
        // `CMD` with the command id, that `CMD` goes into an `A8_CMD` under the given user id, and
        // the whole envelope's bytes go straight to `server.Handle`.
        var param = new MemoryStream();
        // The non-generic serializer is needed because `p` is typed `object`. A null `p` leaves
        // the parameter bytes empty, which is how registration (command 1) is sent.
        if (p != null) Serializer.NonGeneric.Serialize(param, p);
        var a8 = new A8_CMD { user_id = user };
        a8.cmd_list.Add(new CMD { cmd_id = cmd, cmd_parameter = param.ToArray() });
        var body = new MemoryStream();
        Serializer.Serialize(body, a8);
        // Only the first reply `CMD` is read, because exactly one was sent. A nonzero `cmd_result`
        // fails the test here, before any parameter is decoded.
        CMD answer = Serializer.Deserialize<A8_CMD>(new MemoryStream(server.Handle(body.ToArray()))).cmd_list[0];
        Assert.Equal(0u, answer.cmd_result);
        return Serializer.Deserialize<T>(new MemoryStream(answer.cmd_parameter));
    }

    /// <summary>
    /// Registers a new player through command 1, sent as user 0 before that player has an id. The
    /// name and icon are then set on the server record directly, so the client sees them only
    /// through later list replies.
    /// </summary>
    static uint Other(GameServer server, string name, int icon = 0)
    {
        uint id = As<Reg_a_Parameters>(server, 0, 1, null).user_id;
        server.Find(id).Name = name;
        server.Find(id).Icon = icon;
        return id;
    }

    /// <summary>
    /// Sends command 13 as `from`, asking `to` to be friends. The reply is used only for its zero
    /// result code.
    /// </summary>
    static void Invite(GameServer server, uint from, uint to) { As<Friend_Invite_a_Parameters>(server, from, 13, new Friend_Invite_r_Parameters { user_id = from, friend_id = to }); }

    [Fact]
    public void RequestsAreDeclinedOrAcceptedAndFriendsSendAndCollectStamina()
    {
        using GameServer server = Play.LoggedIn();
        // Bob is stored with icon 4. The friend-list check below expects avatar sprite 5, one
        // higher than the stored value, and expects his name shown as "Bob".
        uint bob = Other(server, "Bobsbl", 4), dan = Other(server, "Dan");
        Invite(server, bob, Me);
        Invite(server, dan, Me);
        Play.Run("click Friends Button");
        Play.Until(() => Rows().Length == 2);
        // Dan's request came after Bob's and is listed first, so requests appear newest first.
        Assert.Equal(new[] { "Dan", "Bob" }, Column(r => r.nickname));

        // The "Jujue" message declines row 0, which is Dan. Only Bob's request remains, and its
        // info label shows "ID:" followed by his id.
        Play.Run("send UI Friends(Clone)/Rows/Item0 Jujue");
        Play.Until(() => Rows().Length == 1);
        Assert.Equal("ID:" + bob, Rows()[0].xinxi.text);
        // Clicking the remaining request accepts it. The server then lists Bob as the only friend,
        // which confirms the declined request added nobody.
        Play.Run("click UI Friends(Clone)/Rows/Item0");
        Play.Until(() => GameObject.Find("UI Friends(Clone)/hasnoshenqing") != null);
        Assert.Equal(new[] { bob }, server.Find(Me).Friends);

        Play.Run("click Friendslist");
        Play.Until(() => Rows().Length == 1);
        Assert.Equal(new[] { "Bob" }, Column(r => r.nickname));
        Assert.Equal("UI_PlayerAvatar_5", Rows()[0].touxiang.spriteName);
        // Clicking a friend row gives stamina and starts that row's cooldown label. On the server
        // the gift becomes a `mail_friend_interactive` mail addressed to Bob.
        Play.Run("click UI Friends(Clone)/Rows/Item0");
        Play.Until(() => Rows()[0].lable_cd.gameObject.activeSelf);
        Engine.Wait(1f);
        Assert.Equal("59 : 58", Rows()[0].lable_cd.text);
        Assert.Contains(server.Data.Mails, m => m.receiver_id == bob && m.mail_type == (uint)Mail_Type.mail_friend_interactive);

        // Bob gives stamina back with command 55 naming this player as `friend_id`. That mail is
        // the single row the stamina tab lists next.
        As<Friend_Interactive_a_Parameter>(server, bob, 55, new Friend_Interactive_r_Parameter { friend_id = Me });
        // Stamina is read before collecting. Collecting the one row removes it and adds exactly 1
        // to `tilizhi_PVE`.
        int stamina = TimeManager.tilizhi_PVE;
        Play.Run("click Tilimail");
        Play.Until(() => Rows().Length == 1);
        Play.Run("click UI Friends(Clone)/Rows/Item0");
        Play.Until(() => Rows().Length == 0);
        Assert.Equal(stamina + 1, TimeManager.tilizhi_PVE);
        Assert.Empty(Engine.Errors);

        // A refused stamina list shows the server's reason.
        server.Data.Users.RemoveAll(u => u.Id == Me);
        Play.Run("click Tilimail");
        Play.Until(() => Play.Tip("这个用户不存在"));
        Assert.Empty(Engine.Errors);
    }

    // Four rows a page: the next page shows the fifth and sixth; a row removed there keeps page 2.
    [Fact]
    public void TheNextPageShowsTheRowsPastTheFourthAndARemovalKeepsIt()
    {
        using GameServer server = Play.LoggedIn();
        // Six requests arrive from P1 to P6. With newest first and four rows a page, page 1 holds
        // P6 to P3, page 2 holds P2 and P1, and the label reads 1/2.
        for (int i = 1; i <= 6; i++) Invite(server, Other(server, "P" + i), Me);
        Play.Run("click Friends Button");
        Play.Until(() => Rows().Length == 4);
        Assert.Equal("1/2", Play.Text("UI Friends(Clone)/pagelabel"));
        Play.Run("click Next Page");
        Play.Until(() => Rows().Length == 2);
        Assert.Equal(new[] { "P2", "P1" }, Column(r => r.nickname));

        // Row objects keep their overall index across pages, so Item4 is the first row of page 2,
        // which is P2. After it is declined, five rows remain: still two pages, and the view stays
        // on page 2.
        Play.Run("send UI Friends(Clone)/Rows/Item4 Jujue");
        Play.Until(() => Rows().Length == 1);
        Assert.Equal("2/2", Play.Text("UI Friends(Clone)/pagelabel"));
        Play.Run("click Previous Page");
        Play.Until(() => Rows().Length == 4);
    }

    [Fact]
    public void RecommendationsListOthersAndAnInviteMarksTheRowSent()
    {
        using GameServer server = Play.LoggedIn();
        // Carl is the only other registered player, so the recommendation list has exactly one
        // row. The logged-in player never appears in his own recommendations.
        uint carl = Other(server, "Carl");
        Play.Run("click Friends Button", "click Addfriends");
        Play.Until(() => Rows().Length == 1);
        Assert.Equal(new[] { "Carl" }, Column(r => r.nickname));
        Assert.Equal(new[] { "添加" }, Column(r => r.buttonlabel));

        // Inviting from a recommendation changes that row's button text. It also stores a
        // `mail_friend_req` mail on the server from this player to Carl.
        Play.Run("click UI Friends(Clone)/Rows/Item0");
        Play.Until(() => Rows()[0].buttonlabel.text == "已申请");
        Assert.Contains(server.Data.Mails, m => m.receiver_id == carl && m.sender_id == Me && m.mail_type == (uint)Mail_Type.mail_friend_req);
        Assert.Empty(Engine.Errors);
    }

    // Login texts: online under an hour, then whole hours, then whole days; a gift's time left:
    // whole minutes under an hour, then hours, then days.
    [Fact]
    public void LastLoginAndGiftExpiryTextsFollowTheirBands()
    {
        using GameServer server = Play.LoggedIn();
        // Worked bands: 100 s is under an hour, so the row shows the online text; 7300 s / 3600 is
        // 2 whole hours; 200000 s / 86400 is 2 whole days. Each gift expires `ago`+30 s ahead, so
        // 130 s shows 2 minutes, 7330 s shows 2 hours and 200030 s shows 2 days.
        foreach (int ago in new[] { 100, 7300, 200000 })
        {
            uint f = Other(server, "F" + ago);
            server.Find(f).LastLogin = Now - (ulong)ago;
            server.Find(Me).Friends.Add(f);
            // Mail ids 1000+`ago` keep the three gifts distinct. The stamina tab lists them in
            // reverse order of adding, so the 200000 s gift comes first.
            server.Data.Mails.Add(new Mail { mail_id = (ulong)(1000 + ago), receiver_id = Me, sender_id = f, sender_name = new byte[0], mail_type = (uint)Mail_Type.mail_friend_interactive, expired_time = (uint)(Now + (ulong)ago + 30) });
        }
        Play.Run("click Friends Button", "click Friendslist");
        Play.Until(() => Rows().Length == 3);
        Assert.Equal(new[] { "在线", "2小时", "2天" }, Column(r => r.xinxi));
        Play.Run("click Tilimail");
        Play.Until(() => Rows().Length == 3);
        Assert.Equal(new[] { "2天", "2小时", "2分钟" }, Column(r => r.xinxi));
    }

    [Fact]
    public void MailListsAnnouncementsAndRewardsWithTheirAgeAndAClaimMarksItClaimed()
    {
        using GameServer server = Play.LoggedIn();
        Play.NoMailYet();
        // Every existing mail is made 7250 s older, which is 2 h 0 min 50 s. The age text is
        // therefore 2 in the whole-hours band.
        foreach (Mail m in server.Data.Mails) m.create_time -= 7250;
        GameProgression.Instance.GoToLevelSelect();
        // The mail screen is opened only after the level-select controller holds an announcement
        // title, so the announcement row is filled before it is read.
        Play.Until(() => LevelSelectUIController.gonggaotitle != null);
        Play.Run("click Mail Button");
        Engine.Frames(2);
        Assert.Equal("Announcement", Play.Text("UI Gonggao(Clone)/Mails/DragDropItem0/Jiangli"));
        Assert.Equal("2小时前", Play.Text("UI Gonggao(Clone)/Mails/DragDropItem0/Timebefore"));

        // The "Jiangli" tab switches the list to reward mails. The welcome gift there shows as
        // unclaimed.
        Play.Run("click Jiangli");
        Engine.Frames(2);
        Assert.Equal("Welcome gift", Play.Text("UI Gonggao(Clone)/Mails/DragDropItem0/Jiangli"));
        Assert.Equal("未领取", Play.Text("UI Gonggao(Clone)/Mails/DragDropItem0/Isreceivelable"));
        uint coins = InventoryManager.Instance.GetWallet(), crystals = InventoryManager.Instance.GetWalletZuan();
        // Opening the row and confirming the claim pays 500 coins and 10 crystals on the client
        // and on the server. The server also sets the reward mail's flag to `mail_read`, and the
        // claimed label follows that flag.
        Play.Run("click UI Gonggao(Clone)/Mails/DragDropItem0", "click UI Lingqu(Clone)/Lingqu");
        Play.Until(() => GameObject.Find("UI Lingqu(Clone)") == null);
        Engine.Frames(1);
        Assert.Equal("已领取", Play.Text("UI Gonggao(Clone)/Mails/DragDropItem0/Isreceivelable"));
        Assert.Equal(coins + 500, InventoryManager.Instance.GetWallet());
        Assert.Equal(crystals + 10, InventoryManager.Instance.GetWalletZuan());
        Assert.Equal(crystals + 10, server.Find(Me).Crystals);
        Assert.Equal((uint)Mail_Flag.mail_read, server.Data.Mails.Single(m => m.receiver_id == Me && m.mail_type == (uint)Mail_Type.mail_reward).mail_flag);

        // Claimed: the row no longer opens the box.
        Play.Run("click UI Gonggao(Clone)/Mails/DragDropItem0");
        Assert.Null(GameObject.Find("UI Lingqu(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SignInAndTaskAndAchievementClaimsAddTheirRewardsAndTheBadgeCounts()
    {
        using GameServer server = Play.LoggedIn();
        uint coins = InventoryManager.Instance.GetWallet();
        // Signing Day 1 of a fresh run pays 500 coins.
        Play.Run("click Qiandao Button", "click UI Qiandao(Clone)/Day 1");
        Play.Until(() => GameObject.Find("UI Qiandao(Clone)/Day 1/yiqiandao") != null);
        Assert.Equal(coins + 500, InventoryManager.Instance.GetWallet());

        // Reward 35 is set to its target of 5 and daily task 101 to 1. Both become claimable, and
        // claiming moves a status to 101.
        InventoryManager.Instance.SetAchievementStatus("reward35", 5);
        InventoryManager.Instance.SetAchievementStatus("reward101", 1);
        InventoryManager.Instance.SetAchievementStatus("reward102", 3);
        coins = InventoryManager.Instance.GetWallet();
        uint crystals = InventoryManager.Instance.GetWalletZuan(), points = InventoryManager.Instance.GetWalletJifen();
        Play.Run("click MEIRIHUODONG");
        Engine.Frames(2);
        Play.Run("click UI Record(Clone)/Grid/DragDropItem1");
        // The first claim is achievement 35, and its text gives +500 coins +10 crystals +20
        // points.
        Assert.Equal("Win 5 arena runs\n+500 coins +10 crystals +20 points", Play.Text("UI Lingqu(Clone)/textLabel"));
        Play.Run("click UI Lingqu(Clone)/Lingqu");
        Play.Until(() => InventoryManager.Instance.GetAchievementStatus("reward35") == 101f);
        Play.Run("click Dailyjiangli");
        Engine.Frames(2);
        Play.Run("click UI Record(Clone)/Grid/DragDropItem1", "click UI Lingqu(Clone)/Lingqu");
        Play.Until(() => InventoryManager.Instance.GetAchievementStatus("reward101") == 101f);
        Engine.Frames(2);

        // The totals +700 coins, +15 crystals and +30 points, minus reward 35's share, mean task
        // 101 paid 200 coins, 5 crystals and 10 points.
        Assert.Equal(coins + 700, InventoryManager.Instance.GetWallet());
        Assert.Equal(crystals + 15, InventoryManager.Instance.GetWalletZuan());
        Assert.Equal(points + 30, InventoryManager.Instance.GetWalletJifen());
        // The server keeps claimed achievements and claimed daily tasks in separate lists.
        Assert.Equal(new uint[] { 35 }, server.Find(Me).Achievements);
        Assert.Equal(new uint[] { 101 }, server.Find(Me).Tasks);
        // "Accept 1" refreshes the badge on the rewards button. After both claims it still counts
        // one ready reward.
        Play.Run("send UI Record(Clone) Accept 1");
        Assert.Equal("1", Play.Text("MEIRIHUODONG/Count"));
        Assert.Empty(Engine.Errors);
    }

    // Signed yesterday as the run's second day, a new start opens the sign-in by itself and the
    // reward shows on Day 3, whichever day is tapped.
    [Fact]
    public void AnUnsignedDayOpensTheSignInAndTheRewardShowsOnTodaysDay()
    {
        using GameServer server = Play.LoggedIn();
        // Yesterday was signed as day 2 of the run, so today is day 3. Tapping any day signs Day
        // 3, and Day 3 pays 1000.
        server.Find(Me).SignDay = Play.Today - 1;
        server.Find(Me).SignCount = 2;
        // The restart logs in again. Because today is unsigned, the sign-in screen opens without a
        // click.
        Play.Restart();
        Play.Until(() => GameObject.Find("UI Qiandao(Clone)") != null);
        Play.Run("click UI Qiandao(Clone)/Day 1");
        Play.Until(() => GameObject.Find("UI Qiandao(Clone)/Day 3/yiqiandao") != null);

        Assert.Equal("1000", Play.Text("UI Qiandao(Clone)/Day 3/rewardcount"));
        Assert.Null(GameObject.Find("UI Qiandao(Clone)/Day 1/yiqiandao"));
    }

    // Ready to collect first, then in progress, then collected; 100 and the counters 20-22 are not
    // listed. With nothing to collect the badge empties and hides its notification.
    [Fact]
    public void TheRewardListOrdersReadyPendingAndCollectedRows()
    {
        Play.Started();
        // Status 101 means collected and sorts last. Status 100 is not listed. Reward 6 at 1 and
        // reward 9 at 12 are ready and come first in id order. Rewards 20 to 22 are left out
        // whatever their status, and every other id from 1 to 39 is pending, in id order.
        InventoryManager.Instance.SetAchievementStatus("reward3", 101);
        InventoryManager.Instance.SetAchievementStatus("reward4", 100);
        InventoryManager.Instance.SetAchievementStatus("reward9", 12);
        InventoryManager.Instance.SetAchievementStatus("reward20", 10);
        InventoryManager.Instance.SetAchievementStatus("reward6", 1);
        Play.Run("click MEIRIHUODONG");
        Engine.Frames(2);
        int[] ids = GameObject.Find("UI Record(Clone)/Grid").GetComponentsInChildren<Rewardtemset>().Select(r => r.rewardid).ToArray();
        int[] pending = Enumerable.Range(1, 39).Except(new[] { 3, 4, 6, 9, 20, 21, 22 }).ToArray();
        Assert.Equal(new[] { 6, 9 }.Concat(pending).Concat(new[] { 3 }), ids);

        // With 6 and 9 collected and reward 20 reset, nothing is ready. The badge refresh then
        // clears the count and removes the notification object.
        InventoryManager.Instance.SetAchievementStatus("reward6", 101);
        InventoryManager.Instance.SetAchievementStatus("reward9", 101);
        InventoryManager.Instance.SetAchievementStatus("reward20", 0);
        Play.Run("send UI Record(Clone) Accept 1");
        Assert.Equal("", Play.Text("MEIRIHUODONG/Count"));
        Assert.Null(GameObject.Find("MEIRIHUODONG/Notification"));
    }

    // Counters go up by one to their target; a level counts once for a hat; the highest level number
    // reached is kept; each level pays its "renwu" digit once.
    [Fact]
    public void SetSaveIDAdvancesEachRuleWithinItsLimits()
    {
        Play.Started();
        Func<int, float> status = i => InventoryManager.Instance.GetAchievementStatus("reward" + i);
        // Twelve calls on reward 20 leave it at 10, so the counter stops at its target.
        for (int i = 0; i < 12; i++) test.intance.SetSaveID(20);
        Assert.Equal(10f, status(20));

        // In Level 1-5, reward 13 counts once however often it is called, and reward 24 pays once.
        // Reward 1 takes that level's `levelID`.
        Engine.LoadScene("Level 1-5");
        test.intance.SetSaveID(13);
        test.intance.SetSaveID(13);
        test.intance.SetSaveID(1);
        test.intance.SetSaveID(24);
        test.intance.SetSaveID(24);
        // Level 1-3 adds its own count to reward 13, giving 2. Its lower `levelID` does not
        // replace the 1-5 value kept by reward 1.
        Engine.LoadScene("Level 1-3");
        test.intance.SetSaveID(13);
        test.intance.SetSaveID(1);

        Assert.Equal(2f, status(13));
        Assert.Equal(test.intance.levelID["Level 1-5"], status(1));
        Assert.Equal(1f, status(24));
        // After reward 24 is paid in Level 1-5, that level's "renwu" status reads 101.
        Assert.Equal(101f, InventoryManager.Instance.GetAchievementStatus("Level 1-5renwu"));

        // Each boss level counts once toward reward 33, up to its target of 3.
        foreach (string boss in new[] { "RotatingFloor", "WorldBuilding", "Blazing Inferno" })
        {
            // Each boss scene is credited twice, but counts once. Three scenes bring reward 33 to
            // its target of 3.
            Engine.LoadScene(boss);
            test.intance.SetSaveID(33);
            test.intance.SetSaveID(33);
        }
        Assert.Equal(3f, status(33));
    }

    // A level's spent "renwu" digits stay spent over a restart, so it pays rewards 23-25 once.
    [Fact]
    public void ALevelsSpentRewardFlagsStaySpentAfterARestart()
    {
        using GameServer server = Play.LoggedIn();
        Engine.LoadScene("Level 1-5");
        foreach (int reward in new[] { 23, 24, 25 }) test.intance.SetSaveID(reward);
        // The wait lets the save be written before the restart. After the restart, reward 23 from
        // the same level stays at 1.
        Engine.Wait(2f);
        Play.Restart();
        Engine.LoadScene("Level 1-5");
        test.intance.SetSaveID(23);

        Assert.Equal(1f, InventoryManager.Instance.GetAchievementStatus("reward23"));
    }

    [Fact]
    public void TournamentLivesComeOncePerObjectiveTier()
    {
        Play.Started();
        RewardManager rewards = Object.FindObjectOfType<RewardManager>();
        int lives = InventoryManager.Instance.GetTournamentLives();
        // Before any objective is complete, no tier is reached and no reward is given.
        Assert.False(rewards.CheckForReward(null));
        foreach (string level in MasterOfUnlocking.Instance.GetAllLevelNames())
            foreach (ObjectivesManager.ObjectiveType o in ObjectivesManager.Instance.GetObjectivesForLevel(level) ?? new ObjectivesManager.ObjectiveType[0])
                if (ObjectivesManager.Instance.ObjectivesComplete < 20)
                {
                    InventoryManager.Instance.SetLevelObjectiveComplete(level, o);
                    // Statistics are refreshed after every completion. Without this,
                    // `ObjectivesComplete` would lag and the loop could pass 20.
                    ObjectivesManager.Instance.UpdateStatistics();
                }

        Assert.Equal(20, ObjectivesManager.Instance.ObjectivesComplete);
        // Reaching 20 objectives grants 5 tournament lives once. A second check at the same tier
        // grants nothing.
        Assert.True(rewards.CheckForReward(null));
        Assert.False(rewards.CheckForReward(null));
        Assert.Equal(lives + 5, InventoryManager.Instance.GetTournamentLives());
        // Spending 2 leaves lives+3. Asking for lives+4 is more than that, so it fails and takes
        // nothing.
        Assert.True(InventoryManager.Instance.SpendTournamentLives(2));
        Assert.False(InventoryManager.Instance.SpendTournamentLives(lives + 4));
        Assert.Equal(lives + 3, InventoryManager.Instance.GetTournamentLives());
    }
}
