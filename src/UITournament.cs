/*
 * Shows the stamina lights, avatar, name and stamina text, and refreshes all but the lights every
 * frame.
 */
using UnityEngine;

public class UITournament : MonoBehaviour {
	public UISprite[] icon_light = new UISprite[3];
	public UILabel Tilizhi;
	public UILabel Tilizhishu;
	public UILabel usernametext;
	public GameObject Fresh;
	public GameObject playbutton;
	public UISprite Touxiang;//头像
	public UISprite Touxiangframe;//头像
	public static UITournament instance;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	void OnEnable(){
		ShowTiliLight();
	}
	
	public void ShowTiliLight(){
		// Lights the first tilizhi icons, at most three. For example, tilizhi 2 gives "ui_anniu02"
		// to icons 0 and 1 and "ui_anniu01" to icon 2, and zero or less leaves all three off.
		int num = TimeManager.tilizhi;
		for(int i=0;i<3;i++){
			if(num>0){
				icon_light[i].spriteName = "ui_anniu02";
				num--;
			}else{
				icon_light[i].spriteName = "ui_anniu01";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		Touxiang.spriteName = test.intance.touxiangSpriteName[test.intance.touxiangInfo];
		usernametext.text = test.intance.username;
		
		// An empty frame name keeps whatever sprite was set before.
		if( Singleton<InventoryManager>.Instance.GetUser("touxiangframe").Length !=0 ){
			Touxiangframe.spriteName = Singleton<InventoryManager>.Instance.GetUser("touxiangframe");
		}
		
		
		Tilizhi.text = TimeManager.intance.tilizhiStr;
		Tilizhishu.text = TimeManager.intance.tilizhishuStr;
		// The match is exact, four leading spaces included, so any other text shows Fresh.
		if (Tilizhi.text=="    max"){
			Fresh.SetActive(false);
		}else{
			Fresh.SetActive(true);
		}
		
		if(GameObject.Find("UI Confirmation_sc_test(Clone)")!=null){
			playbutton.SetActive(false);
		}else{
			playbutton.SetActive(true);
		}
	}
}
