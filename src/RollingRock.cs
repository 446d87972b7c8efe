/*
 * Drives a rolling rock's sound and particles. While the rock has not stopped, a downward raycast
 * each frame detects ground contact, and the looping sound fades on contact changes.
 * StoppedRolling shuts everything off, and checkpoint save and restore carry the stopped flag.
 */
using UnityEngine;

public class RollingRock : CheckpointBehavior {
	public Vector3 initialVelocity = Vector3.zero;
	public AudioController loopingSFX;
	public float groundSearchDistance;
	public GameObject    particles;

	private bool onGround = false;
	private bool stoppedRolling;
	private bool checkpoint;

	// Use this for initialization
	void Start () {
		ResetState();
	}

	void ResetState() {
		particles.SetActive(false);
		// After a restore, the rock stays stopped only if it had stopped when SaveState ran.
		stoppedRolling = checkpoint;
	}

	// Update is called once per frame
	void Update () {

		// A nonzero initialVelocity overwrites the rigidbody's velocity every frame.
		if(initialVelocity.sqrMagnitude > 0){
			rigidbody.velocity = initialVelocity;
		}

		if(!stoppedRolling){
			int mask = Constants.MakeLayerMask(Constants.Layers.SolidToPlayer,
			                                   Constants.Layers.SolidToPlayerOnly,
			                                   Constants.Layers.SolidToPlayerTriggerTouch);
			RaycastHit hit;
			bool groundHit = Physics.Raycast(transform.position, -Vector3.up, out hit, groundSearchDistance, mask);

			Debug.DrawLine(transform.position,
			               transform.position + -Vector3.up * groundSearchDistance,
			               groundHit ? Color.red : Color.blue);

			// Fades trigger only on transitions, comparing this frame's hit with the previous
			// onGround.
			if(groundHit && !onGround){
				loopingSFX.FadeIn();
			} else if(onGround && !groundHit){
				loopingSFX.FadeOut();
			}
			particles.SetActive(true);
			particles.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

			onGround = groundHit;
		}
	}

	public void StoppedRolling(){
		stoppedRolling = true;
		onGround = false;
		loopingSFX.FadeOut();
		particles.SetActive(false);
	}

	public override void SaveState() {
		checkpoint = stoppedRolling;
	}
	
	public override void RestoreState() {
		ResetState();
	}
}
