using System.Collections;
using UnityEngine;

/// <summary>
/// The claim button of a reward box. Register closes the box through it once the claim is answered.
/// </summary>
public class UIDialogBoxButton_lingqujiangli : MonoBehaviour {
	public static UIDialogBoxButton_lingqujiangli intance;

	/// <summary>
	/// Sends the box's claim once. Register runs it, so closing the box does not stop it.
	/// </summary>
	void OnClick() {
		if (!Singleton<ClickFocusManager>.Instance.ProposeClick(gameObject.collider)) return;
		intance = this;
		UIConfirmationBoxsc box = NGUITools.FindInParents<UIConfirmationBoxsc>(gameObject);
		IEnumerator claim = box.claim;
		box.claim = null;
		if (claim != null) {
			Register.intance.StartCoroutine(claim);
		}
	}

	public void Closedialog() {
		NGUITools.FindInParents<UIDialogBox>(gameObject).Hide();
	}
}
