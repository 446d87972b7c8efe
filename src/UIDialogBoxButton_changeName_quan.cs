using UnityEngine;

/// <summary>
/// A button that buys and, once the server has granted the purchase, opens its dialog and closes
/// the one it is in: a name change coupon (goods 9; Register calls showdialog), or on the arena's
/// stamina dialog the day's next refill (command 47; Jingjichang calls showdialog, then
/// Closethescreen).
/// </summary>
public class UIDialogBoxButton_changeName_quan : MonoBehaviour {
	public static UIDialogBoxButton_changeName_quan intance;

	/// <summary>
	/// Its root must carry a UIDialogBox.
	/// </summary>
	public GameObject dialogBoxPrefab;

	// The arena's stamina refill instead of the coupon.
	public bool strlength;

	void OnClick() {
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		intance = this;
		if (strlength) {
			StartCoroutine(Jingjichang.requestStrlengthrecover((int)Singleton<InventoryManager>.Instance.GetotherData("strlength_buy_count") + 1, 888));
		} else {
			Register.intance.StartCoroutine(Register.intance.requestbuy_Goods(9, 1));
		}
	}

	/// <summary>
	/// A refill is booked first: its crystals paid, its stamina added and counted.
	/// </summary>
	public void showdialog() {
		if (strlength) {
			InventoryManager inventory = Singleton<InventoryManager>.Instance;
			int count = (int)inventory.GetotherData("strlength_buy_count") + 1;
			inventory.Buycontinue(1, GM.intance.tourcoinKey[count].Price);
			TimeManager.tilizhi += GM.intance.tourcoinKey[count].otherData;
			inventory.SetotherData("strlength_buy_count", count);
			test.intance.buysuccessful = true;
		}
		GameObject go = Singleton<UIManager>.Instance.SpawnPrefab(dialogBoxPrefab);
		Singleton<WindowManager>.Instance.ShowDialog(go.GetComponent<UIDialogBox>());
	}

	/// <summary>
	/// Closes the dialog this button is in.
	/// </summary>
	public void Closethescreen() {
		NGUITools.FindInParents<UIDialogBox>(gameObject).Hide();
	}
}
