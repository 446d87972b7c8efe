using UnityEngine;

/// <summary>
/// The arena ranking: friendsCount rows (FriendsxinxiPage) from the lists Jingjichang.requestRank
/// filled, rebuilt under Grid by resetPage.
/// </summary>
public class AchievementScreenManagersc : UIDialogBox {
	public static AchievementScreenManagersc intance;
	public static int friendsCount = 0;
	public GameObject ItemObj = null;
	public Transform Grid;

	void Start () {
		intance = this;
		resetPage();
	}

	public void resetPage() {
		for (int i = 0; i < Grid.childCount; i++) {
			Destroy(Grid.GetChild(i).gameObject);
		}
		for (int u = 0; u < friendsCount; u++) {
			GameObject row = NGUITools.AddChild(Grid.gameObject, ItemObj);
			row.name = "Item" + u;
			row.transform.localPosition = new Vector3(0, -110 * u, 0);
			row.GetComponent<FriendsxinxiPage>().SetUp("rank", u);
		}
	}
}
