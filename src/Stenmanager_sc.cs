using UnityEngine;

/// <summary>
/// Upgrade dialog of the armory's current item (ArmoryEquipButton.itemName). Accept(0) asks the
/// server for the next level (Purchasetonet.requestpurchase); once paid, Purchasetonet raises
/// strensuccess and calls Effect.
/// </summary>
public class Stenmanager_sc : UIDialogBox {
	public static Stenmanager_sc intance;
	public static bool strensuccess = false;
	public GameObject effect;
	public UILabel levelLabel;
	public UILabel priceLabel;

	// Shown again for another item, it shows that item's level.
	public override void OnEnable () {
		base.OnEnable();
		intance = this;
		Effect();
	}

	string NextKey() {
		return ArmoryEquipButton.itemName + (Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel") + 1);
	}

	public override void Accept(int value) {
		string key = NextKey();
		if (value == 0 && GM.intance.ItemKey.ContainsKey(key)) {
			GM.LevelAtt next = GM.intance.ItemKey[key];
			Register.intance.buywhat = "shenjizhuangbei";
			StartCoroutine(Purchasetonet.requestpurchase(next.currency == "z" ? "zuanshi" : (next.currency == "g" ? "icon_coins" : "jingjichang"),
				(uint)next.price, GM.intance.ItemsID[key]));
		} else {
			base.Accept(value);
		}
	}

	/// <summary>
	/// Plays the effect after a successful upgrade and shows the level and the next level's price
	/// (blank at the top level).
	/// </summary>
	public void Effect() {
		if (strensuccess) {
			strensuccess = false;
			effect.SetActive(false);
			effect.SetActive(true);
		}
		levelLabel.text = "lv" + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel");
		string key = NextKey();
		priceLabel.text = GM.intance.ItemKey.ContainsKey(key) ? GM.intance.ItemKey[key].price.ToString() : "";
	}
}
