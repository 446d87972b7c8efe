// Stands in for NGUI (the Unity UI library): its scroll view and scroll bar keep their state and
// draw nothing.
using UnityEngine;

/// <summary>
/// Sits on a UIPanel. Scrolling moves the transform one way and the panel's clipOffset the other.
/// </summary>
public class UIScrollView : MonoBehaviour {
	/// <summary>
	/// Undoes all scrolling: the clip offset goes back to zero and the content with it.
	/// </summary>
	public void ResetPosition() {
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null) return;
		transform.localPosition += (Vector3)panel.clipOffset;
		panel.clipOffset = Vector2.zero;
	}
}

public class UIScrollBar : MonoBehaviour {
	public float value;
	public float barSize = 1f;
}
