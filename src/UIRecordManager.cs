/*
 * Builds the reward list under the "Grid" object and dims its scrollbar while it is idle. Update
 * rebuilds the list once each time refreshstart is set, which a tab click does after choosing
 * buttonlistSect. "Renwujiangli" lists entries 1 to Rewardcount, and "Dailyjiangli" lists entries
 * 101 to RewardcountDay. Each rebuild destroys the old rows, resets the row counter j and adds
 * rows in three passes: first statuses equal to the entry's otherdata, then other statuses under
 * 100, then statuses over 100.
 */
using UnityEngine;
using JsonFx.Json;
using Ionic.Zlib;
using System.Runtime.Serialization.Formatters.Binary;

public class UIRecordManager : UIDialogBox {
	public  static UIRecordManager intance;
	public GameObject ItemObj = null;
	public UIScrollBar sbarFram;
	public UISprite sbarkuang;
	public UISprite sbar;
	Color sbarframc;
	Color sbarc;
	float sbarvalue = 0f;
	float sbarsale = 0f;
	float sbarvalue1 = 0f;
	float sbarsale1 = 0f;
	public bool refreshstart = true;
	public string buttonlistSect = "Renwujiangli";
	private Transform parentT;
	int weiwanchengT = 0;
	GameObject meirihuofongObj;
	int j = 0;
	/// <summary>
	/// Only tutorial state 2 is advanced, so any other state is left as it is when the dialog
	/// closes.
	/// </summary>
	void OnDisable(){
		if(Singleton<InventoryManager>.Instance.GetotherData("TutorialState")==2)
		{
			Singleton<InventoryManager>.Instance.SetotherData("TutorialState",3);
			
			EventManager.RaiseOnShowTutorial();
			
		}
		
		// A zero count clears the label and hides the Notification child instead of showing 0.
		if(test.intance.ShowRewardcoun()!=0){
			
			meirihuofongObj.GetComponent<ShowNumberPurchaseableItems>().amountLabel.text = test.intance.ShowRewardcoun().ToString();
		}else{
			meirihuofongObj.GetComponent<ShowNumberPurchaseableItems>().amountLabel.text = "";
			meirihuofongObj.transform.FindChild("Notification").gameObject.SetActive(false);
			
		}
	}
	void Start () {
		// Start runs before the first Update. It captures the scrollbar colours that Update scales
		// and the Grid parent that the rows attach to.
		intance = this;
		meirihuofongObj = GameObject .Find ("MEIRIHUODONG");
		sbarc = sbar.color;
		sbarframc = sbarkuang.color;
		parentT = GameObject.Find ("Grid").transform;
		buttonlistSect = "Renwujiangli";
		Debug.Log ("-------------------------------------------------testreward"+Singleton<InventoryManager>.Instance.GetAchievementStatus("reward2"));
	}
	private GameObject copyAchieveObj(){
		GameObject serverobj = Instantiate (ItemObj) as GameObject;
		serverobj.transform.parent = parentT;
		serverobj.name = "DragDropItem1";
		serverobj.transform.localScale = new Vector3 (1f, 1f, 1f);
		
		
		// Rows stack 130 units apart from the top: j=0 gives y 0, and j=2 gives y -260.
		serverobj.transform.localPosition = new Vector3(0,130*-j,0);
		
		j++;
		return serverobj;
	}
	private void updateSelectlist(string selectStr,int count,int startcount){
		
		j = 0;
		
		for (int i=startcount;i<count;i++)
		{
			// Keys are selectStr plus the 1-based entry number, so startcount 100 first reads
			// "reward101". Entries 20, 21 and 22 are skipped in every pass, and a status of
			// exactly 100 matches no pass, so that entry gets no row.
			if(Singleton<InventoryManager>.Instance.GetAchievementStatus(selectStr+(i+1))<100)
			{
				if(Singleton<InventoryManager>.Instance.GetAchievementStatus(selectStr+(i+1))==GM.intance.rewarddiction[i+1].otherdata&&i+1!=20&&i+1!=21&&i+1!=22)
				{
					GameObject serverobj = copyAchieveObj();
					
					serverobj.GetComponent<Rewardtemset>().SetUp(i+1);
				}
			}
			
		}
		for (int i=startcount;i<count;i++)
		{
			if(Singleton<InventoryManager>.Instance.GetAchievementStatus(selectStr+(i+1))<100)
			{
				if(Singleton<InventoryManager>.Instance.GetAchievementStatus(selectStr+(i+1))!=GM.intance.rewarddiction[i+1].otherdata&&i+1!=20&&i+1!=21&&i+1!=22)
				{
					GameObject serverobj = copyAchieveObj();
					serverobj.GetComponent<Rewardtemset>().SetUp(i+1);
				}
			}
		}
		for (int i=startcount;i<count;i++)
		{
			if(Singleton<InventoryManager>.Instance.GetAchievementStatus(selectStr+(i+1))>100&&i+1!=20&&i+1!=21&&i+1!=22)
			{
				GameObject serverobj = copyAchieveObj();
				
				serverobj.GetComponent<Rewardtemset>().SetUp(i+1);
			}
		}
		
	}
	
	private void setupSelectlist(){
		// Destroy is deferred to the end of the frame, so childCount does not shrink while this
		// loop indexes the children.
		for(int i=0;i<parentT.transform.childCount;i++)
		{
			Destroy(parentT.transform.GetChild(i).gameObject);	
		}
	}
	public void Refresh()
	{
		sbarFram.value = 0;
		
		switch (intance.buttonlistSect) {
		case "Dailyjiangli":
			setupSelectlist();
			updateSelectlist("reward",GM.intance.RewardcountDay,100);
			break;
		case "Renwujiangli":
			setupSelectlist();
			updateSelectlist("reward",GM.intance.Rewardcount,0);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		sbarvalue = sbarFram.value;
		sbarsale = sbarFram.barSize;
		// Both stay at full colour when the scroll value or bar size changed since the previous
		// frame, or when the left button is held inside this screen-pixel rectangle. Otherwise the
		// frame drops to 10% and the bar to 20% of the alpha captured in Start.
		if (sbarvalue != sbarvalue1||sbarsale != sbarsale1||(Input.GetMouseButton(0)&&(Input.mousePosition.x>187
		                                                                                &&Input.mousePosition.x<950
		                                                                                &&Input.mousePosition.y>61
		                                                                                &&Input.mousePosition.y<508))) {
			sbarkuang.color = new Color(sbarframc.r,sbarframc.g,sbarframc.b,sbarframc.a);
			sbar.color = new Color(sbarc.r,sbarc.g,sbarc.b,sbarc.a);
		} else
		{
			sbarkuang.color = new Color(sbarframc.r,sbarframc.g,sbarframc.b,sbarframc.a*0.1f);
			sbar.color = new Color(sbarc.r,sbarc.g,sbarc.b,sbarc.a*0.2f);
		}
		// These are stored after the comparison, so the next frame compares against this frame's
		// values.
		sbarvalue1 = sbarFram.value;
		sbarsale1 = sbarFram.barSize;
		if(refreshstart)
		{
			sbarFram.value = 0;
			
			switch (intance.buttonlistSect) {
			case "Dailyjiangli":
				setupSelectlist();
				updateSelectlist("reward",GM.intance.RewardcountDay,100);
				break;
			case "Renwujiangli":
				setupSelectlist();
				updateSelectlist("reward",GM.intance.Rewardcount,0);
				break;
			}
			// refreshstart starts true, so the first frame also builds the list.
			refreshstart = false;
		}
	}
}
