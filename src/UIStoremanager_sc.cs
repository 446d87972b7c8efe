/*
 * Each frame, copies the static sprite names into the three insert sprites and sets up the
 * strengthen and equip buttons for ArmoryEquipButton.itemName. With an active "EQUIP" object, the
 * strengthen button follows StrenYes. Without one, the strengthen button is hidden and the icon
 * shows icoinname only while the item's "id" status is 0.
 */
using UnityEngine;

public class UIStoremanager_sc : MonoBehaviour {

	public GameObject QiangHua;
	public GameObject EquipButton;
	public Transform BuyButtion;
	public UISprite icon;
	public UISprite UISpriteInsert;
	public UISprite UISpriteInsert1;
	public UISprite UISpriteInsert2;
	public static string tile;
	public static string descript;
	public static string icoinname;
	public static string uispriteinsert;
	public static string uispriteinsert1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		UISpriteInsert.spriteName = uispriteinsert;
		UISpriteInsert1.spriteName = uispriteinsert1;
		// The third sprite also takes uispriteinsert1; it has no name of its own.
		UISpriteInsert2.spriteName = uispriteinsert1;
		if (GameObject.Find ("EQUIP") != null) {
			// For items that can't be strengthened, a few lines below deactivate the button again,
			// so it ends the frame inactive.
			QiangHua.SetActive(true);
			ShowDialogBoxButton_sc.itemName = ArmoryEquipButton.itemName;//记录当前的购买物品名称
			
			if(GM.intance.StrenYes [ArmoryEquipButton.itemName] == 0) //0为不可强化，1为可强化
			{
				QiangHua.GetComponent<Collider>().enabled = false;
				QiangHua.transform.FindChild("BG Inside").GetComponent<UISkewedSprite>().spriteName = "buttonGreyTransparent";//更换精灵图片
			QiangHua.SetActive(false);
				EquipButton.transform.localPosition = BuyButtion.localPosition;//更换按钮位置，变成与BuyButton相同位置
				
				
			}else{
				QiangHua.GetComponent<Collider>().enabled = true;
				QiangHua.transform.FindChild("BG Inside").GetComponent<UISkewedSprite>().spriteName = "buttonGreen";//更换精灵图片为绿色按钮
				QiangHua.SetActive(true);
				EquipButton.transform.localPosition = new Vector3 (158.1933f,-75.20609f,0);
			}
			
			
		} else {
			//取出当前 是否购买过该物品
			if(Singleton<InventoryManager>.Instance.GetAchievementStatus(ArmoryEquipButton.itemName+"id")==0)
			{
				icon.spriteName = icoinname;//更换破损图片
			}else{
				
				icon.spriteName = "";//更换破损图片
			}
			
			QiangHua.SetActive(false);
		}
	}
}
