using UnityEngine;

/// <summary>
/// The armory's equip/buy button for the current item. EQUIP shows while the item is owned and BUY
/// while it is not; a tap wears it, or asks the server to sell it (Register.requestpurchase) at the
/// price and currency of its current level.
/// </summary>
public class ArmoryEquipButton : MonoBehaviour {
	public static string itemName;
	public static ArmoryObject armoryObject;
	public GameObject EQUIP;
	public GameObject BUY;

	void Update () {
		bool owned = Singleton<InventoryManager>.Instance.GetOwned(itemName);
		EQUIP.SetActive(owned);
		BUY.SetActive(!owned);
	}

	void OnClick () {
		if (armoryObject == null) {
			return;
		}
		if (Singleton<InventoryManager>.Instance.GetOwned(itemName)) {
			armoryObject.Equip();
		} else {
			string key = itemName + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(itemName + "itemlevel");
			Register.intance.buywhat = "buyzhuangbei";
			Register.intance.Itemname = itemName;
			StartCoroutine(Register.intance.requestpurchase(UIStoremanager_sc.icoinname, (uint)GM.intance.ItemKey[key].price, GM.intance.ItemsID[key], armoryObject));
		}
	}
}
