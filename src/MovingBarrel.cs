/*
 * A barrel stays idle until the player comes near, then moves forward and spins its art every
 * frame. On any collision or trigger contact it spawns a death effect and scattered debris, shakes
 * the camera, and hands itself to the checkpoint registry to be destroyed. Only the activated flag
 * is saved and restored for checkpoints.
 */
using UnityEngine;

public class MovingBarrel : CheckpointBehavior {

	public float movementSpeed;
	public float horizontalTriggerDistance;
	public float verticalTriggerDistance;
	
	public Transform barrelArt;
	public GameObject deathEffect;
	
	public GameObject[] scatterObjects;
	public float minInitialRotation;
	public float maxInitialRotation;
	public Vector2 minScatterSpeed;
	public Vector2 maxScatterSpeed;
	public float minScatterScale;
	public float maxScatterScale;
	public float minScatterRotation;
	public float maxScatterRotation;
	
	public float shakeMagnitude;
	public float shakeJitterDuration;
	
	private float rotationY;
	
	private FollowCameraScript gameCamera;
	
	private bool activated;
	
	private GameObject target;
	
	private bool checkpointActivated;
	
	void Start() {
		GameObject camera = GameObject.FindWithTag("MainCamera");
		gameCamera = camera.GetComponent<FollowCameraScript>();
		
		// The spin per frame scales with speed, so movementSpeed 0.1 gives -2 degrees about Y each
		// frame. Movement and spin are both applied per frame, so their rates depend on frame
		// rate.
		rotationY = -movementSpeed * 20;
		
		target = GameObject.FindWithTag("Player");
		
		activated = false;
	}
		
	void Update () {
		if(activated) {
			transform.Translate(Vector3.forward * movementSpeed);
			barrelArt.Rotate(new Vector3(0, rotationY, 0));
		} else {
			float horizontalDistance = Mathf.Abs(target.transform.position.x - transform.position.x);
			// This value is signed: it is the barrel's height above the player. With a positive
			// verticalTriggerDistance, a barrel below the player passes this test at any depth.
			float verticalDistance = transform.position.y - target.transform.position.y;
			
			if(horizontalDistance < horizontalTriggerDistance && 
				verticalDistance < verticalTriggerDistance) {
				activated = true;
			}
		}
	}
	
	public void TurnOn() {
		activated = true;		
	}
	
	private void Die() {		
		if(deathEffect) {
			Instantiate(deathEffect, transform.position, Quaternion.identity);
		}

		if(scatterObjects.Length > 0) {
			for(int i = 0; i < scatterObjects.Length; i++) {
				GameObject scatterObject = (GameObject)Instantiate(scatterObjects[i], transform.position, Random.rotation);
				
				Vector3 velocity = Random.onUnitSphere;
				velocity.x = velocity.x * Random.Range(minScatterSpeed.x, maxScatterSpeed.x);
				// With non-negative speeds the debris starts level or moving upward. Setting z to
				// 0 keeps the pieces in the x-y plane.
				velocity.y = Mathf.Abs(velocity.y) * Random.Range(minScatterSpeed.y, maxScatterSpeed.y);
				velocity.z = 0;
				scatterObject.rigidbody.velocity = velocity;
				
				// Random.value multiplies the ranged pick, so the scale can fall anywhere from 0
				// up to maxScatterScale, including below minScatterScale.
				float scale = Random.value * Random.Range(minScatterScale, maxScatterScale);
				scatterObject.transform.localScale = Vector3.one * scale;
				
				scatterObject.rigidbody.angularVelocity = Random.onUnitSphere * Random.Range(minScatterRotation, maxScatterRotation);
			}
		}
		
		gameCamera.SetShake(shakeMagnitude, shakeJitterDuration);
		Singleton<CheckpointRegistry>.Instance.DestroyObject(gameObject);
	}
	
	void OnCollisionEnter() {
		Die();
	}
	
	void OnTriggerEnter() {
		Die();
	}
	
	/* Checkpointing */
	public override void SaveState() {
		checkpointActivated = activated;
	}
	
	public override void RestoreState() {
		activated = checkpointActivated;
	}
}
