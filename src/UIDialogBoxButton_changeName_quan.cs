using UnityEngine;

/// <summary>
/// Buys a name change coupon (goods 9). Once the purchase is answered, Register calls showdialog,
/// which opens the name change dialog.
/// </summary>
public class UIDialogBoxButton_changeName_quan : MonoBehaviour {
	public static UIDialogBoxButton_changeName_quan intance;

	/// <summary>
	/// Its root must carry a UIDialogBox.
	/// </summary>
	public GameObject dialogBoxPrefab;

	void OnClick() {
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		intance = this;
		Register.intance.StartCoroutine(Register.intance.vigossbuy_Goods(9, 1));
	}

	public void showdialog() {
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
