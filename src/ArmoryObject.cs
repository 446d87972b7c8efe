using UnityEngine;

/// <summary>
/// An item of the armory's scrolling list; title is the item's name. Selecting it makes it the
/// armory's current item (ArmoryEquipButton.itemName), and its marks follow InventoryManager.
/// </summary>
public class ArmoryObject : SetupSelectItem {
	public GameObject equippedObject;
	public GameObject priceObject;
	public UILabel priceLabel;

	// The list's Update reads the current item and its texts before any is selected.
	public override void OnEnable() {
		base.OnEnable();
		if (string.IsNullOrEmpty(ArmoryEquipButton.itemName)) {
			ArmoryEquipButton.itemName = title;
			UIStoremanager_sc.tile = Localization.Localize(title);
			UIStoremanager_sc.descript = Localization.Localize(description);
		}
	}

	void Start() {
		CheckEquipped();
		CheckBuyStatus();
	}

	protected override void ApplySelection() {
		ArmoryEquipButton.itemName = title;
		ArmoryEquipButton.armoryObject = this;
	}

	public void CheckEquipped() {
		equippedObject.SetActive(Singleton<InventoryManager>.Instance.GetEquipped(title));
	}

	/// <summary>
	/// An item not owned shows the price of its current level.
	/// </summary>
	public void CheckBuyStatus() {
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		bool owned = inventory.GetOwned(title);
		priceObject.SetActive(!owned);
		if (!owned) {
			priceLabel.text = GM.intance.ItemKey[title + inventory.GetAchievementStatus_items(title + "itemlevel")].price.ToString();
		}
	}

	/// <summary>
	/// An owned item that nobody wears (a default, or one just bought, which InventoryManager
	/// books unequipped) is put on.
	/// </summary>
	public void CheckIfDefaultOrFixJustBought() {
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		if (inventory.GetOwned(title) && !inventory.GetEquipped(title)) {
			Equip();
		}
	}

	/// <summary>
	/// Takes off what is worn at this item's attach point and wears this one; the knight shown
	/// reloads what it wears.
	/// </summary>
	public void Equip() {
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		inventory.UnequipAttachPoint(Singleton<ItemDatabase>.Instance.Get(title));
		inventory.SetEquipped(title, true);
		test.intance.takePlayershowownT = true;
		foreach (ArmoryObject item in FindObjectsOfType<ArmoryObject>()) {
			item.CheckEquipped();
		}
	}
}
