/*
 * Sets up a purchase dialog in one of three modes, picked from which screens are active: the
 * tournament screen, a level-select screen, or neither. OnEnable calls OnStart, which Unity never
 * calls itself, so each showing recomputes the buttons, text, price and currency sprite from the
 * current count. OnDisable restores the base game UI for the continue-screen clone and may reset
 * the level. When a purchase flag is set, it also shows a success tip. showShop opens coinshop or
 * zuanshishop.
 */
using UnityEngine;

public class UITournamenttili : MonoBehaviour {
	public UILabel Descriptlab;
	public UILabel Buttonaccept;
	public UILabel Buttoncancel;
	public UILabel Deslabend;
	public GameObject Current;
	public GameObject zuanshishop;
	public GameObject coinshop;//1为金币，0为钻石
	public GameObject button1;//continue
	public GameObject button2;//addtili
	public GameObject button3;//revive
	public GameObject button_cancel1;//cancel
	public GameObject button_cancel2;
	public UISprite currentcoin;
	UIDialogBox dialogBox;
	public static UITournamenttili instance;
	int id = 0;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	void OnStart () {
		
		if(GameObject.Find ("UI Tournament Screen(Clone)")!=null)
		{
			Debug.Log("            .................2");
			// The index is one past the stored count and is capped only from above. For example, a
			// count of 4 gives 5, or 3 if tilihuifucount is 3.
			id = (int)Singleton<InventoryManager>.Instance.GetotherData("strlength_buy_count")+1;
			if(id>GM.intance.tilihuifucount){
				id = GM.intance.tilihuifucount;
			}
			
			button1.SetActive(true);
			button2.SetActive(false);
			button3.SetActive(false);
			button_cancel1.SetActive(true);
			button_cancel2.SetActive(false);
			Deslabend.text = Localization.Localize("buchongtiaozhancishu");
			Descriptlab.text = string.Format(Localization.Localize("buchongtili"),GM.intance.tourcoinKey[id].Price);
			currentcoin.spriteName = GM.intance.tourcoinKey[id].Current;
			Debug.Log ("dijicigoumaitili"+id);
		}else{
			// GameObject.Find sees only active objects, so hidden level-select screens fall
			// through to the third mode.
			if(GameObject.Find ("Level Select Root")!=null||GameObject.Find("UI Start Level(Clone)")!=null)
			{
				Debug.Log("            .................1");
				button1.SetActive(false);
				button2.SetActive(true);
				button3.SetActive(false);
				button_cancel1.SetActive(true);
				button_cancel2.SetActive(false);
				id = Register.intance.com_tili_buycount+1;
				Debug.Log ("dijicigoumaitili"+id);
				if(id>GM.intance.tilihuifucount_pve){
					id = GM.intance.tilihuifucount_pve;
				}
				Deslabend.text = Localization.Localize("buchongtili1");
				Descriptlab.text = string.Format(Localization.Localize("buchongtili")+"  ",GM.intance.tilihuifuKey_pve[id].Price);
				currentcoin.spriteName = GM.intance.tilihuifuKey_pve[id].Current;
			}else{
				Debug.Log("            .................3");
				// The revive count is used without +1.
				id = LevelEnd.dijicifuhuo;
				if(id>GM.intance.guanqiacount_pve){
					id = GM.intance.guanqiacount_pve;
				}
				button1.SetActive(false);
				button2.SetActive(false);
				button3.SetActive(true);
				button_cancel1.SetActive(false);
				button_cancel2.SetActive(true);
				// This mode hides the base game UI, and OnDisable shows it again only for the
				// continue-screen clone name.
				GameObject.Find("Game Root").transform.FindChild("UI Base Game(Clone)").gameObject.SetActive(false);

				Deslabend.text = Localization.Localize("buchongfuhuocishu");
				Descriptlab.text = string.Format(Localization.Localize("buchongtili"),GM.intance.guanqiaKey_pve[id].Price);
				currentcoin.spriteName = GM.intance.guanqiaKey_pve[id].Current;
			}
			
		}
		
		
	}
	
	
	void OnEnable() {
		OnStart();
		// Outside the Tournament scene, with neither level-select screen active, the base game UI
		// is hidden whatever mode OnStart picked.
		if(Application.loadedLevelName=="Tournament"){
			
		}else{
			if(GameObject.Find ("Level Select Root")!=null||GameObject.Find("UI Start Level(Clone)")!=null)
			{
			}else{
				GameObject.Find("Game Root").transform.FindChild("UI Base Game(Clone)").gameObject.SetActive(false);
			}
		}
	}
	void OnDisable() {
		if (this.transform.name == "UI Tournament Continue Screen tili 1(Clone)") {
			
			GameObject.Find("Game Root").transform.FindChild("UI Base Game(Clone)").gameObject.SetActive(true);
		

			if(test.intance.resetnowT){
				// The level is reset only when no pause screen is open. Either way, resetnowT is
				// cleared and the revive label is updated.
				if(GameObject.Find("UI Pause Screen(Clone)")==null)
				   Singleton<GameProgression>.Instance.ResetLevel (false);
				test.intance.resetnowT = false;
				BarStation.instance.FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X"+TimeManager.intance.Fuhuocishu;
			}
			
			
		}
		// This check runs for any clone name, so closing the dialog reports a pending purchase
		// once and clears the flag.
		if(test.intance.buysuccessful){
			test.intance.TipsScreenshow("恭喜您，购买成功！", "提示");
			test.intance.buysuccessful = false;
		}
	}
	public void showShop(int current){
		
		// Any value other than 1 opens zuanshishop.
		if(current==1){
			
			
			GameObject scene = Singleton<UIManager>.Instance.SpawnPrefab (coinshop);
			dialogBox = scene.GetComponent<UIDialogBox>();
			Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
			
		}else{
			GameObject scene = Singleton<UIManager>.Instance.SpawnPrefab (zuanshishop);
			dialogBox = scene.GetComponent<UIDialogBox>();
			Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
		}
		
	}
	// Update is called once per frame
	void Update () {

		
	}
}
