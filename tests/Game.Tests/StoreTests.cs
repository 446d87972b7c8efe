// The store and arena jobs through the game's own code and the in-process stand-in server: the
// armory, the shop, the arena run and its stamina refill; then the purchase rules by currency, a
// refused purchase, and the tournament's level order.
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
    // The start with the stand-in server, logged in, the tutorial over, the wallet given to the
    // client and synced to the server.
    static GameServer Start(uint coins, uint crystals, uint points = 0)
    {
        // Coin id 3 is coins, 1 is crystals and 2 is arena points. The wait ends only when the
        // single server user holds the same amounts, so tests begin with client and server in
        // step.
        GameServer server = Play.LoggedIn();
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        InventoryManager.Instance.Addcoin(3, coins, "test");
        InventoryManager.Instance.Addcoin(1, crystals, "test");
        InventoryManager.Instance.Addcoin(2, points, "test");
        GameServer.User user = server.Data.Users.Single();
        Play.Until(() => user.Coins == coins && user.Crystals == crystals && user.Scores == points);
        return server;
    }

    static uint Coins { get { return InventoryManager.Instance.GetWallet(); } }
    static uint Crystals { get { return InventoryManager.Instance.GetWalletZuan(); } }

    static void EnterArmory()
    {
        Play.Run("click Armory Button");
        // Two frames after the store scene loads, the item list is built.
        Play.Until(() => Application.loadedLevelName == GameProgression.StoreScene);
        Engine.Frames(2);
    }

    [Fact]
    public void TheArmoryShowsTheSelectedItemAndSellsUpgradesAndEquipsIt()
    {
        using GameServer server = Start(5000, 120);
        GameServer.User user = server.Data.Users.Single();
        EnterArmory();
        // From `body_panda`, one press and release of the right arrow selects `body_princess`. The
        // title shows the name plus its level.
        Play.Run("click body_panda", "send Arrow Right OnPress true", "send Arrow Right OnPress false");
        Engine.Wait(1f);

        Assert.Equal("body_princess", ArmoryEquipButton.itemName);
        Assert.Equal("Princess Armorlv1", Play.Text("Store Root/Title"));
        Assert.Equal("An armor. Power 2.", Play.Text("Store Root/Description"));
        Assert.Equal("3000", Play.Text("Store Root/Items/List/body_princess/Price/Label"));
        Assert.Equal("icon_coins", GameObject.Find("Store Root/icon").GetComponent<UISprite>().spriteName);

        Play.Run("click helm_panda", "click Equip Button");
        Play.Until(() => InventoryManager.Instance.GetOwned("helm_panda"));
        Engine.Frames(2);
        // Buying `helm_panda` for 3000 takes the wallet from 5000 to 2000. The server stores it
        // under item id 18.
        Assert.Equal(2000u, Coins);
        Assert.True(Object.FindObjectOfType<KnightInventory>().IsEquipped("helm_panda"));
        Assert.NotNull(GameObject.Find("helm_panda/Equipped"));
        Assert.Contains(18u, user.Items);

        // Upgrading to level 2 spends the remaining 2000 coins.
        Play.Run("click Upgrade", "send UI Qianghua(Clone) Accept 0");
        Play.Until(() => InventoryManager.Instance.GetAchievementStatus_items("helm_panda" + "itemlevel") == 2);
        Engine.Frames(1);
        Assert.Equal(0u, Coins);
        Assert.Equal("Panda Helmlv2", Play.Text("Store Root/Title"));

        // "Accept 1" closes the upgrade dialog. The crystal helm then takes all 120 crystals.
        Play.Run("send UI Qianghua(Clone) Accept 1", "click helm_roll_kills_enemies3", "click Equip Button");
        Play.Until(() => InventoryManager.Instance.GetEquipped("helm_roll_kills_enemies3"));
        Assert.Equal(0u, Crystals);

        Play.Run("click Back");
        Play.Until(() => Application.loadedLevelName == GameProgression.LevelSelectScene);
        // Leaving the store sends the equipment. The server's first equip slot then reads 7.
        Assert.Equal(7u, user.Equip[0]);
        Assert.Empty(Engine.Errors);
    }

    // The arrows step through the items shown: with the selection gone from the list they go on
    // from its place, and with no item shown they do nothing.
    [Fact]
    public void TheArmoryArrowsStepThroughTheItemsShown()
    {
        Play.Started();
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        EnterArmory();
        ScrollingPanel list = Object.FindObjectOfType<ScrollingPanel>();
        var items = list.GetComponentsInChildren<ScrollingPanelContents>().Select(c => c.gameObject).ToList();
        // Items are sorted with the panel's own name order. The last one is selected and the right
        // arrow pressed once; then it is hidden, and the next press lands on the item before it.
        items.Sort(ScrollingPanel.SortByName);
        Play.Run("click " + items.Last().name, "send Arrow Right OnPress true", "send Arrow Right OnPress false");
        items.Last().SetActive(false);
        Play.Run("send Arrow Right OnPress true", "send Arrow Right OnPress false");
        Assert.Equal(items[items.Count - 2], list.SelectedChild);

        // With every item hidden, the left arrow must do nothing and raise no error.
        items.ForEach(i => i.SetActive(false));
        Play.Run("send Arrow Left OnPress true", "send Arrow Left OnPress false");
        Assert.Empty(Engine.Errors);
    }

    // Coins short: the coin shop; diamonds short: the shop; arena points short: the tip.
    [Theory]
    [InlineData("helm_panda", null)]
    [InlineData("helm_roll_kills_enemies3", null)]
    [InlineData("helm_sheep", "积分不够。。")]
    public void TooLittleMoneyOpensTheShopOrItsTip(string item, string tip)
    {
        using GameServer server = Start(100, 10, 10);
        // With 100 coins, 10 crystals and 10 points, the 3000-coin helm and the 120-crystal helm
        // open the shop. The points helm shows the tip instead.
        EnterArmory();
        Play.Run("click " + item, "click Equip Button");
        Engine.Frames(3);

        Assert.False(InventoryManager.Instance.GetOwned(item));
        if (tip == null) Assert.NotNull(GameObject.Find("UI Get Coins Zuanshi(Clone)"));
        else Assert.True(Play.Tip(tip));
    }

    [Fact]
    public void TheShopSellsCoinAndItemPacksForDiamondsAndAsksTheStoreForTheRest()
    {
        using GameServer server = Start(0, 600);
        // Goods 1 turns 50 diamonds into 500 coins, taking the balance from 600 to 550.
        Play.Run("click Shop Button", "click Goods 1");
        Play.Until(() => Coins == 500);
        Assert.Equal(550u, Crystals);
        Assert.Equal("You got 500 金币!", Play.Text("UI Confirmation(Clone)/Text"));

        // Goods 10 costs 488 diamonds (550 to 62) and gives `body_wukong` plus the four matching
        // items.
        Play.Run("click Goods 10");
        Play.Until(() => InventoryManager.Instance.GetOwned("body_wukong"));
        Assert.Equal(62u, Crystals);
        Assert.All(new[] { "helm_roll_kills_enemies3", "weapon_wukong", "shield_wukong", "trail_wukong" }, i => Assert.True(InventoryManager.Instance.GetOwned(i)));

        // Goods 5 and 14 spend no diamonds and leave the `GetZhoukabuy` flag unset.
        Play.Run("click Goods 5", "click Goods 14");
        Engine.Frames(3);
        Assert.Equal(62u, Crystals);
        Assert.False(Register.intance.GetZhoukabuy);
        Assert.Empty(Engine.Errors);
    }

    // The one-key dialog's OK buys the clearance for 88 diamonds and the level ends; without them
    // the server's refusal opens the diamond shop and play goes on.
    [Fact]
    public void TheOneKeyClearanceEndsTheLevelForDiamonds()
    {
        using GameServer server = Start(0, 100);
        // Run 1 pays 88 of the 100 diamonds, leaving 12, and ends the level. Run 2 cannot pay, so
        // the diamond shop opens while the level goes on.
        for (int run = 1; run <= 2; run++)
        {
            GameProgression.Instance.GoToLevel("EasyBounce");
            Play.Until(() => GameObject.Find("OneKey") != null);
            Play.Run("click OneKey", "send UI Tishi Onekey(Clone) Accept 0");
            if (run == 1)
            {
                // Until the level select neither pause nor a second clearance is offered.
                Play.Until(() => Crystals == 12);
                Assert.Null(GameObject.Find("OneKey"));
                Assert.Null(GameObject.Find("Pause HUD(Clone)/Pause"));
            }
            // After the paid clearance the next scene is "Startup". After the refused one the
            // level stays loaded, and in both cases time must run at normal speed.
            Play.Until(() => Application.loadedLevelName == (run == 1 ? "Startup" : "EasyBounce") && Time.timeScale == 1);
        }
        Assert.Equal(12u, server.Data.Users.Single().Crystals);
        Assert.True(InventoryManager.Instance.GetLevelObjectiveComplete("EasyBounce", ObjectivesManager.ObjectiveType.CompleteLevel));
        Assert.NotNull(GameObject.Find("UI Get Coins Zuanshi(Clone)"));
        // Three seconds later the game must still not be paused.
        Engine.Wait(3);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheArenaPlaysItsStagesRevivesForDiamondsAndStoresTheEndScoreAndRank()
    {
        using GameServer server = Start(0, 100);
        GameServer.User user = server.Data.Users.Single();
        string[] levels = MasterOfUnlocking.Instance.GetAllLevelNames();
        Play.Run("click Arena Button", "click Play");
        // Tournament numbers are 1-based positions in `GetAllLevelNames`. Starting the run leaves
        // stamina at 2 and gives the server 2 arena points.
        Play.Until(() => Application.loadedLevelName == levels[GM.intance.TourindexList[0] - 1]);
        Assert.Equal(2, TimeManager.tilizhi);
        Assert.Equal(2u, user.Arena.Points);

        Play.Until(() => GameObject.Find("UI Tournament Continue Screen(Clone)") != null);
        // "Accept 0" revives for 10 diamonds (100 to 90) on both client and server. The forced
        // clearance then loads the second listed level.
        Play.Run("send UI Tournament Continue Screen(Clone) Accept 0");
        Play.Until(() => Crystals == 90);
        Assert.Equal(90u, user.Crystals);
        LevelEnd.instance.OneKeyclearance();
        Play.Until(() => Application.loadedLevelName == levels[GM.intance.TourindexList[1] - 1]);

        Play.Until(() => GameObject.Find("UI Tournament Continue Screen(Clone)") != null);
        // "Accept 1" ends the run. An end score of 50 is stored and rank index 1 is saved.
        Play.Run("send UI Tournament Continue Screen(Clone) Accept 1");
        Play.Until(() => Application.loadedLevelName == GameProgression.LevelSelectScene);
        Assert.Equal(50u, InventoryManager.Instance.GetotherData("arenaallscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("self_rankrank_index"));

        Play.Run("click Arena Button", "click Rank");
        Play.Until(() => GameObject.Find("UI Tournament Screen paihangbang(Clone)/Grid/Item0") != null);
        // The ranking's first row shows rank 1 with the default name and the score 50.
        Assert.Equal("1. 匿名", Play.Text("UI Tournament Screen paihangbang(Clone)/Grid/Item0/nickname"));
        Assert.Equal("50", Play.Text("UI Tournament Screen paihangbang(Clone)/Grid/Item0/xinxi"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheArenaStaminaRefillCostsDiamondsAndAddsStamina()
    {
        using GameServer server = Start(0, 100);
        // Stamina starts at 1. The refill costs 10 diamonds and adds 3, giving 4 on the client and
        // 90 diamonds on both sides.
        TimeManager.tilizhi = 1;
        Play.Run("click Arena Button", "click Refill");
        Assert.Equal("Refill for 10?", Play.Text("UI Tournament Screen tili(Clone)/Descriptlab"));

        Play.Run("click Buy");
        Play.Until(() => TimeManager.tilizhi == 4);
        Assert.Equal(90u, Crystals);
        Assert.Equal(90u, server.Data.Users.Single().Crystals);
    }

    // BuyItem pays in the store's current currency and Buycontinue in the one it is given; short
    // money takes nothing.
    [Theory]
    [InlineData("icon_coins", 3)]
    [InlineData("zuanshi", 1)]
    [InlineData("jingjichang", 2)]
    public void BuyItemAndBuycontinuePayInTheirCurrency(string icon, int coinId)
    {
        Play.Started();
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        InventoryManager inventory = InventoryManager.Instance;
        // Each currency starts at 100. `Wallets` lists them by coin id 1, 2, 3, so index i-1 holds
        // coin id i.
        foreach (int id in new[] { 1, 2, 3 }) inventory.Addcoin(id, 100, "test");
        uint[] Wallets() { return new[] { inventory.GetWalletZuan(), inventory.GetWalletJifen(), inventory.GetWallet() }; }
        UIStoremanager_sc.icoinname = icon;

        // `BuyItem` fails at 101 because only 100 is held, and succeeds at 60, leaving 40. The
        // call at 0 also fails.
        Assert.False(inventory.BuyItem("helm_panda", 101));
        Assert.True(inventory.BuyItem("helm_panda", 60));
        Assert.False(inventory.BuyItem("helm_panda", 0));
        // `Buycontinue` fails at 41 and takes nothing. At 40 it empties the given currency, so
        // only that wallet ends at 0 and the other two stay at 100.
        Assert.False(inventory.Buycontinue(coinId, 41));
        Assert.True(inventory.Buycontinue(coinId, 40));

        Assert.True(inventory.GetOwned("helm_panda"));
        Assert.Equal(Enumerable.Range(1, 3).Select(i => i == coinId ? 0u : 100u), Wallets());
    }

    // The server refuses a pack without the diamonds and any real-money order (cmd 7).
    [Fact]
    public void ARefusedPurchaseGrantsNothing()
    {
        using GameServer server = Start(0, 10);
        // With 10 crystals the server refuses pack 1, and the refusal opens the diamond shop.
        // Real-money orders 5 and 14 are refused as well, and nothing changes on either side.
        Register.intance.StartCoroutine(Register.intance.requestbuy_Goods(1, 1));
        Play.Until(() => GameObject.Find("UI Get Coins Zuanshi(Clone)") != null);
        Register.intance.StartCoroutine(Register.intance.requestcrystal("order", 5));
        Register.intance.StartCoroutine(Register.intance.requestcrystal("order", 14));
        Engine.Frames(5);

        Assert.Equal(0u, Coins);
        Assert.Equal(10u, Crystals);
        Assert.False(Register.intance.GetZhoukabuy);
        Assert.Equal(10u, server.Data.Users.Single().Crystals);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheTournamentPlaysItsLevelListInOrderThenEnds()
    {
        using GameServer server = Start(0, 0);
        TournamentManager tournament = TournamentManager.Instance;
        string[] levels = MasterOfUnlocking.Instance.GetAllLevelNames();
        // From index 0, each `PlayNextLevel` loads the next number in `TourindexList`. The call
        // after the last returns to level select, ends the tournament and resets the index to 0.
        tournament.TournamentIndex = 0;
        tournament.PlayNextLevel();
        int[] list = GM.intance.TourindexList.Values.ToArray();
        foreach (int number in list)
        {
            Play.Until(() => Application.loadedLevelName == levels[number - 1]);
            Assert.True(tournament.TournamentActive);
            tournament.PlayNextLevel();
        }
        Play.Until(() => Application.loadedLevelName == GameProgression.LevelSelectScene);

        // The played order must match one row of the tournament table. The server also records a
        // best result for the arena.
        Assert.Contains(string.Join(",", list), GM.intance.TourindexKey.Values.Select(r => r.indexStr));
        Assert.False(tournament.TournamentActive);
        Assert.Equal(0, tournament.TournamentIndex);
        Assert.True(server.Data.Users.Single().Best.ContainsKey((int)GameServer.Arena));
    }
}
