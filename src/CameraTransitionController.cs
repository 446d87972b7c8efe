using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// It's an iris wipe!  Ho YEAH!
public class CameraTransitionController : Singleton<CameraTransitionController> {
	// the iris geometry that is one sprite resized to be like a... uh... an iris.
	public GameObject irisGeometry;
	
	// the rate at which we zoom.  I dunno.
	public float zoomTime;
	
	// the rate at which the iris turns.  I dunno.
	public float rotationSpeed;
	
	// how long to stay black for.
	public float holdOnBlackTime;
	
	// our inTransition variable.  Important for saying the transition is happening.
	// It's important because touch may be disabled.
	private static bool animating = false;
	public bool Animating
	{
		get {return animating;}
	}
	
	// even when not animating, we may still be all black.
	public bool AtBlack
	{
		// Black means this object is active with no animation running. The iris is hidden, so the
		// screen stays covered.
		get {return gameObject.activeSelf && !animating;}
	}
	
	// how big does it need to be to cover up the entire screen?
	float maxSize;
	
	// the direction asked for last, so an opening with a close queued behind it stays on.
	int lastDirection;
	
	void OnDisable() {
	}
	
	void Awake() {
		// don't destroy it car it all good stuff
		GameObject.DontDestroyOnLoad(gameObject);
		
		// resize it for the proper size of the screen, so it looks nice and all that
		GameObjectUtil.ResizeGUIObjects(gameObject);
		
		// use the ortho size to screen size
		Camera cameraComponent = GetComponent<Camera>();
		// Half the screen height as ortho size makes one world unit equal one pixel. Centring the
		// camera puts the world origin at the screen's bottom-left.
		cameraComponent.orthographicSize = Screen.height / 2.0f;
		
		// move it to the center
		// uses the front left corner as the origin
		cameraComponent.transform.position = new Vector3((Screen.width / 2.0f), 
		                                                 (Screen.height / 2.0f), 
		                                                 cameraComponent.transform.position.z);
	}
	
	void Start() {
		// then hide our iris stuff
		irisGeometry.SetActive(false);
		// maxSize must be read from the scene scale before the scale is zeroed. Any animation
		// before Start would use 0.
		irisGeometry.transform.localRotation = Quaternion.identity;
		
		// grab my end scale
		maxSize = irisGeometry.transform.localScale.x;
		
		// then scale that back to nothing!
		irisGeometry.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// Start the animation from black to image.
	/// </summary>
	public void FromBlack() {
		// double checkalicious!
		if(AtBlack) {
			// Direction 1 opens from black to the scene. Direction -1 closes to black.
			StartAnimating(1);
		}
	}
	
	/// <summary>
	/// Start the animation from image to black.
	/// </summary>
	public void ToBlack() {
		// double checkalicious!
		if(!AtBlack) {
			StartAnimating(-1);
		}
	}
	
	/// <summary>
	/// Snaps to black!  Quickly!
	/// </summary>
	public void SnapToBlack() {
		// double checkalicious!
		if(!animating) {
			// then set myself to black, quickly!
			gameObject.SetActive(true);
			irisGeometry.SetActive(false);
		}
	}
	
	/// <summary>
	/// Snaps from black!  Quickly!
	/// </summary>
	public void SnapFromBlack() {
		if(!animating) {
			// then set myself from black, quickly!
			gameObject.SetActive(false);
			irisGeometry.SetActive(false);
		}
	}
	
	// Private! Start the animation!
	private void StartAnimating(int direction) {
		// A coroutine needs an active object. Only closing activates it here; opening relies on
		// AtBlack having confirmed the object is already active.
		lastDirection = direction;
		if(direction == -1) {
			// start animating!
			gameObject.SetActive(true);
		}
		StartCoroutine(AnimationLoop(direction));
	}	
	
	// do the coroutine!
	private IEnumerator AnimationLoop(int direction) {
		// A request arriving mid-transition waits for the running one to finish.
		while(animating) {
			yield return null;
		}
		
		// disable touch while this sucker is going, because it makes it look worse.
		TouchInput.TouchMode originalMode = TouchInput.TouchMode.SelectSceneObjects;
		if(Singleton<TouchInput>.Exists) {
			originalMode = Singleton<TouchInput>.Instance.Mode;
		}

        // is UI touch on right now?
        bool uiTouchOn = true;
        if (Singleton<UIManager>.Exists) {
            // Remembered so UI input is re-enabled afterwards only if it was on before.
            uiTouchOn = Singleton<UIManager>.Instance.GetInputEnabled ();
            Singleton<UIManager>.Instance.DisableInput();
        }
        
		// remember whether its going or not
		animating = true;
		
		// show the iris object
		irisGeometry.SetActive(true);
		
		// to zap the iris, when 0, do not show.
		Vector3 scale = Vector3.zero;
		
		// opposite for when being closed
		if(direction == -1) {
			scale = new Vector3(maxSize, maxSize, maxSize);
		} 
		
		// set the zero scale
		irisGeometry.transform.localScale = scale;
		
		// the current angle
		float angle = 0;
		
		// when to end it
		float endTime = Time.realtimeSinceStartup + zoomTime;
		
		// min and max sphero sizes.
		float min, max;
		if(direction == 1) {
			min = 0.0f;
			max = maxSize;	
		} else {
			min = maxSize;
			max = 0.0f;
		}
		
		// uh we need the last time shall we
		float lastTime = Time.realtimeSinceStartup;
		
		while(Time.realtimeSinceStartup < endTime) {
			// local step
			float step = 1 - (endTime - Time.realtimeSinceStartup) / zoomTime;
			
			float amount;
			if(direction == 1) {
				amount = Mathfx.Coserp(min, max, step);
			} else {
				amount = Mathfx.Sinerp(min, max, step);
			}
			scale.x = amount;
			scale.y = amount;
			scale.z = amount;
			
			// move towards
			irisGeometry.transform.localScale = scale;
			
			// get the time again(since it takes a bit between frames)
			float currentTime = Time.realtimeSinceStartup;
			
			// spin
			angle += rotationSpeed * (currentTime - lastTime);
			lastTime = currentTime;
			
			// serial spin
			irisGeometry.transform.localRotation = Quaternion.AngleAxis(angle, -Vector3.forward);
			
			yield return null;
		}
		
		// HO... NE... I'll resist the temptation
		irisGeometry.SetActive(false);
		
		// Turns off when not open
		if(direction == 1) {
			// Opening ends with the whole object off, unless a close waits behind it, which
			// deactivating would stop. Closing leaves it on, covering the screen, for
			// holdOnBlackTime.
			if(lastDirection == 1) {
				gameObject.SetActive(false);
			}
		} else {
			// this waits when its closed
			float startTime = Time.realtimeSinceStartup;
			
			while(Time.realtimeSinceStartup < startTime + holdOnBlackTime) {
				yield return null;
			}
		}
		
		if(Singleton<TouchInput>.Exists) {
			Singleton<TouchInput>.Instance.Mode = originalMode;
		}
		if(Singleton<UIManager>.Exists && uiTouchOn) {
			Singleton<UIManager>.Instance.EnableInput();
		}

		// return that to normal
		animating = false;
	}
}
