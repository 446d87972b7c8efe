using UnityEngine;

// this is my stuff for blowing things up.
public class BreakableCollision : MonoBehaviour {
	// what to draw when destroyed
	
	// use the effect object
	public GameObject deathEffect;
	
	// or scatter the objects in the array
	public GameObject[] scatterObjects;
	public Vector3 minScatterSpeed;
	public Vector3 maxScatterSpeed;
	
	public float minScatterRotation;
	public float maxScatterRotation;
	
	public float minScatterScale;
	public float maxScatterScale;
	
	// play the sound
	public AudioSet deathSFX;

	
	// Illuminat!  (checkpoint light stuff)
	// what to show when we die
	public Light light;
	// how long it lasts
	public float lightDieTime;
	
	// a reference to my screen shaker for shaking the camera.
	private CameraShaker cameraShake;
	
	// Use this for initialization
	void Start ()
	{
		// CameraShaker is looked up only on this same object, not on parents or children. Without
		// one, Explode still breaks the object but never shakes.
		cameraShake = gameObject.GetComponent<CameraShaker>();
	}
	
	/// <summary>
	/// Public entry point. It always counts as a direct hit, so the otherTookHit branch is never
	/// skipped from here.
	/// </summary>
	public void Explode() {
		HitComplete(false);
		// send the shake message
		if(cameraShake) {
			cameraShake.Shake();
		}
	}
	
	// Description: This blows the sprite up.
	private void HitComplete(bool otherTookHit) {
		// if we actually took the hit, not our friend
		if(!otherTookHit) {
			// FIRST, if we have one of those, instantiate a death effect at this object.
			if(deathEffect) {
				// instantiate it!
				Instantiate(deathEffect, transform.position, Quaternion.identity);
			}
			
			// play a sound
			if(deathSFX.m_clips.Length > 0) {
				// Play is only called when the set has at least one clip.
				deathSFX.Play();
			}
			
			// Then set up the scatter stuff.
			if(scatterObjects.Length > 0) {
				// iterate over all the scattered objects
				for(int i = 0; i < scatterObjects.Length; i++) {
					// instantiate this bad boy
					GameObject broken = (GameObject)Instantiate(scatterObjects[i], transform.position, Random.rotation);
					
					// and give it some nudge
					// random vector from 0 - 1 in cartesian
					Vector3 impulse = Random.onUnitSphere;
					// multiple each component by each scatter component
					impulse.x = impulse.x * Random.Range(minScatterSpeed.x, maxScatterSpeed.x);
					// Abs keeps the vertical push upward whenever the speed range is non-negative.
					// Zeroing z keeps debris in the 2D play plane.
					impulse.y = Mathf.Abs(impulse.y) * Random.Range(minScatterSpeed.y, maxScatterSpeed.y);
					impulse.z = 0;
					broken.rigidbody.velocity = impulse;
						
					// give it a scale
					float newScale = Random.value * Random.Range(minScatterScale,maxScatterScale);
					// Random.value scales the range, so the size can fall anywhere from 0 up to
					// maxScatterScale. Example: min 1, max 2, value 0.25 gives 0.25 to 0.5.
					broken.transform.localScale = Vector3.one * newScale;
						
					// give it some angular velocity
					broken.rigidbody.angularVelocity = (Random.onUnitSphere*Random.Range(minScatterRotation, maxScatterRotation));
				}
			}
			
			// ILLUMINAT!
			if(light) {
				// instaniate
				Light realLight = Instantiate(light, transform.position, Quaternion.identity) as Light;
				
				// attach component
				DieAfterTime dAT = realLight.gameObject.AddComponent("DieAfterTime") as DieAfterTime;
				// attach time
				dAT.lifeTime = lightDieTime;
				
				// The fade and the self-destruct share lightDieTime, so the light reaches its end
				// just as it is removed. The starting size is read from the spawned copy.
				LightFadeWithTime lFWT = realLight.gameObject.AddComponent("LightFadeWithTime") as LightFadeWithTime;
				lFWT.duration = lightDieTime;
				lFWT.light = realLight;
				lFWT.startingLightSize = realLight.range;				
			}	
			
			// Removal comes last, after every spawn above has read this object's position.
			Singleton<CheckpointRegistry>.Instance.DestroyObject(gameObject);
		}
	}
}
