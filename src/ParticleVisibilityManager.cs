/*
 * Runs a legacy emitter and/or a ParticleSystem only while the main camera is within
 * activationRadius of this object. Start turns both off, and Update switches them on entry and off
 * on exit.
 */
using UnityEngine;

public class ParticleVisibilityManager : MonoBehaviour 
{
	public	ParticleEmitter		emitter;
	public	ParticleSystem		system;
	
	public	float				activationRadius = 15.0f;
	GameObject					gameCamera;
	public 	FallingRockControl	fallingRockControl;
	public	bool				debugLogs;
	bool						playing;
	
	// Use this for initialization
	void Start ()
	{
		if( emitter != null ) {
			emitter.emit = false;
		}
		if( system != null ) {
			system.Stop();
		}
		
		gameCamera = GameObject.FindWithTag( "MainCamera" );
		playing = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( emitter != null || system != null ) {
			Vector3 distanceVector = gameCamera.transform.position - transform.position;
			// Zeroing z measures distance in the x-y plane only, ignoring camera depth.
			distanceVector.z = 0.0f;
			
			// Comparing squared values avoids a square root. For example, a radius of 15 compares
			// against 225.
			if( distanceVector.sqrMagnitude < activationRadius * activationRadius ) {
				// The falling-rock check can block starting but not stopping.
				if( fallingRockControl == null || fallingRockControl.GetShouldShowParticles() ) {
					if( emitter != null ) {
						emitter.emit = true;
					}
					// The playing flag makes Play and Stop run once per transition rather than
					// every frame.
					if( system != null && !playing ) {
						playing = true;
						system.Play();
						if( debugLogs ) {
							Logger.Log( gameObject.name + " particle started!" );
						}
					}
				}
			} else {
				if( emitter != null ) {
					emitter.emit = false;
				}
				if( system != null && playing ) {
					system.Stop();
					playing = false;
					if( debugLogs ) {
						Logger.Log( gameObject.name + " particle stopped!" );
					}
				}
			}
		}
	}
}
