// The store and the arena: the armory scene "Store" (the items on a scrolling panel with their
// title, grade, description and price, the equip/buy and upgrade buttons, the knight wearing what
// is equipped, and the way back, which uploads the equipment), the shop of coin, diamond and item
// packs and the week card, the arena's scene "Tournament" with its stamina refill and leaderboard,
// the dialog offered on a death in the arena, and the level select's buttons to them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // The prefabs the managers hold, the armory scene and the arena's scene "Tournament" (in place of
    // a level of that name: the tournament plays the levels of GM's Tourmentlevelindex rows).
    static void StoreDialogs(GameObject managers)
    {
        Engine.RegisterScene(GameProgression.StoreScene, Armory);
        Engine.RegisterScene("Tournament", Arena);
        managers.GetComponentInChildren<test>().coin_zuanshi = Shop();
        Child<TournamentManager>(managers, "TournamentManager").continueDialog =
            Dialog<TournamentContinueDialog>("UI Tournament Continue Screen", "Revive for diamonds and go on?", "Revive", "Give Up");
    }

    // The level select's buttons: the armory, the coin shop and the arena.
    static void StoreButtons(GameObject lobby)
    {
        SceneButton.Wire(Child<UISprite>(lobby, "Armory Button").gameObject, () => GameProgression.Instance.GoToLevel(GameProgression.StoreScene));
        SceneButton.Wire(Child<UISprite>(lobby, "Shop Button").gameObject, () => test.intance.showShop(3));
        SceneButton.Wire(Child<UISprite>(lobby, "Arena Button").gameObject, () => Application.LoadLevel("Tournament"));
    }

    // The armory: a button per item on sale, in a scrolling list that selects the item in the middle.
    static void Armory()
    {
        GameObject root = UIManagers().CreateTemporaryRoot("Store Root");
        UILabel title = Child<UILabel>(root, "Title");
        UISprite grade = Child<UISprite>(root, "Grade");
        UILabel description = Child<UILabel>(root, "Description");
        ScrollingPanel list = Child<ScrollingPanel>(Child<UIPanel>(root, "Items").gameObject, "List");
        list.scrollHorizontal = list.useSpring = list.informChildrenOfSelection = list.autoArrangeChildren = true;
        list.springAmount = 10f;
        list.momentumAmount = 100f;
        list.autoArrangeDistanceBetweenChildren = 200f;
        foreach (PlayerStat row in ReadFileTool.AddressToClasses<PlayerStat>("data/players1").Where(r => r.id != 0 && r.level == 1 && r.Price > 0))
        {
            ArmoryObject item = Child<ArmoryObject>(list.gameObject, row.name);
            ScrollingPanelContents contents = item.gameObject.AddComponent<ScrollingPanelContents>();
            contents.includeAsSelectableChild = true;
            contents.scrollingPanel = list;
            item.title = row.name;
            item.description = "desc_" + row.name.Split('_')[0];
            item.titleLabel = title;
            item.gradeTexture = grade;
            item.descriptionLabel = description;
            item.scrollingPanel = list;
            item.equippedObject = Inactive(Child<UISprite>(item.gameObject, "Equipped").gameObject);
            item.priceObject = Child<UISprite>(item.gameObject, "Price").gameObject;
            item.priceLabel = Child<UILabel>(item.priceObject, "Label");
        }
        foreach (bool forward in new[] { false, true })
        {
            ScrollingPanelArrow arrow = Child<ScrollingPanelArrow>(root, forward ? "Arrow Right" : "Arrow Left");
            arrow.scrollingPanel = list;
            arrow.forward = forward;
            arrow.initialRepeatDelay = 0.5f;
            arrow.repeatDelay = 0.2f;
        }
        UIStoremanager_sc store = root.AddComponent<UIStoremanager_sc>();
        store.EquipButton = Child<ArmoryEquipButton>(root, "Equip Button").gameObject;
        store.QiangHua = Child<ShowDialogBoxButton_sc>(root, "Upgrade").gameObject;
        store.QiangHua.AddComponent<BoxCollider>();
        Child<UISkewedSprite>(store.QiangHua, "BG Inside");
        store.QiangHua.GetComponent<ShowDialogBoxButton_sc>().dialogBoxPrefab = Dialog<Stenmanager_sc>("UI Qianghua", "Upgrade this item?", "Upgrade", "Close");
        SceneButton.Wire(Child<GoToPreviousLevelButton_liu>(root, "Back").gameObject, () => test.intance.LineItemUp());
        new GameObject("Knight").AddComponent<KnightInventory>();
    }

    // The shop: a button per pack, each buying it (cmd 59) or, for real money, asking the store; the
    // week card's panel; Accept 1 closes.
    static GameObject Shop()
    {
        GameObject go = Prefab("UI Get Coins Zuanshi", typeof(UIDialogBox), typeof(TrueStore));
        foreach (PlayerStat_Goods row in ReadFileTool.AddressToClasses_Goods<PlayerStat_Goods>("Data/Goods").Where(r => r.goods_id != "9" && r.goods_id != "15"))
        {
            uint id = uint.Parse(row.goods_id);
            int[] price = row.goods_price.Trim('[', ']').Split(',').Select(int.Parse).ToArray();
            int[] list = row.item_list.Trim('[', ']').Split(',').Select(int.Parse).ToArray();
            string[] currency = { "", "diamonds", "points", "coins" };
            GameObject button = Child<UISprite>(go, "Goods " + id).gameObject;
            Label(button, "Label", (list.Length > 2 ? list.Length + " items" : list[1] + " " + currency[list[0]]) + " for "
                + (price[3] > 0 ? "¥" + price[3] : price[1] + " diamonds"));
            SceneButton.Wire(button, delegate
            {
                if (price[3] > 0) AndroidAPP.intance.BuyThings_new((int)id, 1, price[3], false);
                else global::Register.intance.StartCoroutine(global::Register.intance.requestbuy_Goods(id, 1));
            });
        }
        Child<Zhoukascript>(go, "Week Card");
        Child<UISprite>(go, "Close");
        return go;
    }

    // The arena: its screen, spawned under the UI root (whose UIRoot2dManager shows it and its
    // leaderboard unless a tip is up), with its stamina (lights, count, time to the next point, a
    // refill while not full), the play button that enters it, the leaderboard and the way back.
    static void Arena()
    {
        UIManager ui = UIManagers();
        GameObject go = Prefab("UI Tournament Screen", typeof(UIDialogBox), typeof(UITournament));
        UITournament arena = go.GetComponent<UITournament>();
        arena.icon_light = Enumerable.Range(1, 3).Select(i => Child<UISprite>(go, "Light " + i)).ToArray();
        arena.Tilizhishu = Child<UILabel>(go, "Stamina");
        arena.Tilizhi = Child<UILabel>(go, "Next Point");
        arena.Fresh = Child<ShowDialogBoxButton>(go, "Refill").gameObject;
        arena.playbutton = SceneButton.Wire(Child<UISprite>(go, "Play").gameObject, () => global::Register.intance.StartCoroutine(Jingjichang.requestEnterLevel()));
        GameObject board = Prefab("UI Tournament Screen paihangbang", typeof(AchievementScreenManagersc));
        board.GetComponent<AchievementScreenManagersc>().ItemObj = Prefab("Rank Row", typeof(FriendsxinxiPage));
        Child<ShowDialogBoxButton_paihang>(go, "Rank").dialogBoxPrefab = board;
        SceneButton.Wire(Child<UISprite>(go, "Lobby").gameObject, () => GameProgression.Instance.GoToLevelSelect());

        GameObject refill = Prefab("UI Tournament Screen tili", typeof(UIDialogBox), typeof(UITournamenttili));
        UITournamenttili tili = refill.GetComponent<UITournamenttili>();
        tili.zuanshishop = tili.coinshop = Object.FindObjectOfType<test>().coin_zuanshi;
        UIDialogBoxButton_changeName_quan buy = Child<UIDialogBoxButton_changeName_quan>(refill, "Buy");
        buy.strlength = true;
        buy.dialogBoxPrefab = go;
        tili.button1 = buy.gameObject;
        tili.button_cancel1 = Child<UISprite>(refill, "Cancel").gameObject;
        arena.Fresh.GetComponent<ShowDialogBoxButton>().dialogBoxPrefab = refill;
        ui.SpawnPrefab(go);
    }
}

// A button as the scene wires it (an NGUI button's event): a click runs the action wired under its
// name, which, unlike a delegate field, a copy made by Instantiate keeps.
public class SceneButton : MonoBehaviour
{
    static readonly Dictionary<string, System.Action> actions = new Dictionary<string, System.Action>();

    public static GameObject Wire(GameObject button, System.Action action)
    {
        actions[button.name] = action;
        button.AddComponent<SceneButton>();
        return button;
    }

    void OnClick()
    {
        actions[name.Replace("(Clone)", "")]();
    }
}
