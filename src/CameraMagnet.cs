using UnityEngine;

// this thing, when you go into its region, is pulled towards the center of it.  TAKE IT.
public class CameraMagnet : MonoBehaviour {
	// where is our camera going?
	public GameObject cameraTarget;
	
	// where are we located?
	public Transform magnetPoint;
	
	void Start() {
		if(cameraTarget == null) {
			// Falls back to the MainCamera-tagged object when none is assigned in the editor.
			cameraTarget = GameObject.FindWithTag("MainCamera");;
		}
	}
	
	void OnTriggerEnter(Collider hit) {
		// send a message!	
		
		cameraTarget.SendMessage("SetMagnetPoint", magnetPoint.position, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerExit(Collider hit) {
		// send a stinkin' message for crissakes!
		cameraTarget.SendMessage("SetMagnetPoint", Vector3.zero, SendMessageOptions.DontRequireReceiver);	
	}
}
