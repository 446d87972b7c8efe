/*
 * Pauses the game on click, but only if ClickFocusManager accepts this object's collider.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	void OnClick() {
		if(!Singleton<ClickFocusManager>.Instance.ProposeClick(this.gameObject.collider)){
			return;
		}

		Singleton<GameFlowController>.Instance.Pause();
	}
}
