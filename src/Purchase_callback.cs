/*
 * Receives purchase callbacks as string arguments and applies their effects. Pur_callback grants
 * the bought goods locally, raises the first-charge event when needed and reports the sale to the
 * Android activity. Youmi_callback forwards an activity status update, and SetIDFA replaces the
 * key that the network coroutines send with each request. Start publishes the component as
 * instance.
 */
using UnityEngine;

public class Purchase_callback : MonoBehaviour
{
    public static Purchase_callback instance;
	private static System.Action<int> jr;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
	}
	public void Buy_itme(int item_id){
	}
	public void Youmi_callback(string id){
		// The string ID is parsed and raised by 2 before it is sent as the activity ID with status
		// 2. A non-numeric string throws FormatException.
		StartCoroutine(Register.intance.requestUpdateActivity_Status((uint)int.Parse(id)+2,2));
	}
	public void Pur_callback(string i){
	  // i is the goods key. goods_price is comma-separated, and its fourth field (index 3) is
	  // parsed as the reported amount; for example, "a,b,c,6" gives 6.
	  double money=int.Parse(GM.intance.goodsKey[int.Parse(i)].goods_price.Split(',')[3]);
		if(int.Parse(i)==14)//特价周卡
        {

		    // The weekly card shows its own dialog, grants 120 coins of type 1 at once and sets
		    // seven days remaining.
		    Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("weekcard_buysuccessful"), "AcceptButton", null, null, delegate (int selectedValue)
                {
                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                }
            );
			Register.intance.GetZhoukabuy=true;
			Register.intance.GetZhoukadays=1;
			 Register.intance.buy_Zuanshi=true;
		     Singleton<InventoryManager>.Instance.Addcoin(1,120,"周卡");
		
	         Register.intance.Zhoukaleft_days =7;
            
			Zhoukascript.intance.isfresh=true;

            // The first-charge state only moves from 0 to 1 here, and the change event is raised
            // only on that transition.
            if (GlobalMethod.Instance.m_ShouChongState == 0)
            {
                GlobalMethod.Instance.m_ShouChongState = 1;
                EventManager.RaiseOnChangeShouChongButton();
            }

            using (AndroidJavaClass jcs = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject joCs = jcs.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    joCs.Call("DataEyeBuySucess", money.ToString());
                    joCs.Call("GetItem", "周卡");
                }
            }
        }
		else
		{

		// The report string joins the mapped item name, a currency label and the price with
		// commas.
		string id=Register.m_PurchaseItemDic[int.Parse(i)]
			+",人民币,"+GM.intance.goodsKey[int.Parse(i)].goods_price.Split(',')[3];
			
		using (AndroidJavaClass jcs = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
			using (AndroidJavaObject joCs = jcs.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				joCs.Call("DataEyeBuySucess", money.ToString());
				joCs.Call("BuyCoin", id);
			}
		}

		Register.intance.buy_Zuanshi=true;
		  // The amount granted is the second field (index 1) of the goods' item_list, and the same
		  // value is passed to PurchaseCompleted.
		  Singleton<InventoryManager>.Instance.Addcoin(1,
					int.Parse(GM.intance.goodsKey[int.Parse(i)].item_list.Split(',')[1]),
					  "人民币兑换");
		
	Register.intance.PurchaseCompleted(int.Parse(GM.intance.goodsKey[int.Parse(i)].item_list.Split(',')[1]));

			}
	}
    public void SetIDFA(string m_IDFA)
    {
        // The Encoding.Default bytes of the string become the key sent in every later request
        // envelope.
        Load1.intance.key = System.Text.Encoding.Default.GetBytes(m_IDFA);
    }
}
