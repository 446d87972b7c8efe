using UnityEngine;

/// <summary>
/// One button takes a frame's click: the first collider proposed in a frame has the focus, and
/// others proposed in that frame are refused. Nothing is accepted while UIManager's input is off.
/// </summary>
public class ClickFocusManager : Singleton<ClickFocusManager> {
	private int focusFrame = -1;
	private Collider focus;

	public bool ProposeClick(Collider clicked) {
		if (!Singleton<UIManager>.Instance.GetInputEnabled()) {
			return false;
		}
		if (Time.frameCount != focusFrame) {
			focusFrame = Time.frameCount;
			focus = clicked;
		}
		return focus == clicked;
	}
}
