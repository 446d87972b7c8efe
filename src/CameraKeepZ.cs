using UnityEngine;

// this little class keeps the bad guys from screwing up my camera's z position
public class CameraKeepZ : MonoBehaviour {
	private float defaultZ;
	void Start() {
		// remember the zxis
		defaultZ = Camera.main.transform.position.z;
	}
	
	/// <summary>
	/// LateUpdate runs after Update, so any z set by other scripts this frame is overwritten before
	/// rendering.
	/// </summary>
	void LateUpdate() {
		// keep its zeds
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, defaultZ);
	}
}
