using UnityEngine;

/// <summary>
/// Books armory purchases the server has accepted.
/// </summary>
public class StoreManager : Singleton<StoreManager> {
	/// <summary>
	/// Pays cost through InventoryManager's purchase rules (currency from the store's current
	/// icon). A bought item is marked as had ("name"+"id" = 1) and counted.
	/// </summary>
	public void BuyItem(string itemName, int cost) {
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		if (inventory.BuyItem(itemName, (uint)cost)) {
			inventory.SetAchievementStatus(itemName + "id", 1u);
			inventory.IncrementCount(InventoryManager.Count.ArmoryPurchases);
		}
	}
}
