using System;
using UnityEngine;

/// <summary>
/// Announcement and mail-reward list; rows (GonggaoItemset) are rebuilt under Grid from the mail
/// that LevelSelectUIController.requestmail loaded whenever refreshstart is set.
/// </summary>
public class UIgonggaoManager : UIDialogBox {
	public static UIgonggaoManager intance;
	public GameObject ItemObj = null;
	public Transform Grid;
	public bool refreshstart = true;
	public string buttonlistSect = "Gonggao";

	void Start () {
		intance = this;
	}

	private GonggaoItemset copyItemObj(int j) {
		GameObject serverobj = NGUITools.AddChild(Grid.gameObject, ItemObj);
		serverobj.name = "DragDropItem" + j;
		serverobj.transform.localPosition = new Vector3(0,130*-j,0);
		return serverobj.GetComponent<GonggaoItemset>();
	}

	void Update () {
		if (refreshstart) {
			refreshstart = false;
			for (int i = 0; i < Grid.childCount; i++) {
				Destroy(Grid.GetChild(i).gameObject);
			}
			// Mail times are in seconds since 1970; rows show how long ago each was sent.
			long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			switch (buttonlistSect) {
			case "Gonggao":
				for (int i = 0; i < LevelSelectUIController.Gonggao_size; i++) {
					copyItemObj(i).SetUp("buttonBlueGrey", LevelSelectUIController.gonggaotitle[i], LevelSelectUIController.gonggaocontent[i],
						now - LevelSelectUIController.gonggaotime[i], LevelSelectUIController.gonggaoid[i], false, 0, 0, 0, 0, i);
				}
				break;
			case "Jiangli":
				for (int i = 0; i < LevelSelectUIController.Jiangli_size; i++) {
					copyItemObj(i).SetUp("buttonGreen", LevelSelectUIController.jianglititle[i], LevelSelectUIController.jianglicontent[i],
						now - LevelSelectUIController.jianglitime[i], LevelSelectUIController.jiangliid[i], true, LevelSelectUIController.jianglicoins[i],
						LevelSelectUIController.jianglicrystals[i], LevelSelectUIController.jiangliarena_scores[i], LevelSelectUIController.jiangliitem_id[i], i);
				}
				break;
			}
		}
	}
}
