using UnityEngine;

/// <summary>
/// An item frame of the revive request; a tap tells the item's name and level.
/// </summary>
public class ShowitemFH : MonoBehaviour {
	/// <summary>
	/// Key in GM.intance.ItemGetKey.
	/// </summary>
	public int show_itemID;

	void OnClick() {
		GM.ItemgetLevel item = GM.intance.ItemGetKey[show_itemID];
		string itemName = Localization.Localize(item.Name);
		GlobalMethod.Instance.CreateTiShiKuang(itemName, itemName + " Lv" + item.Level);
	}
}
