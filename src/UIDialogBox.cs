using UnityEngine;

/// <summary>
/// Base of the game's dialogs. A button sends Accept with its value; the dialog runs
/// CloseWithValue with it, then hides. Closing only deactivates the object, so a spawned dialog is
/// reused.
/// </summary>
public class UIDialogBox : MonoBehaviour {

	public virtual void Accept(int value) {
		CloseWithValue(value);
		Hide();
	}

	/// <summary>
	/// What the value does; subclasses override it. Here it closes the dialog, which subclasses
	/// calling it rely on (LevelSelectScreen.GogoLevelnow).
	/// </summary>
	protected virtual void CloseWithValue(int value) {
		Close();
	}

	protected virtual void Close() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// While enabled, EventManager.RaiseOnCloseUIDialogBox accepts the dialog with its value.
	/// </summary>
	public virtual void OnEnable() {
		EventManager.OnCloseUIDialogBox += Accept;
	}

	public virtual void OnDisable() {
		EventManager.OnCloseUIDialogBox -= Accept;
	}

	public void Hide() {
		Close();
	}
}
