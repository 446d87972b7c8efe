/*
 * Shows per-piece counts on the pause screen. Start sets GameProgression.timeAndfunshild from the
 * item table, and every frame startChane hides Timeobj or writes the body, head and shield counts.
 * A piece counts as equipped when its default model cannot be found in the scene.
 * OnApplicationPause pauses the game when the app is paused, unless a tutorial is on or
 * test.canshowshopT is set.
 */
using UnityEngine;

public class PauseParams : MonoBehaviour {

	public GameObject pauseButton;
	public GameObject restartButton;

	public UILabel bodyTime;
	public UILabel headTime;
	public UILabel shildTime;

	public GameObject Timeobj;
	// Use this for initialization
	void Start () {

		// The item key joins itemNameshild with the level read from InventoryManager. When
		// haoyouxiezhuT is set, the value comes instead from the entry at
		// Player_assist.itemNowID[3], keyed by its Name plus Level.
		if(GM.intance.ItemKey.ContainsKey(GameProgression.itemNameshild+Singleton<InventoryManager>.Instance.GetAchievementStatus_items(GameProgression.itemNameshild+"itemlevel") )){
						if(test.intance.haoyouxiezhuT){
							GameProgression.timeAndfunshild = GM.intance.ItemKey[GM.intance.ItemGetKey[Player_assist.itemNowID[3]].Name+GM.intance.ItemGetKey[Player_assist.itemNowID[3]].Level].fnctionvalue;
						}else{
							GameProgression.timeAndfunshild = GM.intance.ItemKey[GameProgression.itemNameshild+Singleton<InventoryManager>.Instance.GetAchievementStatus_items(GameProgression.itemNameshild+"itemlevel")].fnctionvalue;
						}
				}
		
		
		
	}
	
	void OnApplicationPause(bool ispause)
	{
		if (ispause && !TutorialGameObject.Instance.m_IsTutorialOn) {
						if(!test.canshowshopT){
							Singleton<GameFlowController>.Instance.Pause();
						}

				} else {
				}    
	}

	void startChane(){
		// && binds tighter than ||, so the counts are hidden when all three counts are zero or
		// when all four default objects are present.
		if (GameProgression.timeAndfunbody == 0 && GameProgression.timeAndfun == 0 && GameProgression.timeAndfunshild == 0 || 
			(GameObject.Find("knt_body_default") != null &&
			GameObject.Find("knt_head_default") != null &&
			GameObject.Find("helm_feathered(Clone)") != null &&
			GameObject.Find("knt_shld_default") !=null )) {
			Timeobj.SetActive(false);
		} else{
			Timeobj.SetActive(true);
			
			if(GameObject.Find("knt_body_default") == null){
				bodyTime.text = "x"+GameProgression.timeAndfunbody.ToString();
				
			}else{
				bodyTime.text = "x0";
			}
			
			
			// The head counts as default if either the default head or the feathered helm clone is
			// present, and both must be absent to show the count.
			if(GameObject.Find("knt_head_default") == null && GameObject.Find("helm_feathered(Clone)") == null){
				headTime.text = "x"+GameProgression.timeAndfun.ToString();
				
			}else{
				headTime.text = "x0";
			}
			
			if(GameObject.Find("knt_shld_default") == null){
				shildTime.text = "x"+GameProgression.timeAndfunshild.ToString();
				
			}else{
				shildTime.text = "x0";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		this.startChane();
	}
}
