using UnityEngine;

/// <summary>
/// Any Hit breaks it. The HitRecord is never inspected, and it is myParent that gets removed, not
/// necessarily this object.
/// </summary>
public class BreakableHitFromHazard : MonoBehaviour {
	public GameObject[] debris;

	public GameObject myParent;
	
	public AudioSet breakSfxSet;
	
	public Vector2 minScatterSpeed;
	public Vector2 maxScatterSpeed;
	
	public float minScatterRotation;
	public float maxScatterRotation;
	
	public float minScatterScale;
	public float maxScatterScale;	
	
	private void Hit(HitRecord hit) {
		if(breakSfxSet.m_clips.Length > 0) {
			breakSfxSet.Play(transform);
		}
		
		if(debris.Length > 0) {
			// iterate over all the scattered objects
			for(int i = 0; i < debris.Length; i++) {
				// instantiate this bad boy
				GameObject broken = (GameObject)Instantiate(debris[i], transform.position, Random.rotation);
					
				// and give it some nudge
				// random vector from 0 - 1 in cartesian
				Vector3 impulse = Random.onUnitSphere;
				// multiple each component by each scatter component
				impulse.x = impulse.x * Random.Range(minScatterSpeed.x, maxScatterSpeed.x);
				// Only x and y of the Vector2 speeds are used. Abs keeps debris flying upward for
				// non-negative speeds.
				impulse.y = Mathf.Abs(impulse.y) * Random.Range(minScatterSpeed.y, maxScatterSpeed.y);
				impulse.z = 0;
				broken.rigidbody.velocity = impulse;
					
				// give it a scale
				float newScale = Random.value * Random.Range(minScatterScale,maxScatterScale);
				// The scale ranges from 0 up to maxScatterScale, not from min to max. Random.value
				// multiplies the picked size.
				broken.transform.localScale = Vector3.one * newScale;
					
				// give it some angular velocity
				broken.rigidbody.angularVelocity = (Random.onUnitSphere*Random.Range(minScatterRotation, maxScatterRotation));
			}
		}
		
		// This component may sit on a child of the object that actually goes away.
		Singleton<CheckpointRegistry>.Instance.DestroyObject(myParent);
	}
}
