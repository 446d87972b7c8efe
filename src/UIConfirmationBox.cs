using System;
using UnityEngine;

/// <summary>
/// A message with an accept button (value 0) and an optional cancel button (value 1). The texts
/// are localization keys; a plain text shows as it is.
/// </summary>
public class UIConfirmationBox : UIDialogBox {
	public UILabel titleLabel;
	public UILabel textLabel;
	public UILabel acceptLabel;
	public UILabel cancelLabel;
	public GameObject cancelButton;

	private Action<int> callback;

	/// <summary>
	/// Without cancel text the cancel button is hidden. The callback gets the value the box closes
	/// with, once.
	/// </summary>
	public void SetUp(string text, string accept, string cancel = null, string title = null, Action<int> callback = null) {
		titleLabel.text = string.IsNullOrEmpty(title) ? string.Empty : Localization.Localize(title);
		textLabel.text = Localization.Localize(text);
		acceptLabel.text = Localization.Localize(accept);
		cancelLabel.text = cancel == null ? string.Empty : Localization.Localize(cancel);
		cancelButton.SetActive(cancel != null);
		this.callback = callback;
	}

	protected override void CloseWithValue(int value) {
		Action<int> call = callback;
		callback = null;
		if (call != null) {
			call(value);
		}
	}
}
