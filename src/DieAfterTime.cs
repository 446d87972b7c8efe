using UnityEngine;

/// <summary>
/// Destroys its object lifeTime seconds after its first frame. Callers set lifeTime after
/// AddComponent, so it is read only in Update.
/// </summary>
public class DieAfterTime : MonoBehaviour {
	public float lifeTime;
	private float age;

	void Update() {
		age += Time.deltaTime;
		if (age >= lifeTime) {
			Destroy(gameObject);
		}
	}
}
