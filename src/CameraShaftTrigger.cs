using UnityEngine;

// sets shaft mode on the camera
public class CameraShaftTrigger : MonoBehaviour {
	private GameObject cameraTarget;
	
	void Start() {
		cameraTarget = GameObject.FindWithTag("MainCamera");;
	}
	
	void OnTriggerEnter(Collider hit) {
		// send the shaft message
		cameraTarget.SendMessage("SetShaftMode", true);
	}
	void OnTriggerExit(Collider hit) {
		// send the no-shaft message
		cameraTarget.SendMessage("SetShaftMode", false);
	}
}
