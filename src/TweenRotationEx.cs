/*
 * An NGUI tween that rotates through three Euler angles: from to mid over the first midPosition
 * share of the tween, then mid to to over the rest. Both Begin overloads start from the object's
 * current rotation. One takes the middle and end as quaternions, the other as Euler angles.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/RotationEx")]
public class TweenRotationEx : UITweener
{
	public Vector3 from;
    public Vector3 mid;
	public Vector3 to;

    public float midPosition = 0.5f;

	Transform mTrans;

	public Quaternion rotation { get { return mTrans.localRotation; } set { mTrans.localRotation = value; } }

	void Awake() { mTrans = transform; }

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished)
	{
        Vector3 now = factor <= midPosition ? from : mid;
        Vector3 next = factor <= midPosition ? mid : to;
        // Each half is rescaled to 0..1. With midPosition 0.5 and factor 0.75, this gives (0.75 -
        // 0.5) / 0.5 = 0.5, halfway from mid to to.
        float sup = factor <= midPosition ? factor / midPosition : (factor - midPosition) / (1 - midPosition);

        mTrans.localRotation = Quaternion.Slerp(Quaternion.Euler(now), Quaternion.Euler(next), sup);
	}

	static public TweenRotationEx Begin (GameObject go, float duration, Quaternion midRot, Quaternion rot, float mid)
	{
        TweenRotationEx comp = UITweener.Begin<TweenRotationEx>(go, duration);
        comp.from = comp.rotation.eulerAngles;
        comp.mid = midRot.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.midPosition = mid;
		return comp;
	}

    static public TweenRotationEx Begin(GameObject go, float duration, Vector3 midRot, Vector3 rot, float mid)
    {
        TweenRotationEx comp = UITweener.Begin<TweenRotationEx>(go, duration);
        comp.from = comp.rotation.eulerAngles;
        comp.mid = midRot;
        comp.to = rot;
        comp.midPosition = mid;
        return comp;
    }
}
