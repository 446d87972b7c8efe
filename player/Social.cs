// The lobby's social screens, each opened by its button: the friends screen (tabs of requests,
// friends, stamina gifts and recommendations), the mail list (announcements and reward mails), the
// reward list whose button MEIRIHUODONG carries the count badge, the daily sign-in (also the level
// select's delayed dialog) and the claim box they share; the arena's rank rewards ("hguizetext" and
// the rank); and the tournament reward check.
using UnityEngine;

public static partial class Scenes
{
    static void SocialButtons(GameObject lobby)
    {
        GameObject claim = ClaimBox();
        OpenButton(lobby, "Friends Button", FriendsScreen());
        OpenButton(lobby, "Mail Button", Rows("UI Gonggao", typeof(UIgonggaoManager), "Mail Row", typeof(GonggaoItemset), claim, "Gonggao", "Jiangli"));
        ShowNumberPurchaseableItems badge = Child<ShowNumberPurchaseableItems>(lobby, "MEIRIHUODONG");
        badge.amountLabel = Label(badge.gameObject, "Count", "");
        Child<UISprite>(badge.gameObject, "Notification");
        badge.gameObject.AddComponent<ShowDialogBoxButton>().dialogBoxPrefab = Rows("UI Record", typeof(UIRecordManager), "Reward Row", typeof(Rewardtemset), claim, "Renwujiangli", "Dailyjiangli");
        GameObject signIn = Prefab("UI Qiandao", typeof(UIDialogBox));
        for (int i = 1; i <= 7; i++) Child<UIbutton_sc>(signIn, "Day " + i).day = i;
        Object.FindObjectOfType<LevelSelectUIController>().prefabdelay = signIn;
        OpenButton(lobby, "Qiandao Button", signIn);
        GameObject rules = Prefab("UI Guize", typeof(UIDialogBox));
        for (int i = 1; i <= 5; i++) Child<GuizeRewadShow>(rules, "hguizetext" + i);
        OpenButton(lobby, "Guize Button", rules);
        Child<RewardManager>(lobby, "RewardManager");
    }

    // The friends screen: its rows go under "Rows"; a request row's decline button sends Jujue; the
    // pages turn with "Next Page" and "Previous Page".
    static GameObject FriendsScreen()
    {
        GameObject go = Prefab("UI Friends", typeof(FriendsScreenManager));
        FriendsScreenManager screen = go.GetComponent<FriendsScreenManager>();
        screen.FxinxiParent = Child(go, "Rows");
        SceneButton.Wire(Child<UISprite>(go, "Next Page").gameObject, () => FriendsScreenManager.intance.nextpage());
        SceneButton.Wire(Child<UISprite>(go, "Previous Page").gameObject, () => FriendsScreenManager.intance.prepage());
        screen.ItemObj = Prefab("Friend Row", typeof(FriendsxinxiPage));
        FriendsxinxiPage row = screen.ItemObj.GetComponent<FriendsxinxiPage>();
        row.button = Child<BoxCollider>(screen.ItemObj, "Button");
        row.buttonsprite = row.button.gameObject.AddComponent<UISprite>();
        row.buttonlabel = Label(row.button.gameObject, "Label", "");
        foreach (string tab in new[] { "Shenqingslist", "Friendslist", "Tilimail", "Addfriends" }) Tab(go, tab);
        return go;
    }

    // A list dialog with its tabs; its rows (whose buttons open the claim box) go under "Mails" or,
    // for the reward list, which finds it by name, "Grid".
    static GameObject Rows(string name, System.Type list, string rowName, System.Type row, GameObject claim, params string[] tabs)
    {
        GameObject go = Prefab(name, list);
        UIgonggaoManager mail = go.GetComponent<UIgonggaoManager>();
        Transform grid = Child(go, mail != null ? "Mails" : "Grid").transform;
        GameObject item = Prefab(rowName, row, typeof(BoxCollider), typeof(UIbutton_xinxisc));
        item.GetComponent<UIbutton_xinxisc>().lingquPrefab = claim;
        if (mail != null) { mail.Grid = grid; mail.ItemObj = item; }
        else go.GetComponent<UIRecordManager>().ItemObj = item;
        foreach (string tab in tabs) Tab(go, tab);
        return go;
    }

    static void Tab(GameObject parent, string name)
    {
        Tween<TweenScale>(Child<UIbuttonFriendlist_sc>(parent, name).gameObject, 0.2f);
    }

    // The claim box: its claim button "Lingqu"; Accept 1 closes it.
    static GameObject ClaimBox()
    {
        GameObject go = Prefab("UI Lingqu", typeof(UIConfirmationBoxsc));
        Child<UIDialogBoxButton_lingqujiangli>(go, "Lingqu");
        return go;
    }
}
