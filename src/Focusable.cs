using UnityEngine;

/// <summary>
/// Something a TV remote can focus; the highlight shows while focused.
/// </summary>
public class Focusable : MonoBehaviour {
	public enum Direction { None }

	public GameObject highlight;

	/// <summary>
	/// from is the way the focus came in; None when it was set directly.
	/// </summary>
	public void Focus(Direction from) {
		highlight.SetActive(true);
	}

	public void Defocus(Direction to) {
		highlight.SetActive(false);
	}
}
