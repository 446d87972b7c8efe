// Stands in for NGUI (the Unity UI library): UICamera. The start delivers touches itself (OnClick,
// OnPress as messages); nothing is drawn or raycast here, so the current touch, camera and hit
// stay unset.
using UnityEngine;

public class UICamera : MonoBehaviour {
	public enum ClickNotification {
		None,
		BasedOnDelta,
	}

	public class MouseOrTouch {
		public Vector2 pos;
		public ClickNotification clickNotification;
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
