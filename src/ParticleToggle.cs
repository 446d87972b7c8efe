/*
 * Controls every legacy emitter in the array: ToggleOnOff flips each one's emit flag, and SetOnOff
 * sets all of them to the same value.
 */
using UnityEngine;

public class ParticleToggle : MonoBehaviour {

	public		ParticleEmitter[]	emitters;
	
	void ToggleOnOff() {
		for( int i = 0 ; i < emitters.Length ; i++ ) {
			emitters[i].emit = !emitters[i].emit;
		}
	}
	
	void SetOnOff( bool onOff ) {
		for( int i = 0 ; i < emitters.Length ; i++ ) {
			emitters[i].emit = onOff;
		}
	}
}
