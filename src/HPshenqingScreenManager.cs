/*
 * Dialog that shows another player's name, avatar and four items taken from Player_assist, and
 * acts on how it is closed. Start resolves each of the four item ids to a name through
 * GM.intance.ItemGetKey and then to a sprite through ItemDatabase.nowSpritename. It gives both
 * icon rows the same sprites and hands each id to the ShowitemFH on the matching frame, so
 * itemNowID needs at least four ids, all loaded in GM.
 */
using UnityEngine;

public class HPshenqingScreenManager : UIDialogBox 
{
	public UILabel descriptionLabel;
	public UILabel titleLabel;

    public UILabel playername;
    public UISprite playertouxiang;
	public UISprite[] itemIcon=new UISprite[4];
    public UISprite[] itemIcon1 = new UISprite[4];
    public GameObject[] itemObjframe=new GameObject[4];
 
	void Start()
	{
        titleLabel.text = Player_assist.usernamenow;
        playertouxiang.spriteName = Player_assist.playertouxiangnow;

        itemIcon[0].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[0]].Name];
        itemIcon[1].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[1]].Name];
        itemIcon[2].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[2]].Name];
        itemIcon[3].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[3]].Name];

        itemIcon1[0].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[0]].Name];
        itemIcon1[1].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[1]].Name];
        itemIcon1[2].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[2]].Name];
        itemIcon1[3].spriteName = ItemDatabase.nowSpritename[GM.intance.ItemGetKey[Player_assist.itemNowID[3]].Name];

        itemObjframe[0].GetComponent<ShowitemFH>().show_itemID = Player_assist.itemNowID[0];
        itemObjframe[1].GetComponent<ShowitemFH>().show_itemID = Player_assist.itemNowID[1];
        itemObjframe[2].GetComponent<ShowitemFH>().show_itemID = Player_assist.itemNowID[2];
        itemObjframe[3].GetComponent<ShowitemFH>().show_itemID = Player_assist.itemNowID[3];

	}
    protected override void CloseWithValue(int value)
	{
		// Value 0 raises the Friend_invite event and any other value shows the level-end screen;
		// either action runs before the base close.
		if (value == 0)
		{
       		EventManager.RaiseOnFaShuJu("Friend_invite");
		}
        else
        {
            LevelEnd.instance.levelendshow();
        }
		base.CloseWithValue(value);
	}
}
