/*
 * Each frame, shows or hides this object's child screens depending on whether an active "UI
 * Confirmation_sc_test(Clone)" object exists in the scene. The screens handled depend on whether a
 * "Level Select Root" child exists. With it, the root and the help, start-level and friends
 * screens are toggled. Without it, the tournament, "paihangbang", help and start-level screens are
 * toggled.
 */
using UnityEngine;
using UniExtensions; 
using JsonFx.Json;
using Ionic.Zlib;  
using System.Runtime.Serialization.Formatters.Binary;  
public class UIRoot2dManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// FindChild sees the root hidden too, so this branch runs while Level Select Root is there,
		// and shows it again once the dialog is gone.
		if (transform.FindChild ("Level Select Root")!=null) {
			
			// GameObject.Find returns only active objects, so an inactive dialog counts as gone
			// and the screens are shown again.
			if(GameObject.Find ("UI Confirmation_sc_test(Clone)")!=null)
			{
				
				// While the dialog is up, this branch leaves the tournament screen alone; it is
				// only re-activated once the dialog is gone.
				transform.FindChild ("Level Select Root").gameObject.SetActive (false);
				if(transform.FindChild ("UI Friends HelpScreen(Clone)")!=null)
				{
					transform.FindChild ("UI Friends HelpScreen(Clone)").gameObject.SetActive (false);
			   }
				if(transform.FindChild ("UI Start Level(Clone)")!=null)
				{
					transform.FindChild ("UI Start Level(Clone)").gameObject.SetActive (false);
				}
				if(transform.FindChild ("UI Friends Screen(Clone)")!=null)
				{
					transform.FindChild ("UI Friends Screen(Clone)").gameObject.SetActive (false);
				}
			}
			else{
				// This runs on every frame without the dialog, so if other code deactivates these
				// children, they are shown again on the next frame.
				transform.FindChild ("Level Select Root").gameObject.SetActive (true);
				if(transform.FindChild ("UI Tournament Screen(Clone)")!=null)
				{
					transform.FindChild ("UI Tournament Screen(Clone)").gameObject.SetActive (true);
				}
				if(transform.FindChild ("UI Friends HelpScreen(Clone)")!=null)
				{
				transform.FindChild ("UI Friends HelpScreen(Clone)").gameObject.SetActive (true);
					}
				if(transform.FindChild ("UI Start Level(Clone)")!=null)
				{
					transform.FindChild ("UI Start Level(Clone)").gameObject.SetActive (true);
				}
				if(transform.FindChild ("UI Friends Screen(Clone)")!=null)
				{
					transform.FindChild ("UI Friends Screen(Clone)").gameObject.SetActive (true);
				}
			}
		}else{
			
			// Without a Level Select Root child, the friends screen is never touched here.
			if(GameObject.Find ("UI Confirmation_sc_test(Clone)")!=null){
				
				if(transform.FindChild ("UI Tournament Screen(Clone)")!=null)
				{
					transform.FindChild ("UI Tournament Screen(Clone)").gameObject.SetActive (false);
				}
				if(transform.FindChild ("UI Tournament Screen paihangbang(Clone)")!=null)
				{
					transform.FindChild ("UI Tournament Screen paihangbang(Clone)").gameObject.SetActive (false);
				}
				if(transform.FindChild ("UI Friends HelpScreen(Clone)")!=null)
				{
					transform.FindChild ("UI Friends HelpScreen(Clone)").gameObject.SetActive (false);
				}
				if(transform.FindChild ("UI Start Level(Clone)")!=null)
				{
					transform.FindChild ("UI Start Level(Clone)").gameObject.SetActive (false);
				}
			}else{
				
				if(transform.FindChild ("UI Tournament Screen(Clone)")!=null)
				{
					transform.FindChild ("UI Tournament Screen(Clone)").gameObject.SetActive (true);
				}
				if(transform.FindChild ("UI Tournament Screen paihangbang(Clone)")!=null)
				{
					transform.FindChild ("UI Tournament Screen paihangbang(Clone)").gameObject.SetActive (true);
				}
				if(transform.FindChild ("UI Friends HelpScreen(Clone)")!=null)
				{
					transform.FindChild ("UI Friends HelpScreen(Clone)").gameObject.SetActive (true);
				}
				if(transform.FindChild ("UI Start Level(Clone)")!=null)
				{
					transform.FindChild ("UI Start Level(Clone)").gameObject.SetActive (true);
				}
			}
		}

	}
}
