/*
 * Restarts the assigned particle system by calling Play whenever PoolReset is invoked.
 */
using UnityEngine;

public class ParticleResetOnPoolAllocate : MonoBehaviour {
	public ParticleSystem particleSys;
	
	
	public void PoolReset(){
		particleSys.Play ();
	}
}
