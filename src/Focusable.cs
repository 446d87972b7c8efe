using UnityEngine;

/// <summary>
/// Something a TV remote can focus. One is focused at a time; focusing another defocuses it. The
/// highlight shows while focused.
/// </summary>
public class Focusable : MonoBehaviour {
	public enum Direction { None, Up, Down, Left, Right }

	public GameObject highlight;

	private static Focusable focused;

	/// <summary>
	/// from is the way the focus came in; None when it was set directly.
	/// </summary>
	public virtual void Focus(Direction from) {
		if (focused != null && focused != this) {
			focused.Defocus(Direction.None);
		}
		focused = this;
		highlight.SetActive(true);
	}

	public virtual void Defocus(Direction to) {
		if (focused == this) {
			focused = null;
		}
		highlight.SetActive(false);
	}
}
