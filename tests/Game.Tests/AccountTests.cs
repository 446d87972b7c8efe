// The account jobs through the game's own code and the in-process stand-in server: the start-up
// login (registering on an unknown id), the announcement, the naming panel, refusals, the save sync.
using System.Linq;
using com.elvodor.model;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens its own GameServer through Play.LoggedIn and disposes of it when the test method
/// ends. The asserts read both the server's stored data and the game's own state.
/// </summary>
public class AccountTests
{
    // A first start's intro ends on the naming panel.
    static BaseInformation NamingPanel()
    {
        Play.Until(() => Object.FindObjectOfType<BaseInformation>() != null);
        // After the panel first appears, one more engine step runs before it is returned, so the
        // tests read it after that frame rather than in the frame that created it.
        Engine.Step();
        return Object.FindObjectOfType<BaseInformation>();
    }

    [Fact]
    public void FirstStartRegistersAndTheNextLogsInWithTheSavedId()
    {
        using GameServer server = Play.LoggedIn();
        // The first start must have registered exactly one user, and the id saved in PlayerPrefs
        // (an int there, hence the cast) must be that user's.
        GameServer.User user = Assert.Single(server.Data.Users);
        Assert.Equal((int)user.Id, PlayerPrefs.GetInt("self_rankuser_id"));
        Assert.Equal(user.Id, InventoryManager.Instance.GetUserID());

        // The first-recharge flag and the week card are set on the server before the restart, so
        // the second login can only show them by reading them back from the server.
        user.FirstRecharge = 1;
        user.WeekCard = new InvestmentActivity { left_days = 5, recharge_time = 1234 };
        Play.Restart();

        // Still one user after the restart: the second start logged in with the saved id instead
        // of registering again.
        Assert.Single(server.Data.Users);
        Assert.Equal(user.Id, InventoryManager.Instance.GetUserID());
        Assert.Equal(1u, GlobalMethod.Instance.m_ShouChongState);
        Assert.True(Register.intance.GetZhoukabuy);
        Assert.Equal(1, Register.intance.GetZhoukadays);
        Assert.Equal(5, Register.intance.Zhoukaleft_days);
        Assert.Equal(1234, Register.intance.Zhoukabuytime);
    }

    // The login lands in the loading scene: the level select's first TutorialState stays, and the
    // first session's mail holds the announcement and the gift.
    [Fact]
    public void AFirstStartLogsInBeforeTheLevelSelectReadsTheSaveAndFetchesTheMail()
    {
        using GameServer server = Play.LoggedIn();
        // gonggaotitle stays null until the first session's mail is read, so this waits for the
        // mail before checking the save.
        Play.Until(() => LevelSelectUIController.gonggaotitle != null);

        Assert.Equal(1u, InventoryManager.Instance.GetotherData("TutorialState"));
        Assert.Equal(new[] { "Announcement" }, LevelSelectUIController.gonggaotitle);
        Assert.Equal(new[] { "Welcome gift" }, LevelSelectUIController.jianglititle);
    }

    [Fact]
    public void TheLoginSetsBothStaminaPoolsAndTodaysArenaRefillsFromTheServer()
    {
        using GameServer server = Play.LoggedIn();
        GameServer.User user = server.Data.Users[0];
        // Level points 0, arena points 1 and two refills bought with today's day stamp; these
        // should come back as PVE stamina 0, arena stamina 1 and a buy count of 2.
        user.Levels.Points = 0;
        user.Arena.Points = 1;
        user.Arena.Bought = 2;
        user.Arena.BoughtDay = Play.Today;
        Play.Restart();

        Assert.Equal(0, TimeManager.tilizhi_PVE);
        Assert.Equal(1, TimeManager.tilizhi);
        Assert.Equal(2u, InventoryManager.Instance.GetotherData("strlength_buy_count"));
    }

    [Fact]
    public void TheAnnouncementMailReachesFirstGonggao()
    {
        // FirstGonggao is static, so it is cleared first; otherwise the wait below could pass on a
        // value left by an earlier test in the same process.
        Register.FirstGonggao = null;
        using GameServer server = Play.LoggedIn();
        Play.Until(() => Register.FirstGonggao != null);

        Assert.Equal(server.Data.Notice, Register.FirstGonggao);
    }

    [Fact]
    public void TheNamingPanelSendsNameAndAvatarAndClosesOnTheServersAnswer()
    {
        using GameServer server = Play.LoggedIn();
        BaseInformation panel = NamingPanel();
        // Every surname joined to every given name from the two comma lists; lists "A,B" and "x,y"
        // give Ax, Ay, Bx and By.
        string[] names = (from x in Localization.Localize("playername_xing").Split(',') from m in Localization.Localize("playername_ming").Split(',') select x + m).ToArray();
        Assert.Contains(panel.m_NameLabel.text, names);
        // Drawing a name again must still give a listed name, copied into the input field as well.
        panel.GetName();
        Assert.Contains(panel.m_NameLabel.text, names);
        Assert.Equal(panel.m_NameLabel.text, panel.m_Input.value);
        // Pressing the third avatar button selects number 3 and moves the selection frame under
        // that button.
        Transform avatar = panel.transform.Find("TouXiang 3");
        avatar.SendMessage("ButtonSellect");
        Assert.Equal(3, panel.mSelectButtonNum);
        Assert.Same(avatar, panel.m_XuanZenKuang.parent);

        string name = panel.m_NameLabel.text;
        panel.WanCheng();
        // Waits until the panel has been destroyed, which the closing answer from the server does.
        Play.Until(() => !panel);

        GameServer.User user = server.Data.Users[0];
        Assert.Equal(name, user.Name);
        // The chosen avatar is stored as icon 10, both on the server and in the achievement
        // status.
        Assert.Equal(10, user.Icon);
        Assert.Equal(name, PlayerPrefs.GetString("username"));
        Assert.Equal(10f, InventoryManager.Instance.GetAchievementStatus("touxianginfo"));
    }

    [Fact]
    public void ABannedNameShowsTheMessageAndSendsNothing()
    {
        using GameServer server = Play.LoggedIn();
        BaseInformation panel = NamingPanel();
        // The name contains "banned", so the message names that word and the server's user keeps
        // an empty name.
        panel.m_Input.value = "Sirbanned";
        panel.WanCheng();
        // Five frames leave time for a request to reach the server, so the empty name below shows
        // that nothing was sent.
        Engine.Frames(5);

        Assert.Equal(string.Format(Localization.Localize("pingbiname1"), "banned"), Object.FindObjectOfType<ShowBuHeFa>().des.text);
        Assert.Equal("", server.Data.Users[0].Name);
    }

    [Fact]
    public void ARefusalReachesResultmanegerAndShowsItsTip()
    {
        using GameServer server = Play.LoggedIn();
        // Asks about user 999, whom the server does not know, so the refusal's tip must show.
        test.intance.askforinfo_(999);
        Play.Until(() => Play.Tip("这个用户不存在"));

        Assert.Equal("error", Register.intance.where);
    }

    [Fact]
    public void ARefusedNameShowsNoTipAndLeavesThePanelOpen()
    {
        using GameServer server = Play.LoggedIn();
        BaseInformation panel = NamingPanel();
        // An empty name is sent and refused by the server, and where turns to "error". Even so,
        // the panel stays open and no confirmation box with text becomes visible.
        panel.m_Input.value = "";
        panel.WanCheng();
        Play.Until(() => Register.intance.where == "error");
        Engine.Frames(5);

        Assert.True(panel);
        Assert.Equal("", server.Data.Users[0].Name);
        Assert.DoesNotContain(Object.FindObjectsOfType<UIConfirmationBox>(), b => b.gameObject.activeInHierarchy && b.textLabel.text != "");
    }

    [Fact]
    public void AfterAChangeTheServerReceivesTheSaveDataWithARisingVersion()
    {
        using GameServer server = Play.LoggedIn();
        GameServer.User user = server.Data.Users[0];
        // Bin is null until the first save upload, so the starting version is then taken as 0.
        ulong before = user.Bin == null ? 0 : user.Bin.version;
        InventoryManager.Instance.Addcoin(3, 500, "test");
        // Waits for a strictly higher version, so an upload made before the coin change does not
        // count.
        Play.Until(() => user.Bin != null && user.Bin.version > before);

        Assert.Equal(InventoryManager.Instance.GetWallet(), user.Bin.wallet);
        // The transaction log must hold the change: currency is the hash of "wallet" and the
        // amount is 500.
        Assert.Contains(user.Trans, t => t.currency == "wallet".get_liner_hash() && t.amount == 500);
    }
}
