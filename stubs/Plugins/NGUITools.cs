// Stands in for NGUI (the Unity UI library): its helpers NGUITools, NGUIMath and RealTime.
using System;
using System.Linq;
using UnityEngine;

public static class NGUITools {
	/// <summary>
	/// Instantiates prefab and puts the clone under parent at zero position, no rotation and unit
	/// scale, on the parent's layer.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// The camera that draws the layer: every camera draws every layer here, so a UICamera's
	/// first, else the first.
	/// </summary>
	public static Camera FindCameraForLayer(int layer) {
		Camera ui = UICamera.mainCamera;
		return ui != null ? ui : Camera.allCameras.FirstOrDefault();
	}

	/// <summary>
	/// The T on go or on its nearest parent that has one.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component {
		return go == null ? null : go.GetComponentInParent<T>();
	}
}

public static class NGUIMath {
	/// <summary>
	/// Decays velocity (a move per 1/60 s) by exp(-strength * deltaTime) and answers the distance
	/// it covers meanwhile.
	/// </summary>
	public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime) {
		float keep = (float)Math.Exp(-strength * deltaTime);
		Vector3 moved = velocity * (60f * (1f - keep) / strength);
		velocity = velocity * keep;
		return moved;
	}

	/// <summary>
	/// Moves from toward to by 1 - exp(-strength * deltaTime) of the way.
	/// </summary>
	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime) {
		return Vector3.Lerp(from, to, 1f - (float)Math.Exp(-strength * deltaTime));
	}

	/// <summary>
	/// The box, in relativeTo's local space, around the active widgets under content (content's
	/// own too); empty at the origin when there are none.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) {
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>()) {
			if (!w.enabled) continue;
			float h = UIWidget.Size * 0.5f;
			foreach (Vector3 corner in new[] { new Vector3(-h, -h, 0f), new Vector3(-h, h, 0f), new Vector3(h, -h, 0f), new Vector3(h, h, 0f) }) {
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
				if (any) {
					b.Encapsulate(p);
				} else {
					b = new Bounds(p, Vector3.zero);
					any = true;
				}
			}
		}
		return b;
	}
}

/// <summary>
/// Time that runs on while Time.timeScale is 0. A MonoBehaviour because scripts inherit it.
/// </summary>
public class RealTime : MonoBehaviour {
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
