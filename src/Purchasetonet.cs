/*
 * Sends equipment changes and item purchases to the server. Each coroutine builds an A8_CMD with
 * the user ID and device key and attaches one CMD whose cmd_parameter holds a separately
 * serialized protobuf payload. It then POSTs the envelope through WWW and walks the commands in
 * the reply. requestequip_update sends the five equipped item IDs and returns to the previous
 * screen on success. requestpurchase sends a price in one currency and then, depending on
 * Register's buywhat, either completes a store purchase or applies an equipment upgrade and
 * reports it to Android. Both must be started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using com.elvodor.model;  
using UniExtensions;


public class Purchasetonet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//装备更新
	public static IEnumerator requestequip_update(int head,int body,int weapon,int shield,int trail)
	{
		test.intance.Loading_Screenshow();
		
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid=Singleton<BackendInterface>.Instance.GetUserID();
     
        a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd= new CMD();
		cmd.cmd_id = 51;
		
		Update_Equip_r_Parameter Update_Equip_r=new Update_Equip_r_Parameter();
		
		// The order matters: the server receives the list as head, body, weapon, shield and trail,
		// the same slot order Player_assist reads back.
		int[] zhuangbei = new int[5];
		zhuangbei[0] = head;
		zhuangbei[1] = body;
		zhuangbei[2] = weapon;
		zhuangbei[3] = shield;
		zhuangbei[4] = trail;

		for (int geshu = 0; geshu < 5; geshu++)
		{
			Item item= new Item();
			item.item_id = (uint)zhuangbei[geshu];
			Update_Equip_r.equit_list.Add(item);
		}

		// The payload is serialized on its own and stored as raw bytes in cmd_parameter, then
		// nested inside the envelope that is serialized afterwards.
		System.IO.Stream parameters = new System.IO.MemoryStream();
        Serializer.Serialize<Update_Equip_r_Parameter>(parameters, Update_Equip_r);

        parameters.Position = 0;
        int length1 = (int)parameters.Length;
        byte[] buffer1 = new byte[length1];
        parameters.Read(buffer1, 0, length1);

        cmd.cmd_parameter= buffer1;         
					
		
		a8.cmd_list.Add(cmd);
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);

		streamA8.Position = 0;
		int lengthA8 = (int)streamA8.Length;
		byte[] bufferA8 = new byte[lengthA8];
		streamA8.Read(bufferA8, 0, lengthA8);
		
		WWW getData = new WWW(Load1.intance.url, bufferA8);
		yield return getData;
		
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能跟新装备。。");
		}
		else
		{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				Debug.Log("cmd_resultcmd_resultcmd_resultcmd_result"+rec_c.cmd_result);
				if (rec_c.cmd_result == 0)
				{
					// A successful reply 52 is decoded, and its arrival is what triggers Goback.
					if (rec_c.cmd_id == 52)
					{
						byte[] buff = rec_c.cmd_parameter;
	                    System.IO.Stream oo = new System.IO.MemoryStream(buff);
	                    Update_Equip_a_Parameter Update_Equip_a = Serializer.Deserialize<Update_Equip_a_Parameter>(oo);	

						GoToPreviousLevelButton_liu.intance.Goback();
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
			}
		}
	}
	//向服务器请求装备购买
	public static IEnumerator requestpurchase(string m,uint t,int itemid)
	{
		Debug.Log("*********************************************"+itemid);
		test.intance.Loading_Screenshow();
		
		
		
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint iDe=Singleton<BackendInterface>.Instance.GetUserID();
     
        a8.user_id = iDe;
		a8.key = device.Unique_id;
		
		CMD cmd= new CMD();
		cmd.cmd_id = 5;
		
		Purchase_r_Parameters Purchase_r=new Purchase_r_Parameters();
		
		//装备类型 装备物品的id 
		Purchase_r.item_id =(uint)itemid;
		
		//需要发送的货币类型

		Money costmoney=new Money();
		
		// Exactly one Money field carries t and the other two are set to zero. The checks are
		// independent ifs, so an unrecognized m leaves costmoney as constructed.
		if(m.Equals("zuanshi"))
		{
			costmoney.coins =0;
			costmoney.scores = 0;
			costmoney.crystals =t;//花费的钻石数
			
		}
		if(m.Equals("icon_coins"))
		{
			costmoney.coins = t;//花费的金币数
			costmoney.scores = 0;
			costmoney.crystals = 0;
		}
		if(m.Equals("jingjichang"))
		{
			costmoney.coins = 0;
			costmoney.scores =t;//花费的积分数
			costmoney.crystals = 0;
		}
		
		Purchase_r.cost_money=costmoney;
                     
        System.IO.Stream parameters = new System.IO.MemoryStream();
        Serializer.Serialize<Purchase_r_Parameters>(parameters, Purchase_r);

        parameters.Position = 0;
        int length1 = (int)parameters.Length;
        byte[] buffer1 = new byte[length1];
        parameters.Read(buffer1, 0, length1);
        
        cmd.cmd_parameter= buffer1;         
					
		
		a8.cmd_list.Add(cmd);
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);

		streamA8.Position = 0;
		int lengthA8 = (int)streamA8.Length;
		byte[] bufferA8 = new byte[lengthA8];
		streamA8.Read(bufferA8, 0, lengthA8);
		
		WWW getData = new WWW(Load1.intance.url, bufferA8);
		yield return getData;
		
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能购买。。");
		}
		else
		{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				// The reply command ID is checked before the result, so only command 6 is acted on
				// or reported as a failure; other commands are skipped whatever their result.
				if (rec_c.cmd_id == 6)
				{
					Debug.Log("                 rec_c.cmd_result"+rec_c.cmd_result);
					if (rec_c.cmd_result == 0)
					{
						byte[] buff = rec_c.cmd_parameter;
	                    System.IO.Stream oo = new System.IO.MemoryStream(buff);
	                    Purchase_a_Parameters Purchase_a = Serializer.Deserialize<Purchase_a_Parameters>(oo);		
						// buywhat is read from Register and decides what a confirmed purchase does
						// locally.
						if(Register.intance.buywhat.Equals("buyzhuangbei"))
						{
							  Singleton<StoreManager>.Instance.BuyItem(Register.intance.Itemname, (int)t);
						}
						else if (Register.intance.buywhat.Equals("shenjizhuangbei")){
							
						string itemName=string.Empty;
						// StrenYes is keyed by item name. A value of 0 keeps only the localized
						// name; otherwise " Lv" and the level are appended, so a level 3 item
						// becomes "Name Lv3".
						if(GM.intance.StrenYes[GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name]==0)
						{
							itemName=Localization.Localize(GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name);
						}
						else
						{
							itemName=Localization.Localize(GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name)+" Lv"+GM.intance.ItemGetKey[(int)Purchase_a.item_id].Level;
						}
						
						long costCoin=t;
						long remainCoin=0;
						string coinType=string.Empty;
						// The remaining balance is computed as the current wallet minus t and is
						// only reported, not written back. For example, a wallet of 500 with t of
						// 120 gives 380. Any m other than the first two is treated as the score
						// currency.
						if(m=="zuanshi")
						{
							remainCoin=Singleton<InventoryManager>.Instance.GetWalletZuan()-t;
					         	coinType="钻石";
						}
						else if(m=="icon_coins")
						{
							remainCoin=Singleton<InventoryManager>.Instance.GetWallet()-t;
					         	coinType="金币";
						}
						else 
						{
							remainCoin=Singleton<InventoryManager>.Instance.GetWalletJifen()-t;
					         	coinType="积分";
						}
							
						   Debug.Log("itemName:              "+itemName);
							Debug.Log("costCoin:              "+costCoin);
							Debug.Log("remainCoin:              "+remainCoin);
							Debug.Log("coinType:              "+coinType);
							
							// The string has four comma-separated fields: item name, currency
							// label, cost and remaining balance.
							string tempString=itemName+','+coinType+','+costCoin.ToString()+','+remainCoin.ToString();

							
							
						using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
						        jo.Call("BuyItem",tempString);
						    	}
						    }
							
							

							// The next level is the stored itemlevel of ArmoryEquipButton.itemName
							// plus 1. Its currency and price are looked up under the name followed
							// by that level, so "Sword" at level 2 uses key "Sword3". Only when
							// Buycontinue returns true is the stored level raised by one and the
							// upgrade effect played.
							if (Singleton<InventoryManager>.Instance.Buycontinue(GM.intance.ReturnCurrentID(GM.intance.ItemKey[ArmoryEquipButton.itemName + (Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel") + 1)].currency),
														(uint)GM.intance.ItemKey[ArmoryEquipButton.itemName + (Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel") + 1)].price))
							{

								Singleton<InventoryManager>.Instance.SetAchievementStatus(ArmoryEquipButton.itemName + "itemlevel", Singleton<InventoryManager>.Instance.GetAchievementStatus_items(ArmoryEquipButton.itemName + "itemlevel") + 1);
								Debug.Log("                           wuping            _id           :   " + Singleton<InventoryManager>.Instance.GetAchievementStatus(ArmoryEquipButton.itemName + "itemlevel"));
								Debug.Log("                           wuping            _name          :   " + ArmoryEquipButton.itemName);

								Stenmanager_sc.strensuccess = true;	
								Stenmanager_sc.intance.Effect();
							}
					        }
					}
					else
					{
						Register.intance.resultmaneger(rec_c.cmd_result, "0");
					}
						
				}
			}
		}
	}
}
