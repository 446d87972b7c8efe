using UnityEngine;

/// <summary>
/// Shrinks the light's range from startingLightSize to nothing over duration. Removing the object
/// is left to DieAfterTime, which BreakableCollision gives the same time.
/// </summary>
public class LightFadeWithTime : MonoBehaviour {
	public float duration;
	public Light light;
	public float startingLightSize;
	private float age;

	void Update() {
		age += Time.deltaTime;
		light.range = Mathf.Lerp(startingLightSize, 0.0f, age / duration);
	}
}
