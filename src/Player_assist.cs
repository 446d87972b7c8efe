/*
 * Fetches the current player's assist list from the server and caches it in parallel static arrays
 * for other screens to read. requestplayer_assist is a coroutine. It shows a loading screen and
 * wraps command 57 in an A8_CMD envelope with the user ID and device key. It then posts the
 * protobuf bytes through WWW and walks the commands in the reply: a successful command 58 refills
 * every array, and any nonzero result goes to Register's result handler. Start only publishes the
 * component as intance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using com.elvodor.model;
using UniExtensions;
using System.Text;

public class Player_assist : MonoBehaviour
{
    public static Player_assist intance;
    /// <summary>
    /// Parallel arrays indexed by position in the server's assist list. All of them are reallocated
    /// together with the same length on each successful reply, so index nn refers to the same
    /// player in every array.
    /// </summary>
    public static int[] userid;
    public static string[] nick_name;
    public static string[] icon_id;

    public static int[] is_friend;

    public static int[] user_equip_head;
    public static int[] user_equip_body;
    public static int[] user_equip_weapon;
    public static int[] user_equip_shield;
    public static int[] user_equip_trail;

    public static int[] itemNowID = new int[5];


    public static int useridnow;
    public static string usernamenow;
    public static string playertouxiangnow;
    public static int YN_fhnow;
    void Start()
    {
        intance = this;
    }
    void Update()
    {

    }

   
  
   /// <summary>
   /// Must be run with StartCoroutine, because the yield on the WWW request suspends it until the
   /// POST completes.
   /// </summary>
   public static IEnumerator requestplayer_assist()
	{
		test.intance.Loading_Screenshow();

		DeviceInfo device = new DeviceInfo();
		// Load1.intance.key is sent as the request key; SetIDFA in Purchase_callback can replace
		// it with bytes of a device identifier string.
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
     
     
     		uint b=	Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id= b;
		a8.key = device.Unique_id;

		CMD cmd = new CMD();
		// No cmd_parameter is attached, so the command ID alone identifies the request.
		cmd.cmd_id = 57;
		
        	

        
		a8.cmd_list.Add(cmd);

	

		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);

		// Position must be reset to 0 after serializing, otherwise Read would start at the end of
		// the stream and copy nothing into the buffer.
		streamA8.Position = 0;
		int lengthA8 = (int)streamA8.Length;
		byte[] bufferA8 = new byte[lengthA8];
		streamA8.Read(bufferA8, 0, lengthA8);

		// Supplying a body makes WWW send a POST to the server URL.
		WWW getData = new WWW(Load1.intance.url, bufferA8);
		yield return getData;

		// A null or empty error string counts as success.
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("由于您的网络不好，不能显示好友协助。。");
		}
		else
		{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;

			// The reply may carry several commands, and each is handled on its own.
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				Debug.Log("cmd_resultcmd_resultcmd_result" + rec_c.cmd_result);
				if (rec_c.cmd_result == 0)
				{
					
					// Only reply command 58 is decoded; other successful commands fall through
					// without effect.
					if (rec_c.cmd_id == 58)
					{
						byte[] buff = rec_c.cmd_parameter;
                     				System.IO.Stream oo = new System.IO.MemoryStream(buff);
                     				Player_Assist_List_a_Parameter Player_Assist_List_a = Serializer.Deserialize<Player_Assist_List_a_Parameter>(oo);	
						
						test.intance.showFHscreen();
						// Each success replaces the previous results, and an empty list leaves
						// every array with length zero.
						userid = new int[Player_Assist_List_a.assist_list.Count];
						nick_name = new string[Player_Assist_List_a.assist_list.Count];
						icon_id = new string[Player_Assist_List_a.assist_list.Count];
						is_friend = new int[Player_Assist_List_a.assist_list.Count];
						user_equip_head = new  int[Player_Assist_List_a.assist_list.Count];
						user_equip_body = new  int[Player_Assist_List_a.assist_list.Count];
						user_equip_weapon = new  int[Player_Assist_List_a.assist_list.Count];
						user_equip_shield = new  int[Player_Assist_List_a.assist_list.Count];
						user_equip_trail = new  int[Player_Assist_List_a.assist_list.Count];
                                             
						for (int nn = 0; nn < Player_Assist_List_a.assist_list.Count; nn++)
						{
							// A player with no equipment gets fixed default IDs in all five slots.
							if(Player_Assist_List_a.assist_list[nn].user_equip.Count==0)
							{
								user_equip_head[nn] = 5;
								user_equip_body[nn] = 4;
								user_equip_weapon[nn] = 1;
								user_equip_shield[nn] = 2;
								user_equip_trail[nn] = 19;

							}
							else
							{
								// Otherwise the list is read at indices 0 to 4 as head, body,
								// weapon, shield and trail, so it must hold at least five items.
								// Before copying, a zero item_id in any slot is replaced in place
								// by a default ID.
								if(Player_Assist_List_a.assist_list[nn].user_equip[0].item_id == 0)
								{
									Player_Assist_List_a.assist_list[nn].user_equip[0].item_id = 3;
								}
								if(Player_Assist_List_a.assist_list[nn].user_equip[1].item_id == 0)
								{
									Player_Assist_List_a.assist_list[nn].user_equip[1].item_id = 4;
								}
								if(Player_Assist_List_a.assist_list[nn].user_equip[2].item_id == 0)
								{
									Player_Assist_List_a.assist_list[nn].user_equip[2].item_id = 1;
								}
								if(Player_Assist_List_a.assist_list[nn].user_equip[3].item_id == 0)
								{
									Player_Assist_List_a.assist_list[nn].user_equip[3].item_id = 2;
								}
								if(Player_Assist_List_a.assist_list[nn].user_equip[4].item_id == 0)
								{
									Player_Assist_List_a.assist_list[nn].user_equip[4].item_id = 19;
								}
								
								user_equip_head[nn] = (int)Player_Assist_List_a.assist_list[nn].user_equip[0].item_id;
								user_equip_body[nn] = (int)Player_Assist_List_a.assist_list[nn].user_equip[1].item_id;
								user_equip_weapon[nn] = (int)Player_Assist_List_a.assist_list[nn].user_equip[2].item_id;
								user_equip_shield[nn] =	(int)Player_Assist_List_a.assist_list[nn].user_equip[3].item_id;
								user_equip_trail[nn] = (int)Player_Assist_List_a.assist_list[nn].user_equip[4].item_id;
							}	
							
							
							// The server's icon_id is an index into
							// test.intance.touxiangSpriteName, so the cached value is the sprite
							// name rather than the number.
							icon_id[nn] = test.intance.touxiangSpriteName[Player_Assist_List_a.assist_list[nn].icon_id];

							// Nicknames arrive as raw bytes and are decoded as UTF-8.
							nick_name[nn] = Encoding.UTF8.GetString(Player_Assist_List_a.assist_list[nn].nickname);

							is_friend[nn] = (int)Player_Assist_List_a.assist_list[nn].is_friend;

							userid[nn] = (int)Player_Assist_List_a.assist_list[nn].user_id;

							// This is assigned the full list count on every pass, so it equals the
							// number of entries after the loop. An empty list leaves it unchanged.
							Register.intance.haoyouxiezhucount = Player_Assist_List_a.assist_list.Count;
						}
						
					}
				}
				else
				{
					// Nonzero results are handed to Register's central handler together with "0".
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
					
				}
			}
		}
	}

}
