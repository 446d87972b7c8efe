/*
 * Gives four UI sounds a play method each, all routed through Play, which fires the clip with
 * PlayOneShot so overlapping sounds do not cut each other off.
 */
using UnityEngine;

/// <summary>
/// The UI's sounds, played through an AudioSource on this object.
/// </summary>
public class UISoundPlayer : Singleton<UISoundPlayer> {
	public AudioClip confirmSound;
	public AudioClip cancelSound;
	public AudioClip pauseSound;
	public AudioClip unpauseSound;

	private AudioSource source;

	public void PlayConfirm() {
		Play(confirmSound);
	}

	public void PlayCancel() {
		Play(cancelSound);
	}

	public void PlayPause() {
		Play(pauseSound);
	}

	public void PlayUnpause() {
		Play(unpauseSound);
	}

	private void Play(AudioClip clip) {
		// The AudioSource is added on first use and reused afterwards.
		if (source == null) {
			source = gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(clip);
	}
}
