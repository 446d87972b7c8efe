using UnityEngine;

public static class MathfxExt {
	/// <summary>
	/// Each axis clamped between min and max.
	/// </summary>
	public static Vector3 ClampVector(Vector3 value, Vector3 min, Vector3 max) {
		return new Vector3(Mathf.Clamp(value.x, min.x, max.x),
		                   Mathf.Clamp(value.y, min.y, max.y),
		                   Mathf.Clamp(value.z, min.z, max.z));
	}
}
