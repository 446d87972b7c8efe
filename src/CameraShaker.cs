using UnityEngine;

// a little script for the friends to get my screen shaking.
public class CameraShaker : MonoBehaviour {
	// the magnitude of the shake
	public float shakeMagnitude;
	
	// the time to show it
	public float shakeJitterDuration;
	
	// A reference to our camera script
    private FollowCameraScript gameCamera;

    //
    // Start
    //  setup the object so we can move properly.
    void Start () {
        // Requires an object tagged MainCamera with FollowCameraScript.
        GameObject cameraObject = GameObject.FindWithTag ("MainCamera");
        gameCamera = cameraObject.GetComponent<FollowCameraScript> ();
    }
   
	/// <summary>
	/// Shake this instance.
	/// </summary>
	public void Shake() {
		// set the shake settings
		gameCamera.SetShake(shakeMagnitude, shakeJitterDuration);
	}
}
