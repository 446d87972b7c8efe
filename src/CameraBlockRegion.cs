using UnityEngine;

/// <summary>
/// This is a box that can change what direction the camera is allowed to move. Useful for secret areas and
/// stuff you gotta chase.
/// 
/// IMPORTANT: The camera has what are called "bounds." These are where the camera can be, and
/// can't be, at all times.
/// </summary>
public class CameraBlockRegion : MonoBehaviour {
	private FollowCameraScript cameraController;
	/// <summary>
	/// Only one side is remembered, so only the last side closed on enter is reopened on exit.
	/// </summary>
	private Side changedSide;
	
	enum Side { Left, Top, Right, Bottom };
	void Start() {
		// Needs an object tagged MainCamera that carries FollowCameraScript.
		GameObject cameraObject = GameObject.FindWithTag ("MainCamera");
        cameraController = cameraObject.GetComponent<FollowCameraScript> ();
	}
	/// <summary>
	/// Finds the face of this box nearest the entering object. Then it pins one camera bound at the
	/// camera's current position so the camera cannot scroll further toward the box.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		Logger.Log ("enter!");
		Vector3 targetPos = hit.gameObject.transform.position;
		float left = collider.bounds.min.x;
		float right = collider.bounds.max.x;
		float top = collider.bounds.max.y;
		float bottom = collider.bounds.min.y;
		
		Rect bounds = cameraController.ScrollBounds;
		
		Vector3 closestPoint = collider.ClosestPointOnBounds(targetPos);
		
		float lt = Mathf.Abs (closestPoint.x - left);
		float rt = Mathf.Abs (closestPoint.x - right);
		float tp = Mathf.Abs (closestPoint.y - top);
		float bt = Mathf.Abs (closestPoint.y - bottom);
		
		float minSide = Mathf.Min (lt, rt);
		float minTopBottom = Mathf.Min (tp, bt);
		Debug.DrawLine(cameraController.transform.position, closestPoint, Color.green, 2.0f);
		
		// A tie between the two axes goes to top or bottom.
		if(minSide < minTopBottom) {
			// left or right
			if(lt < rt) {
				// closer to left
				if(bounds.xMax > left) {
					// contracting left
					bounds.xMax = cameraController.transform.position.x;
					changedSide = Side.Left;
				}
			} else {
				// closer to right
				if(bounds.xMin < right) {
					// contracting right
					bounds.xMin = cameraController.transform.position.x;
					changedSide = Side.Right;
				}
			}
		} else {
			// up or down
			if(bt < tp) {
				// closer to bottom
				if(bounds.yMax > bottom) {
					// contracting downward
					bounds.yMax = cameraController.transform.position.y;
					changedSide = Side.Bottom;
				}
			} else {
				// closer to top
				if(bounds.yMin < top) {
					// contracting upward
					bounds.yMin = cameraController.transform.position.y;
					changedSide = Side.Top;
				}
			}
		}
		
		cameraController.ScrollBounds = bounds;
		
	}
	
	/// <summary>
	/// The remembered side is set to ±10000, not to its earlier value, so any prior limit on that
	/// side is lost. changedSide starts as Left, so an exit with no earlier change reopens xMax.
	/// </summary>
	void OnTriggerExit(Collider hit) {
		Logger.Log ("exit!");
		Rect bounds = cameraController.ScrollBounds;
		switch(changedSide) {
		case Side.Left:
			bounds.xMax = 10000;
			break;
		case Side.Right:
			bounds.xMin = -10000;
			break;
		case Side.Top:
			bounds.yMin = -10000;
			break;
		case Side.Bottom:
			bounds.yMax = 10000;
			break;
		}
		cameraController.ScrollBounds = bounds;
	}
}
