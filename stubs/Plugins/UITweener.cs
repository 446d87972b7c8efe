// Stands in for NGUI (the Unity UI library): its tweens, which set their target over their
// duration and then disable themselves.
using UnityEngine;

/// <summary>
/// While enabled, moves its factor from 0 to 1 (or back, after Play(false)) over duration seconds
/// of unscaled time, and hands it to OnUpdate. At the end it disables itself and sends
/// callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	[HideInInspector] public GameObject eventReceiver;
	[HideInInspector] public string callWhenFinished;

	float mFactor;
	bool mForward = true;

	void Update() {
		mFactor += (duration > 0f ? RealTime.deltaTime / duration : 1f) * (mForward ? 1f : -1f);
		if (mForward ? mFactor < 1f : mFactor > 0f) {
			OnUpdate(mFactor, false);
			return;
		}
		mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor, true);
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) {
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Runs forward to the end, or back to the start.
	/// </summary>
	public void Play(bool forward) {
		mForward = forward;
		enabled = true;
	}

	/// <summary>
	/// Puts the target back at the start of the current direction.
	/// </summary>
	public void ResetToBeginning() {
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Adds (or reuses) a T on go and starts it forward from the beginning.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mForward = true;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}

/// <summary>
/// Tweens the alpha of the widget or panel on this object.
/// </summary>
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished) {
		GetComponent<UIRect>().alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) {
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished) {
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}
