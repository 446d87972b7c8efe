/*
 * Hands a purchase to the current Android activity by calling its BuyThings_new with the item id,
 * count, price and in-level flag.
 */
using UnityEngine;

//安卓接口：支付交给安卓，结果由安卓回调Purchase_callback
public class AndroidAPP {
	public static AndroidAPP intance = new AndroidAPP();

	//商品id，数量，价格，是否在关卡中
	public void BuyThings_new(int id, int count, int price, bool inLevel)
	{
		// Both using blocks dispose their Java references right after the single call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("BuyThings_new", id, count, price, inLevel);
			}
		}
	}
}
