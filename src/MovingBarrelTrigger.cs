/*
 * When a collider on layer 10 enters this trigger, it turns on every barrel in the list.
 */
using UnityEngine;

public class MovingBarrelTrigger : MonoBehaviour {

	public MovingBarrel[] barrel;
	
	void OnTriggerEnter (Collider obj) {
		if(obj.gameObject.layer == 10) {
			for(int i = 0; i < barrel.Length; i++) {
				barrel[i].TurnOn();
			}
		}
	}
}
