using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows dialogs and tells whether one is open. A dialog counts as showing until it is
/// deactivated or destroyed, whichever way it closed.
/// </summary>
public class WindowManager : Singleton<WindowManager> {
	private List<UIDialogBox> shown = new List<UIDialogBox>();

	public void ShowDialog(UIDialogBox dialog) {
		shown.Remove(dialog);
		shown.Add(dialog);
		dialog.gameObject.SetActive(true);
	}

	public void HideDialog(UIDialogBox dialog) {
		dialog.Hide();
	}

	public bool AnyDialogShowing() {
		shown.RemoveAll(d => d == null || !d.gameObject.activeInHierarchy);
		return shown.Count > 0;
	}
}
