using UnityEngine;

/// <summary>
/// Friends screen. Setting startlistfresh loads the tab in buttonlistSect ("fl" friends, "sql"
/// requests, "tm" stamina gifts; the "ads" tab button starts its own load). The replies page the
/// rows (FriendsxinxiPage) under FxinxiParent through setpage and haoyouliebiao; nextpage and
/// prepage turn the page.
/// </summary>
public class FriendsScreenManager : UIDialogBox {
	public static FriendsScreenManager intance;
	public GameObject ItemObj = null;
	public GameObject FxinxiParent;
	public GameObject ForSearch;
	public GameObject hasnoshenqing;
	public UILabel errorinput;
	public UILabel pagelabel;
	public bool startlistfresh = true;
	public string buttonlistSect = "sql";
	// Friend_ sets it when a row was removed, to keep the page shown.
	public bool ischangeyeshu = false;
	public int meiyeshu = 4;
	int yeshu = 0;
	int dangqianye = 1;
	int zongshu = 0;

	void Start () {
		intance = this;
	}

	void Update () {
		if (startlistfresh) {
			startlistfresh = false;
			setupSelctlist();
			switch (buttonlistSect) {
			case "fl":
				StartCoroutine(Friend_.RequestFriends_list());
				break;
			case "sql":
				StartCoroutine(Friend_.requestfriend_reqmail());
				break;
			case "tm":
				StartCoroutine(Friend_.requestfriend_interactivemail());
				break;
			}
		}
	}

	public void setpage(int count) {
		zongshu = count;
		yeshu = (count + meiyeshu - 1) / meiyeshu;
		// A new list starts on page 1; after a removal the page shown stays, or the last if it is gone.
		if (!ischangeyeshu) {
			dangqianye = 1;
		} else if (dangqianye > yeshu) {
			dangqianye = yeshu;
		}
		ischangeyeshu = false;
	}

	public void pageShowtextChange() {
		haoyouliebiao();
	}

	/// <summary>
	/// Rebuilds the rows of the page shown, for the tab in buttonlistSect.
	/// </summary>
	public void haoyouliebiao() {
		setupSelctlist();
		hasnoshenqing.SetActive(false);
		pagelabel.text = dangqianye + "/" + yeshu;
		int first = (dangqianye - 1) * meiyeshu;
		for (int i = first; i < zongshu && i < first + meiyeshu; i++) {
			GameObject row = NGUITools.AddChild(FxinxiParent, ItemObj);
			row.name = "Item" + i;
			row.transform.localPosition = new Vector3(0, -110 * (i - first), 0);
			row.GetComponent<FriendsxinxiPage>().SetUp(buttonlistSect, i);
		}
	}

	public void setupSelctlist() {
		for (int i = 0; i < FxinxiParent.transform.childCount; i++) {
			Destroy(FxinxiParent.transform.GetChild(i).gameObject);
		}
	}

	public void pageShow_hasnoshuji() {
		hasnoshenqing.SetActive(true);
		pagelabel.text = "0/0";
	}

	public void nextpage() {
		if (dangqianye < yeshu) {
			dangqianye++;
			haoyouliebiao();
		}
	}

	public void prepage() {
		if (dangqianye > 1) {
			dangqianye--;
			haoyouliebiao();
		}
	}
}
