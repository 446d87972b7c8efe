/*
 * Tab buttons: a click highlights the clicked tab and dims the others. It then sets the section
 * and refresh flag on the manager named for that tab, and UIRecordManager's Update rebuilds from
 * them.
 */
using UnityEngine;
public class UIbuttonFriendlist_sc : MonoBehaviour {
	
	public UISprite backgroundSprites;
	private UITweener tweener;
	private GameObject[] frl = new GameObject[10];
	public UILabel buttontext;

	// Use this for initialization
	void Start () {
	
		tweener = GetComponent<UITweener>();
		
		// GameObject.Find returns only active objects, so a tab that is inactive when Start runs
		// stays null and OnClick skips it. Each tab that is found needs this component.
		frl [0] = GameObject.Find ("Addfriends");
		frl [1] = GameObject.Find ("Friendslist");
		frl [2] = GameObject.Find ("Shenqingslist");
		frl [3] = GameObject.Find ("Tilimail");
		frl [4] = GameObject.Find ("Gonggao");
		frl [5] = GameObject.Find ("Jiangli");
		frl [6] = GameObject.Find ("Renwujiangli");
		frl [7] = GameObject.Find ("Dailyjiangli");
		
		frl [8] = GameObject.Find ("Zuanshi_buy");
		frl [9] = GameObject.Find ("Coins_buy");
		
		// These three start highlighted without a click.
		if(this.transform.name == "Shenqingslist" || this.transform.name == "Gonggao" || this.transform.name == "Renwujiangli")
		{	
			Select();
			buttontext.color = Color.black;
		}
	}
	public void Select()
	{
		backgroundSprites.spriteName = "buttonYellow_on";
		// Select plays the tweener forward and Deselect plays it backward, so the tween follows
		// the selected state.
		tweener.Play(true);
	}
	public void Deselect()
	{
		backgroundSprites.spriteName = "buttonYellow_off";
		tweener.Play(false);
	}
	public void OnClick() {
		// The clicked tab is in frl too, so all tabs are dimmed first and this one is highlighted
		// after; in the other order, it would stay dimmed.
		for (int i=0;i<frl.Length;i++)
		{
			if(frl [i] != null)
			{
				frl [i].GetComponent<UIbuttonFriendlist_sc>().Deselect();
				frl [i].GetComponent<UIbuttonFriendlist_sc>().buttontext.color = Color.white;
			}
		}
		Select();
		buttontext.color = Color.black;

		switch (this.gameObject.name) {
		case "Friendslist":
			FriendsScreenManager.intance.startlistfresh = true;
			
			
			FriendsScreenManager.intance.buttonlistSect = "fl";
			break;
		case "Shenqingslist":
			
			
			FriendsScreenManager.intance.startlistfresh = true;
			FriendsScreenManager.intance.buttonlistSect = "sql";
			break;
		case "Addfriends":
			Register.intance.where = "Friend_recommand";
			// The coroutine runs on this button, so it stops if this object is deactivated or
			// destroyed before it finishes.
			StartCoroutine (Register.intance.RequestFriend_recommand ());
			
			FriendsScreenManager.intance.hasnoshenqing.SetActive(false);
			FriendsScreenManager.intance.startlistfresh = true;

			FriendsScreenManager.intance.buttonlistSect = "ads";
			break;
		case "Tilimail":
			
			
			FriendsScreenManager.intance.startlistfresh = true;
			FriendsScreenManager.intance.buttonlistSect = "tm";
			break;
		case "Gonggao":
			
			UIgonggaoManager.intance.refreshstart = true;
			UIgonggaoManager.intance.buttonlistSect = "Gonggao";
			break;
		case "Jiangli":
			
			UIgonggaoManager.intance.refreshstart = true;
			UIgonggaoManager.intance.buttonlistSect = "Jiangli";
			break;
		case "Renwujiangli":
			// UIRecordManager rebuilds its list on its next Update and then clears refreshstart.
			UIRecordManager.intance.refreshstart = true;
			UIRecordManager.intance.buttonlistSect = "Renwujiangli";
			break;
		case "Dailyjiangli":
			UIRecordManager.intance.refreshstart = true;
			UIRecordManager.intance.buttonlistSect = "Dailyjiangli";
			break;
		case "Zuanshi_buy":
			Register.intance.is_Coins = false;
			Register.intance.refreshstart = true;
			Register.intance.buy_what = "Zuanshi";
			Register.intance.shopClick = true;
			break;
		case "Coins_buy":
			Register.intance.is_Coins = true;
			Register.intance.refreshstart = true;
			Register.intance.buy_what = "Coins";
			Register.intance.shopClick = true;
			break;
		}
	}
}
