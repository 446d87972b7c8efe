// Stands in for NGUI (the Unity UI library): UICamera. The start delivers touches itself (OnClick,
// OnPress, OnDrag as messages) and sets these statics for the receivers; nothing is drawn or
// raycast here.
using UnityEngine;

public class UICamera : MonoBehaviour {
	public enum ClickNotification {
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch {
		public Vector2 pos;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static MouseOrTouch currentTouch;
	public static Camera currentCamera;
	public static RaycastHit lastHit;

	/// <summary>
	/// The camera of the first active UICamera.
	/// </summary>
	public static Camera mainCamera {
		get {
			UICamera ui = FindObjectOfType<UICamera>();
			return ui == null ? null : ui.GetComponent<Camera>();
		}
	}
}
