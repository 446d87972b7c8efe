/*
 * Each frame, moves, shows or hides this mask sprite and its collider, based on whether an active
 * confirmation dialog exists and on test.intance.planehideT.
 */
using UnityEngine;

public class UIbgMask : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(GameObject.Find ("UI Confirmation_sc_test(Clone)") != null)
		{
			GetComponent<Collider>().enabled = false;//关掉碰撞体
			
			if(test.intance.planehideT)
			{
				// Only the x of the box centre changes, 857 here and -6 without the dialog; z is
				// kept.
				GetComponent<BoxCollider>().center = new Vector3(857,0, GetComponent<BoxCollider>().center.z);
				GetComponent<UISprite>().enabled = true;
				GetComponent<Collider>().enabled = true;//打开碰撞体
			}else{
				GetComponent<Collider>().enabled = false;//关掉碰撞体
				GetComponent<UISprite>().enabled = false;
			}
			
		}else{
			GetComponent<BoxCollider>().center = new Vector3(-6,0, GetComponent<BoxCollider>().center.z);
			GetComponent<UISprite>().enabled = true;
			GetComponent<Collider>().enabled = true;//打开碰撞体
			
		}
		
	}
}
