/*
 * Displays one mail entry with its reward text, a relative age and a claimed or unclaimed state.
 * SetUp stores the mail's data and formats its age. While Show is set, Update then polls
 * Register.intance.islingqu for that mail every frame and makes the button grey and unclickable
 * once it is claimed.
 */
using UnityEngine;

public class GonggaoItemset : MonoBehaviour {
	public UISprite Acceptrecoid;
	public UILabel Jiangli;
	public UILabel Timebefore;
	public UILabel Isreceivelable;
	public string Content;
	public int Mails_id;
	public int Jianglicoins;
	public int Jianglicrystals;
	public int Jiangliarena_scores;
	public int Jiangliitem_id;

	public bool Isshowcoins;

	public int Jiangli_id;
	/// <summary>
	/// Set by SetUp from isshowcoins. While it is false, Update only blanks the label, so islingqu
	/// isn't read before SetUp has set Mails_id.
	/// </summary>
	bool Show=false;
	void Update()
	{
		if(Show)
		{
			if(Register.intance.islingqu[Mails_id])
			{
				Isreceivelable.text="已领取";
				Acceptrecoid.spriteName="buttonBlueGrey";
				// A zero-size BoxCollider can't be hit, so a claimed entry stops taking clicks.
				gameObject.GetComponent<BoxCollider>().size=new Vector3(0,0,0);
			}
			else
			{
				Isreceivelable.text="未领取";
				Acceptrecoid.spriteName="buttonGreen";
			}
		}
		else
		{
			Isreceivelable.text="";
		}
	}
	public void SetUp(string acceptrecoid,string jiangli,string content ,long timebefore,int mails_id,bool isshowcoins,int jianglicoins,int jianglicrystals,int jiangliarena_scores,int jiangliitem_id,int i)
	{
		// Show here still holds the value from the previous SetUp call, so the sprite is applied
		// on the first call and after a call with isshowcoins false.
		if(!Show)
		{
			Acceptrecoid.spriteName=acceptrecoid;
		}
		Jiangli.text=jiangli;
		Timebefore.text=timebefore.ToString();
		Isshowcoins=isshowcoins;
		if(isshowcoins)
		{
			Show=true;
		}
		else
		{
			Show=false;
		}
        // Ages are in seconds and divided as longs before Floor, e.g. 150 gives 2 minutes, 7200
        // gives 2 hours and 90000 gives 1 day; negative values fall in the seconds branch.
        if (timebefore < 60)
        {
            Timebefore.text = timebefore.ToString() + "秒前";
        }
        else if (timebefore < 3600)
        {
            Timebefore.text = System.Math.Floor((double)(timebefore / 60)).ToString() + "分钟前";
        }
        else if (timebefore < 86400)
        {
            Timebefore.text = System.Math.Floor((double)(timebefore / 3600)).ToString() + "小时前";
        }
        else if(timebefore >= 86400)
        {
			Timebefore.text = System.Math.Floor((double)(timebefore / 86400)).ToString() + "天前";
        }
		Content=content;
		Mails_id=mails_id;


		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>mails_id   :"+mails_id);
		Jianglicoins=jianglicoins;
		Jianglicrystals=jianglicrystals;
		Jiangliarena_scores=jiangliarena_scores;
		Jiangliitem_id=jiangliitem_id;
		Jiangli_id=i;
        // Logs the stored inventory value under the key Mails_id minus 1.
        Debug.Log("jingli_shibushilingqule "+Singleton<InventoryManager>.Instance.GetotherData((Mails_id-1).ToString()));
	}

}
