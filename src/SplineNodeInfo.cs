using UnityEngine;

/// <summary>
/// Settings a waypoint gives NodeController's movement spline for the leg that ends at it.
/// </summary>
public class SplineNodeInfo : MonoBehaviour {
	public float speedMultiplier = 1.0f;
	public bool inheritRotation;

	public float SpeedMultiplier {
		get { return speedMultiplier; }
	}

	public bool InheritRotation {
		get { return inheritRotation; }
	}
}
