/*
 * Plays clipSet, at this transform when playAs3D is set. Start, ToggleOnOff and SetOnOff(true) all
 * play it.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public	AudioSet	clipSet;
	public	bool		playAs3D;
	public	bool		playOnAwake = true;

	void Start() {
		if( playOnAwake ) {
			PlayClip();
		}
	}

	public void PlayClip() {
		clipSet.Play( playAs3D ? transform : null );
	}

	void ToggleOnOff() {
		PlayClip();
	}

	void SetOnOff( bool onOff ) {
		if( onOff ) {
			PlayClip();
		}
	}
}
