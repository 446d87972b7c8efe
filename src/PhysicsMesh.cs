using UnityEngine;

/// <summary>
/// Gives each control point physics so the points can collide, fall and stay on one z plane, held
/// to the controller by springs.
/// </summary>
public class PhysicsMesh : MonoBehaviour
{
	public GameObject 	controller;
	public GameObject[] controlPoints;
	public float 		radius;
	public float 		maxDisplacement;
	public float 		springAmount;
	public float 		damperAmount;
	public float		drag;
	
	// Initialization
	void Start ()
	{
		// we add colliders (spheres) to the points with the given radius to add collisions into the physics 
		for( int loop = 0; loop < controlPoints.Length; loop++ )
		{
			// Each point gets its own sphere collider and a non-kinematic rigidbody with gravity.
			SphereCollider sc = controlPoints[loop].AddComponent<SphereCollider>();
			sc.radius = radius;
			Rigidbody rb = controlPoints[loop].AddComponent<Rigidbody>();
			rb.isKinematic = false;
			rb.useGravity = true;
			rb.drag = drag;
			rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation; // we freeze the z pos to make it always rest on the same planr
			if( controller != null )
			{
				// One SpringJoint is added to the controller for each point. Without a controller
				// the points are not held.
				SpringJoint sJoint = controller.AddComponent<SpringJoint>();
				sJoint.connectedBody = rb;
				sJoint.spring = springAmount;
				sJoint.damper = damperAmount;
				sJoint.maxDistance = maxDisplacement;
			}
		}
	}
}
