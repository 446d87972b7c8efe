using UnityEngine;

/// <summary>
/// The roots of the HUD's touch buttons. Each action button's root hands its presses to
/// InputManager as the key it stands for.
/// </summary>
public class HUDButtonParams : MonoBehaviour {
	public static HUDButtonParams instance;

	public GameObject JumpButtonRoot;
	public GameObject SwordButtonRoot;
	public GameObject DownButtonRoot;
	public GameObject ShieldButtonRoot;
	public GameObject oneKeyButtonRoot;

	void Awake() {
		instance = this;
		JumpButtonRoot.AddComponent<ButtonKey>().key = InputManager.KeyType.Button1;
		SwordButtonRoot.AddComponent<ButtonKey>().key = InputManager.KeyType.Button2;
		DownButtonRoot.AddComponent<ButtonKey>().key = InputManager.KeyType.Down;
		ShieldButtonRoot.AddComponent<ButtonKey>().key = InputManager.KeyType.Up;
	}

	/// <summary>
	/// NGUI's OnPress on a button root: down triggers its key, up releases it. A click is a tap:
	/// triggered now, released once this frame's readers have seen it.
	/// </summary>
	private class ButtonKey : MonoBehaviour {
		public InputManager.KeyType key;

		void OnPress(bool pressed) {
			Singleton<InputManager>.Instance.KeyEvent(key, pressed ? InputManager.KeyEventType.Triggered : InputManager.KeyEventType.ReleaseTriggered);
		}

		void OnClick() {
			OnPress(true);
			Invoke("Release", 0.0f);
		}

		void Release() {
			OnPress(false);
		}
	}
}
