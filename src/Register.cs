/*
 * Keeps client state that comes back from the game server and runs every server request as a Unity
 * coroutine. Each request wraps a protobuf-serialized body in one CMD inside an A8_CMD envelope
 * that carries the user id and Load1's device key. It posts the envelope bytes to
 * Load1.intance.url with WWW, then reads the reply envelope and acts on the CMD whose id is the
 * request id plus one. A non-zero cmd_result goes to resultmaneger, which turns it into tips, shop
 * screens or dialogs. Login, registration and rebinding start one another, and the handlers change
 * InventoryManager, TimeManager and week-card fields that other screens read through the static
 * intance, which Awake sets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using com.elvodor.model;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using JsonFx.Json;


//存放服务器要返回的数据，无法做到及时更新的信息
public class Register : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it is only valid once this component has awoken. If several Register
	/// components exist, the last one to wake wins. Other classes and this class's own coroutines
	/// reach shared state through it.
	/// </summary>
	public static Register intance;
	/// <summary>
	/// Records the context of the last request. It is set to "login", "error", "Friends_list" or
	/// "Arena_Chapter_Finish", and emptied when an enter-level reply arrives.
	/// </summary>
	public string where=string.Empty;
	public int jieshoutilicount;//每天可领取体力次数
	/// <summary>
	/// Filled by requeststartmail with the UTF-8 text of the first mail in the reply to command 29.
	/// It stays null when that reply has no mails or never arrives.
	/// </summary>
	public static string FirstGonggao;

	/// <summary>
	/// requestdaily_sign sets this to "yiqiandao" after a successful sign-in reply. Nothing in this
	/// class clears it.
	/// </summary>
	public string isqiandao=string.Empty;//判断今天是否已经签到过
	public int zuigaomuqianpaiming;//通关时的排行值，用于关卡结束时服务器发送数据返回值
	public string jingjichangzuigaopaiming;//竞技场当前最高排名值，用于Chapter_finish时判断能获得的成就
	public int leftxiezhucishu;//剩余协助次数
	public string Itemname = string.Empty;
	public string buywhat = string.Empty;
	public int paihangbangcount;//影响的排行榜的数量.
	public bool isloadpaihangban;//判断是否正在读取排行榜
	public bool isassist;//onclick（buuton.case）的时候赋值
	public bool isrecommend_addfriend=true;
	private ArmoryObject armoryObject;
	public GameObject Paihangbang;
	public GameObject Userinfo_;
	public int haoyouxiezhucount;//好友的添加数量
	/// <summary>
	/// Reset to 0 at the start of requestDaily_Task, requestachievement and requestreadmail.
	/// </summary>
	public  ulong mail_id;//已经读了的邮件id
													
	/// <summary>
	/// Keyed by mail id cast to int. requestreadmail stores true for a mail after the server
	/// confirms the read.
	/// </summary>
	public Dictionary<int,bool>islingqu=new Dictionary<int, bool>();//根据keyquding领取奖励
	public bool m_isgonggaojiangli;
	public bool isgonggao;
	public bool isxinshouyindao;
	public int arenaallscore;
	public int com_tili_buycount;
	
	public string[] strhaoyou_add_touxiang;//推荐好友的头像
	public string[] strhaoyou_tuijian_nickname;//昵称
	public int[] strhaoyou_tuijian_userid;//user_id
	public int lianxuqiandao;
	public bool refreshstart;
	public string buy_what;
	public bool shopClick;
	public bool is_Coins=true;
	public bool buy_Zuanshi;
	/// <summary>
	/// Only reachable through GetLasttime. Nothing in this class reads it directly.
	/// </summary>
	private int Lasttime;
	public DateTime nowstar;
    public int servertime;

    /// <summary>
    /// Week-card status, read and written through GetZhoukadays. Login copies it from activity 2's
    /// status, a week-card purchase sets it to 1, and a successful daily week-card claim sets it to
    /// 2.
    /// </summary>
    private int Zhoukalastdays;
    /// <summary>
    /// Set true through GetZhoukabuy when login finds an activity 2 entry, and on every week-card
    /// purchase.
    /// </summary>
    private bool zhoukabuy;
    /// <summary>
    /// Filled from InvestmentActivity.recharge_time at login, cast to int.
    /// </summary>
    public int Zhoukabuytime;

    /// <summary>
    /// Days left on the week card. Login copies it from InvestmentActivity.left_days, a purchase
    /// sets it to 7, and each successful claim of activity 2 lowers it by one.
    /// </summary>
    public int Zhoukaleft_days;

    /// <summary>
    /// Must be assigned elsewhere with at least four elements. Replies to activities 3 to 6 clear
    /// indexes 0 to 3, that is activity id minus 3.
    /// </summary>
    public bool[] viewYoumi;

    /// <summary>
    /// Keys 1 to 8 match goods ids in requestbuy_Goods. That method only looks the dictionary up
    /// for ids 1 to 8, so the lookup cannot miss. Labels for keys 1 to 4 are sent to the native
    /// BuyCoin call.
    /// </summary>
    public static Dictionary<int, string> m_PurchaseItemDic = new Dictionary<int, string>()
    {
        {1, "金币(500)"},
        {2, "金币(2750)"},
        {3, "金币(6600)"},
        {4, "金币(15600)"},
        {5, "钻石(60)"},
        {6, "钻石(190)"},
        {7, "钻石(750)"},
        {8, "钻石(1130)"}
    };

    /// <summary>
    /// Plain wrapper over zhoukabuy, so other scripts can read and write it through intance.
    /// </summary>
    public bool GetZhoukabuy
    {
        get { return this.zhoukabuy; }
        set { this.zhoukabuy =value; }
    }

    /// <summary>
    /// Plain wrapper over Zhoukalastdays. The values 0, 1 and 2 are explained by the inline
    /// comments at the login and purchase sites.
    /// </summary>
    public int GetZhoukadays
    {
        get { return this.Zhoukalastdays; }
        set { this.Zhoukalastdays = value; }
    }
    public int GetLasttime
    {
        get { return this.Lasttime; }
        set { this.Lasttime = value; }
    }

	/// <summary>
	/// Publishes this instance for the static accessors. Any coroutine that touches intance before
	/// this runs gets a null reference.
	/// </summary>
	void Awake()
	{
		intance=this;
	}
	// Update is called once per frame
	void Update ()
	{

		
	}
	
	/// <summary>
	/// Builds by string concatenation a JSON array holding one object, and every value is written
	/// as a JSON string, numbers included. Only deviceName is escaped, and backslashes are doubled
	/// before quotes are escaped, so the backslashes added for quotes are not doubled again. Screen
	/// is written as width, "X", height, "@", dpi; for example 1280, 720 and 320 give
	/// "1280X720@320".
	/// </summary>
	string GetSysInfo()
	{
		string str = "[{";
 
		str += "\"deviceModel\":\""+SystemInfo.deviceModel+"\",";
		str += "\"deviceName\":\""+SystemInfo.deviceName.Replace("\\", "\\\\").Replace("\"", "\\\"")+"\",";
		str += "\"deviceType\":\""+SystemInfo.deviceType+"\",";
		str += "\"processorCount\":\""+SystemInfo.processorCount+"\",";
		str += "\"operatingSystem\":\""+SystemInfo.operatingSystem+"\",";
		str += "\"systemMemorySize\":\""+SystemInfo.systemMemorySize+"\",";
		str += "\"graphicsMemorySize\":\""+SystemInfo.graphicsMemorySize+"\",";
		str += "\"graphicsDeviceName\":\"" + SystemInfo.graphicsDeviceName + "\",";
		str += "\"graphicsDeviceVendor\":\"" + SystemInfo.graphicsDeviceVendor + "\",";
		str += "\"Screen\":\"" + Screen.width+"X"+Screen.height+"@"+Screen.dpi+ "\"";
		
		str += "}]";
		return str;
	}



//重新绑定 a8 75
	private IEnumerator Rebind(uint id)
	{
		// Rebinds a known user id to this device with command 75, sending the same
		// Reg_r_Parameters as registration plus the id in the envelope. If
		// BackendInterface.CheckResult returns 0 for reply 76, the id is stored in
		// InventoryManager. Whatever the reply, and even when the WWW failed, the coroutine then
		// starts requestlogin with the same id.
		A8_CMD a8 = new A8_CMD();
		Reg_r_Parameters reg = new Reg_r_Parameters();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		device.sys_info = GetSysInfo();
		reg.dev_info = device;
		//register过的用户具有login的功能
		a8.user_id = id;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 75;
		
		// The body is serialized on its own and its bytes become cmd_parameter, so the server
		// decodes two protobuf layers. Position must go back to 0 before Read, otherwise the read
		// starts at the end of the stream and copies nothing.
		System.IO.Stream parameters = new System.IO.MemoryStream();
		Serializer.Serialize(parameters,reg);
		parameters.Position = 0;
		int parameterslen = (int)parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		// Passing a byte array to WWW makes it a POST. The yield below suspends the coroutine
		// until the response or an error arrives.
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		// paramss starts as the raw reply and is passed by ref, so CheckResult can replace it. It
		// is not read afterwards here.
		byte[] paramss=getData.bytes ;
		if (BackendInterface.Instance.CheckResult(getData.bytes,76, ref paramss) == 0)
		{
			InventoryManager.Instance.SetUserID(id);
		}
		StartCoroutine(requestlogin(id));
	}

//开始读取邮件 29
	IEnumerator requeststartmail(uint t) 
	{
		// Asks for mails of type 1 with command 29 and handles reply 30. requestlogin starts it
		// alongside the login request, so the two replies can arrive in either order. Only the
		// first mail's content is kept, in FirstGonggao.
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		a8.user_id = t;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 29;
		
		MailList_r_Parameters MailList_r = new MailList_r_Parameters();
		MailList_r.req_mail_type = 1;
		
		System.IO.Stream parameters = new System.IO.MemoryStream();
		Serializer.Serialize(parameters,MailList_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		// WWW reports success through an error that is null or empty. Every request in this class
		// uses the same test before it parses getData.bytes.
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
		}
		else{
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			Debug.Log("listCount"+cmd_size);
			for (int i = 0; i < cmd_size; i++)
			{
				CMD  rec_c = rec_cmd.cmd_list[i];
				if (rec_c.cmd_id == 30)//30
				{
							byte[] buff = rec_c.cmd_parameter;
							// A reply command with no parameter bytes is skipped instead of being
							// deserialized.
							if(buff!=null)
							{
					System.IO.Stream oo = new System.IO.MemoryStream(buff);
					MailList_a_Parameters maillist = Serializer.Deserialize<MailList_a_Parameters>(oo);
					Debug.Log("CountCountCountCountCountCountCountCountCountCount"+maillist.mail_list.Count);

					// An empty mail list leaves FirstGonggao unchanged.
					if(maillist.mail_list.Count != 0){
						Register.FirstGonggao=System.Text.Encoding.UTF8.GetString(maillist.mail_list[0].content);
					}
							}
				}
			}
		}
	}

    public string Getproductid()
    {
        // Counts local-time seconds since 1970-01-01 by adding up the parts of the TimeSpan, and
        // appends them after the current user id to form a product id. For example, 2 days, 3
        // hours, 4 minutes and 5 seconds give 5 + 240 + 10800 + 172800 = 183845. DateTime.Now is
        // local time, so the count shifts with the device's time zone.
        DateTime start = new DateTime(1970, 1, 1);
        TimeSpan span = DateTime.Now - start;
        int shi = span.Seconds + span.Minutes * 60 + span.Hours * 3600 + span.Days * 24 * 3600;
        string productid = "com.jalrerix.knight2-" + Singleton<BackendInterface>.Instance.GetUserID().ToString() + "-" + shi.ToString();
        return productid;
    }


//注册 a8 1
	public IEnumerator requestregister()
	{
		//device info一样  
		DeviceInfo device =new  DeviceInfo();
		// Registers this device with command 1. The envelope carries only the device key, because
		// no user id exists yet. Reply 2 carries the new user id.
		device.Unique_id = Load1.intance.key;
		device.sys_info = GetSysInfo();

		A8_CMD a8 = new A8_CMD();
		//register时不要user_id
		a8.key = device.Unique_id;

		CMD cmd=new CMD();
		cmd.cmd_id = 1;
		
		//a8
		Reg_r_Parameters reg = new Reg_r_Parameters();
		reg.dev_info = device;
		
		System.IO.Stream parameters = new System.IO.MemoryStream();
		Serializer.Serialize(parameters,reg);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
		}
		else{
			
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				if (rec_c.cmd_id == 2)
				{
					
					byte[] buff = rec_c.cmd_parameter;
					System.IO.Stream oo=new System.IO.MemoryStream(buff);
					// The body is read without checking cmd_result, so a failing reply 2 is
					// decoded the same way as a successful one.
					Reg_a_Parameters rega = Serializer.Deserialize<Reg_a_Parameters>(oo);

					uint kk=rega.user_id;
					string isregist=kk+"";

					// The new id is saved in PlayerPrefs as an int. An id above int.MaxValue wraps
					// to a negative number there, while InventoryManager keeps the uint under
					// "dravanix".
					PlayerPrefs.SetInt("self_rankuser_id",(int)kk);
					InventoryManager.Instance.SetotherData("dravanix",kk);
					Debug.Log("                test                   "+InventoryManager.Instance.GetotherData("dravanix"));
					
					// Registration ends by logging in with the new id, and that login can start
					// registration again if it fails.
					StartCoroutine(requestlogin(rega.user_id));
				}
			}
		}
	}

    #region Login

    //login a8 3
    public IEnumerator requestlogin(uint t)
	{
		// Fetching the mail list runs as its own coroutine, started before the login request is
		// even built, so both requests are in flight together.
		intance.where="login";
		StartCoroutine(intance.requeststartmail(t));

        //device info一样  
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;

        A8_CMD a8 = new A8_CMD();
        a8.user_id = t;
        a8.key = device.Unique_id;

        CMD cmd = new CMD();
        // Command 3 is also used by requestlogin_is. Here the id comes from the caller instead of
        // BackendInterface, because at this point the user may not be set yet.
        cmd.cmd_id = 3;

        //a8

        Login_r_Parameters loginrp = new Login_r_Parameters();
        loginrp.user_id = t;

        System.IO.MemoryStream pp1 = new System.IO.MemoryStream();
        Serializer.Serialize(pp1, loginrp);
        pp1.Position = 0;
        int parameterslen1 = (int)pp1.Length;
        Byte[] p_buffer1 = new byte[parameterslen1];
        pp1.Read(p_buffer1, 0, parameterslen1);
        cmd.cmd_parameter = p_buffer1;                
        a8.cmd_list.Add(cmd);


        //效验
        Byte[] bb = null;
        // Serializes the finished envelope into bb, and bb is the array that gets posted.
        System.IO.MemoryStream o = new System.IO.MemoryStream();
        Serializer.Serialize<A8_CMD>(o, a8);
        o.Position = 0;
        int lenn = (int)o.Length;
        bb = new byte[lenn];
        o.Read(bb, 0, lenn);
        System.IO.Stream stream_recc = new System.IO.MemoryStream(bb);
        A8_CMD rec_cmdddd = Serializer.Deserialize<A8_CMD>(stream_recc);

        WWW getData = new WWW(Load1.intance.url, bb);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
		    Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
		}
		else{
			
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				if (rec_c.cmd_id == 4)
				{
					// Any non-zero login result leads to a new registration. requestregister then
					// logs in again with the id the server hands out.
					if (rec_c.cmd_result!=0)
					{
						//注册然后再登陆
						StartCoroutine(requestregister());
					}
					else{
						
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Login_a_Parameters logina = Serializer.Deserialize<Login_a_Parameters>(oo);

                        #region last
                        //设置服务器传来的用户数据
                        BackendInterface.Instance.SetUserInfo(logina.user_info);

                        // With no activity list, the first-charge state is reset to 0. A list that
                        // exists but has no activity 1 leaves m_ShouChongState unchanged.
                        if (logina.user_info.activity_info == null)
                        {
                            GlobalMethod.Instance.m_ShouChongState = 0;

                        }
                        else
                        {
                            int s = logina.user_info.activity_info.Count;
                            for (int j = 0; j < s; j++)
                            {

                                ActivityInfo ai = logina.user_info.activity_info[j];

                                // Activity 1 carries the first-charge state, which is copied as
                                // is.
                                if (ai.activity_id == 1)
                                {
                                    GlobalMethod.Instance.m_ShouChongState = ai.activity_status;   
                                }

                                if (ai.activity_id == 2)
                                {
                                    GetZhoukadays =(int)ai.activity_status; //2代表new；1代表没发奖；0代表是新用户在周卡活动已结束，只能每天领取50钻石

                                    // Week-card details are optional. Without activity_parameters,
                                    // Zhoukabuytime and Zhoukaleft_days keep their earlier values.
                                    if (ai.activity_parameters != null)
                                    {
                                        System.IO.Stream stream_rec1 = new System.IO.MemoryStream(ai.activity_parameters);
                                        InvestmentActivity Incestment = Serializer.Deserialize<InvestmentActivity>(stream_rec1);
                                        Zhoukabuytime = (int)Incestment.recharge_time;
                                        Zhoukaleft_days = (int)Incestment.left_days;
                                    }

                                    // Any activity 2 entry marks the week card as bought, whatever
                                    // its status value.
                                    GetZhoukabuy = true;
                                }
                            }
                        }

                        #endregion
                        
                    }

                }
			}
		}
	}
    #endregion


    //更新活动状态 69
    public IEnumerator requestUpdateActivity_Status(uint t,uint m)
	{

		// Reports activity t moving to status m with command 69 and handles reply 70. The reward
		// branch is chosen from t, the id that was requested, not from the id in the reply. Failed
		// commands of any id in the reply go to resultmaneger.
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 69;
		
		UpdateActivity_Status_r_Parameter UpdateActivity_Status_r= new UpdateActivity_Status_r_Parameter();
		UpdateActivity_Status_r.activity_id = t;
		UpdateActivity_Status_r.activity_status = m;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,UpdateActivity_Status_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			// On a network error the tip is shown and nothing is credited, so the claim can simply
			// be tried again.
			test.intance.TipsScreenshow("由于您的网络不好，这次领取不成功。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
		    System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==70)
					{
						
						//获得的奖励多少券多少钻石
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						UpdateActivity_Status_a_Parameter UpdateActivity_Status_a= Serializer.Deserialize<UpdateActivity_Status_a_Parameter>(oo);
						
						//添加物品
                        Debug.Log("              .................   activity_id       : " + UpdateActivity_Status_a.activity_id);
                        Debug.Log("              .................   activity_reward    arena_scores   : " + UpdateActivity_Status_a.activity_reward.arena_scores);
                        Debug.Log("              .................   activity_reward    coins   : " + UpdateActivity_Status_a.activity_reward.coins);
                        Debug.Log("              .................   activity_reward    crystals   : " + UpdateActivity_Status_a.activity_reward.crystals);
                        Debug.Log("              .................   activity_reward  item_list  Count   : " + UpdateActivity_Status_a.activity_reward.item_list.Count);
                        Debug.Log("              .................   activity_status       : " + UpdateActivity_Status_a.activity_status);

                        
                        // First-charge claim. The reward is fixed here and not read from the
                        // reply: item 82 is marked taken, 128 is added to currency 1 and 4888 to
                        // currency 3. PVE stamina rises by 5 with no cap, the stamina timer is
                        // reset to its maximum, the first-charge event is raised, and the native
                        // GetItem method is called.
                        if (t == 1)
                        {
                            test.intance.beTakedID(82);//设置为领取,表示领取过了
                            Singleton<InventoryManager>.Instance.Addcoin(1, 128, "首冲赠送");
                            Singleton<InventoryManager>.Instance.Addcoin(3, 4888, "首冲赠送");
                            TimeManager.tilizhi_PVE += 5 ;
                            TimeManager.intance.tilitime = TimeManager.intance.m_MaxPVETime;
                            EventManager.RaiseOnGuanShouChong();                            

                            var tempString = "首冲礼包";
                            // Gets the running Java activity from UnityPlayer and calls a Java
                            // method on it by name with one string. The using blocks release the
                            // JNI references straight away. The same pattern sends every native
                            // event in this class.
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("GetItem", tempString);
                                }
                            }
                            
                        }
                        else if (t == 2)
                        {                           
                            // Week-card daily claim. Left days drop by one, the reply's crystals
                            // go to currency 1, the status becomes 2, and Zhoukascript is flagged
                            // to refresh.
                            Zhoukaleft_days--;

                            Singleton<InventoryManager>.Instance.Addcoin(1, UpdateActivity_Status_a.activity_reward.crystals, "周卡");
                            intance.GetZhoukadays = 2;
                            Zhoukascript.intance.isfresh = true;
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("weekcard_getsuccessful"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });
                        }
                        else if (t == 3)
                        {
                            // Activities 3 to 6 each clear their own viewYoumi slot before the
                            // free-reward panel refreshes, so the panel no longer offers that
                            // slot.
                            viewYoumi[0] = false;
                            Mianfeijiangli.intance.Refresh();
                            // Activity 3 adds the reply's coins field to currency 3. Activity 4
                            // below adds the same field to currency 1.
                            Singleton<InventoryManager>.Instance.Addcoin(3, UpdateActivity_Status_a.activity_reward.coins, "有米" );
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("youmi_jiangli_01"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });
                        }
                        else if (t == 4)
                        {
                            viewYoumi[1] = false;
                            Mianfeijiangli.intance.Refresh();
                            Singleton<InventoryManager>.Instance.Addcoin(1, UpdateActivity_Status_a.activity_reward.coins, "有米");
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("youmi_jiangli_02"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });
                        }
                        else if (t == 5)
                        {
                            viewYoumi[2] = false;
                            Mianfeijiangli.intance.Refresh();
                            // PVE stamina only grows while it is below 30, so a value of 29
                            // becomes 30 and a value of 30 stays 30.
                            if (TimeManager.tilizhi_PVE < 30)
                            {
                                TimeManager.tilizhi_PVE++;
                            }
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("youmi_jiangli_03"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });
                        }
                        else if (t == 6)
                        {
                            viewYoumi[3] = false;
                            Mianfeijiangli.intance.Refresh();
                            // Normal stamina rises by one only while it is below TimeManager's
                            // tilishangxian.
                            if (TimeManager.tilizhi < TimeManager.intance.tilishangxian)
                            {
                                TimeManager.tilizhi++;
                            }
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("youmi_jiangli_04"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                    Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });
                        }

					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);	
				}
				
				
			}
		}
		
	}


    //每日签到 35
    public IEnumerator requestdaily_sign(int t, GameObject obj)
	{
		// Daily sign-in with command 35. The command has no parameter body. Reply 36 gives
		// crystals, added to currency 1, and coins, added to currency 3, and each is also shown on
		// obj through UIbutton_sc, but only when it is non-zero.
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;

		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 35;
		a8.cmd_list.Add(cmd);


		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("由于您的网络不好，这次签到不成功。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==36)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Daily_signed_a_Parameters Daily_signed_a= Serializer.Deserialize<Daily_signed_a_Parameters>(oo);

						
						if(Daily_signed_a.sign_reward.crystals!=0)
						{
							// Across this class, Addcoin type 1 takes crystals, type 2 takes arena
							// scores and type 3 takes coins.
							InventoryManager.Instance.Addcoin(1, (int)Daily_signed_a.sign_reward.crystals, "每日签到");
							UIbutton_sc.intance.dailyRewardSet("zuanshi",(int)Daily_signed_a.sign_reward.crystals,obj);
						}
						
						if(Daily_signed_a.sign_reward.coins!=0)
						{		
							InventoryManager.Instance.Addcoin(3, (int)Daily_signed_a.sign_reward.coins, "每日签到");
							UIbutton_sc.intance.dailyRewardSet("icon_coins",(int)Daily_signed_a.sign_reward.coins,obj);
						}
						// Invoke finds the method by its name, so renaming CloseUIDialogBox breaks
						// the one-second delayed close with no compile error.
						Invoke("CloseUIDialogBox", 1f);
						isqiandao = "yiqiandao";
						
						
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);	
				}
			}
		}
		
	}
	/// <summary>
	/// Raises the close event with 0 as its argument.
	/// </summary>
	void CloseUIDialogBox()
	{
		EventManager.RaiseOnCloseUIDialogBox(0);
	}
	/// <summary>
	/// Sets refreshstart before opening shop page 1.
	/// </summary>
	public void BuyZuanshi_sure()
	{
		refreshstart=true;
		test.intance.showShop(1);
		
	}
	
	//错误code
	public void resultmaneger(uint t, string flag = "0")
	{
		// Maps a server result code to feedback, and sets where to "error" first. Codes 1 and 3 do
		// nothing, and so do 0 and any code above 27. flag matters only for code 24.
		intance.where = "error";
		
		if (t == 1)//服务器内部逻辑错误
		{
		}
		else if (t == 2)//用户不存在
		{	
			// Code 2 shows inline when the add-friend screen is open, through showInputerror.
			// Otherwise it shows as a tip.
			if(GameObject.Find("Addfrscreen")!=null)
			{
                showInputerror("这个用户不存在");
			}
			else
			{
				test.intance.TipsScreenshow("这个用户不存在","");
			}
			
		}
		else if (t == 3)//登陆失败，需重新登陆
		{
		}
		else if (t == 4)
		{
			test.intance.TipsScreenshow("物品不存在","");
		}
		else if (t == 5)
		{
			test.intance.TipsScreenshow("已经加为好友了","");
		}
		else if (t == 6)
		{
			test.intance.TipsScreenshow("邮件不存在","");
		}
		else if (t == 7)//当天已经读取，每日签到时
		{
			test.intance.TipsScreenshow("今天已经领取过了。。","");
		}
		else if (t == 8)//体力值不够
		{
			test.intance.TipsScreenshow("体力值不够。。","");
		}
		else if (t == 9)//金币数不够
		{
			// Not enough coins: buy_what is set to "Coins" so PurchaseCompleted later reports
			// coins, then shop page 3 opens.
			refreshstart = true;
			intance.buy_what = "Coins";
			test.intance.showShop(3);
			
		}
		else if (t == 10)//钻石数不够
		{
			// Not enough crystals. If the coin and crystal panel is open, a confirmation box is
			// spawned, and only acceptValue 0 continues to the crystal shop with buy_what set to
			// "Zuanshi". Otherwise shop page 1 opens at once.
			if (GameObject.Find("UI Get Coins Zuanshi(Clone)") != null)
			{
				var popup = Singleton<UIManager>.Instance.SpawnPrefab(Singleton<UIManager>.Instance.confirmBoxPrefab);
				var dialog = popup.GetComponent<UIConfirmationBox>();
				
				if (dialog != null)
				{
					string s = "钻石不足，是否购买？";
					
					dialog.SetUp(s, "AcceptButton", "CancelButton", "RavenNewRavens", (int acceptValue) =>
					{
						if (acceptValue == 0)
						{
							
							refreshstart = true;
							intance.buy_what = "Zuanshi";
							BuyZuanshi_sure();
						}
					});
					Singleton<WindowManager>.Instance.ShowDialog(dialog);
				}
				
			}
			else
			{
				refreshstart = true;
				test.intance.showShop(1);
			}
		}
		else if (t == 11)
		{
			test.intance.TipsScreenshow("积分不够。。","");
		}
		else if (t == 12)//已经领取
		{
			// Code 12 closes the reward dialog first, so the failure notice is not left behind an
			// open claim dialog.
			UIDialogBoxButton_lingqujiangli.intance.Closedialog();
			GlobalMethod.Instance.CreateTiShiKuang("领取失败", "成就已经领取过了");	
		}
		else if (t == 13)//任务已经完成
		{
			test.intance.TipsScreenshow("任务已经完成过了。。","");
		}
		else if (t == 14)//没有发现这个关卡
		{
			test.intance.TipsScreenshow("没有发现这个关卡。。","");
		}
		else if (t == 15)//用户对应类型已经达到今天最大购买次数
		{
			test.intance.TipsScreenshow("已经达到今天最大购买次数。。","");
		}
		else if (t == 16)//用户复活次数错误
		{
			test.intance.TipsScreenshow("复活次数错误。。","");
		}
		else if (t == 17)//达到每天 接收最大次数上限
		{
			test.intance.TipsScreenshow("达到接收体力最大上限。。","");
		}
		else if (t == 18)//体力回复数错误 存在传送作弊
		{
			test.intance.TipsScreenshow("体力回复数错误。。","");
		}
		else if (t == 19)//好友数量达到上限
		{
			test.intance.TipsScreenshow("好友数量达到上限","");
		}
		else if (t == 20)//好友不存在   协助时
		{
			test.intance.TipsScreenshow("好友不存在","");
		}
		else if (t == 21)//达到今日体力接收的上限，赠送上限
		{
			test.intance.TipsScreenshow("达到赠送次数上限","");
		}
		else if (t == 22)
		{
			test.intance.TipsScreenshow("接收体力次数达到上限","");
		}
		else if (t == 23)//今天已经赠送体力
		{
			test.intance.TipsScreenshow("今天已经赠送过了","");
		}
		else if (t == 24)//协助的时候
		{
			// With flag "1", accepting the tip shows the level-end screen again. Any other flag
			// value besides "0" shows nothing.
			if (flag == "0")
			{
				test.intance.TipsScreenshow("已经发送过好友添加消息", "");
			}
			else if (flag == "1")
			{
				test.intance.TipsScreenshow("已经发送过好友添加消息", "", (int acceptValue) =>
					{
						if (acceptValue == 0)
						{
							LevelEnd.instance.levelendshow();
						}
					});
			}
			
			
		}
		else if (t == 25)//超过协助的次数限制
		{
			test.intance.TipsScreenshow("好友协助次数达到上限","");
		}
		else if (t == 26)//协助cd没过
		{
			test.intance.TipsScreenshow("玩家协助CD","");
		}
		else if (t == 27)//盾牌数不足
		{
			test.intance.TipsScreenshow("玩家盾牌数不足","");

		}
	}
	
	public IEnumerator Waitfor_()
	{
		// Runs after showInputerror. It waits 0.8 seconds of scaled time, then shows the
		// friend-info panel again and clears the error text.
		yield return new WaitForSeconds(0.8f);
		FriendsScreenManager.intance.FxinxiParent.SetActive(true);
		FriendsScreenManager.intance.errorinput.text = string.Empty;
		
	}

    //购买物品 59
    public IEnumerator requestbuy_Goods(uint id,uint count,string flag="0")
	{
		// Buys count units of goods id through command 59 and reply 60. With flag "1" the game is
		// paused by setting timeScale to 0 while the request is pending. The network-error path,
		// the failing-result path and the success path each set it back to 1.
		test.intance.Loading_Screenshow();

        if(flag=="1")
        {
            Time.timeScale = 0;
        }


		DeviceInfo device=new  DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 59;
		
		Buy_Goods_r_Parameter Buy_Goods_r=new Buy_Goods_r_Parameter();
		Buy_Goods_r.goods_id = id;
		Buy_Goods_r.goods_count = count;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Buy_Goods_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			if(flag=="1")
			{
				Time.timeScale = 1;
			}

			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");

			test.intance.TipsScreenshow("由于您的网络不好，这次购买不成功","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
               
				if(rec_c.cmd_id==60)
				{
                    Debug.Log("               result   "+rec_c.cmd_result);
                    // A failing reply restores time, reports the code, and skips the rest of the
                    // handling with continue.
                    if (rec_c.cmd_result != 0)
                    {
                        if (flag == "1")
                        {
                            Time.timeScale = 1;
                        }
                        intance.resultmaneger(rec_c.cmd_result);
                        continue;
                    }
					
					byte[] buff = rec_c.cmd_parameter;
					System.IO.Stream oo=new System.IO.MemoryStream(buff);

                    if (flag == "1")
                    {
                        Time.timeScale = 1;
                    }

					Buy_Goods_a_Parameter Buy_Goods_a= Serializer.Deserialize<Buy_Goods_a_Parameter>(oo);
					Debug.Log("===================================================================================================================" + id);

                    #region  DC buy
                    // Goods 1 to 4 send the native BuyCoin call a label from m_PurchaseItemDic
                    // plus the crystal cost from the reply, separated by commas.
                    if (id >= 1 && id <= 8)
                    {
                        Debug.Log("purchase item is:        " + m_PurchaseItemDic[(int)id]);
                        if (id >= 1 && id <= 4)
                        {
                            string tempString = m_PurchaseItemDic[(int)id] + ",钻石," + Buy_Goods_a.goods_cost.crystals.ToString();

                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyCoin", tempString);
                                }
                            }
                        }
                    }
                    #endregion



                    // Goods 5 to 8 add crystals to currency 1. The amount is the second comma
                    // field of goodsKey[id].item_list; a hypothetical "x,750" gives 750. The same
                    // number is passed to PurchaseCompleted.
                    if (id > 4 && id < 9)
                    {
                        buy_Zuanshi = true;
                        Debug.Log("goumaileduoshaozuanshi           :" + int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]));
                        Debug.Log("huafeileduoshao renmingbi         :" + int.Parse(GM.intance.goodsKey[(int)id].goods_price.Split(',')[3]));
                        InventoryManager.Instance.Addcoin(1, int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]), "人民币兑换");
                        intance.PurchaseCompleted(int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]));
                    }
                    else if (id == 9)
                    {
                        UIDialogBoxButton_changeName_quan.intance.showdialog();
                    }
                    else if (id > 9)
                    {
                        // Every id above 9 passes the second comma field of goods_price to
                        // Buycontinue with type 1. remainCoin is read after that call.
                        InventoryManager.Instance.Buycontinue(1, (uint)(int.Parse(GM.intance.goodsKey[(int)id].goods_price.Split(',')[1])));

                        long remainCoin = InventoryManager.Instance.GetWalletZuan(); 

                        // Goods 10 to 13 are bundles. The first five comma fields of item_list are
                        // item keys, and each is bought by name through InventoryManager. Outside
                        // the Title scene, once none of the four bundles count as bought, the
                        // bundle button is hidden.
                        if (id < 14)
                        {
                            InventoryManager.Instance.BuyItem(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[0])].Name, 0);
                            InventoryManager.Instance.BuyItem(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1])].Name, 0);
                            InventoryManager.Instance.BuyItem(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[2])].Name, 0);
                            InventoryManager.Instance.BuyItem(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[3])].Name, 0);
                            InventoryManager.Instance.BuyItem(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[4])].Name, 0);
                            test.intance.eventGo();
                            if ((Application.loadedLevelName != "Title") && !test.intance.HaveBoughttthis(10) && !test.intance.HaveBoughttthis(11) && !test.intance.HaveBoughttthis(12) && !test.intance.HaveBoughttthis(13))
                            
                            {
                                Singleton<LevelSelectUIController>.Instance.taozhuangButton.SetActive(false);
                            }
                        }
                        else if (id == 14)
                        {
                            // Goods 14 is the week card: status 1, seven days left, 120 added to
                            // currency 1, and a first-charge state of 0 becomes 1. requestcrystal
                            // repeats these steps for the same goods id.
                            Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("weekcard_buysuccessful"), "AcceptButton", null, null, (int selectedValue) =>
                            {
                                   Singleton<UISoundPlayer>.Instance.PlayConfirm();
                            });

                            intance.GetZhoukabuy = true;
                            intance.GetZhoukadays = 1;//1代表刚买；2代表新用户领取；0代表是新用户在周卡活动已结束，只能每天领取50钻石
                            intance.Zhoukaleft_days = 7;
                            intance.buy_Zuanshi = true;

                            Singleton<InventoryManager>.Instance.Addcoin(1, 120, "周卡");             
                            Zhoukascript.intance.isfresh = true;
                            if (GlobalMethod.Instance.m_ShouChongState == 0)
                            {
                                GlobalMethod.Instance.m_ShouChongState = 1;
                                EventManager.RaiseOnChangeShouChongButton();
                            }

                        }
                        else if (id == 15)
                        {
                            // Goods 15 clears the level at once and reports a fixed price of 88
                            // with the balance read above.
                            LevelEnd.instance.OneKeyclearance();

                            #region DCClick
                            var tempString = "一键过关,钻石,88," + remainCoin.ToString();
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyItem", tempString);
                                }
                            }
                            #endregion

                        }

                        // This chain runs after the one above, so bundles 10 to 13 also send their
                        // native report, each with a fixed price and the balance read after
                        // Buycontinue.
                        if (id == 10)
                        {
                            #region DCClick
                            var tempString = "悟空大礼包,钻石,488," + remainCoin.ToString();
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyItem", tempString);
                                }
                            }
                            #endregion

                        }
                        else if (id == 11)
                        {
                            #region DCClick
                            var tempString = "熊猫大礼包,钻石,488," + remainCoin.ToString();
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyItem", tempString);
                                }
                            }
                            #endregion

                        }
                        else if (id == 12)
                        {
                            #region DCClick
                            var tempString = "公主大礼包,钻石,488," + remainCoin.ToString();
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyItem", tempString);
                                }
                            }
                            #endregion

                        }
                        else if (id == 13)
                        {
                            #region DCClick
                            var tempString = "吉祥羊大礼包,钻石,588," + remainCoin.ToString();
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jo.Call("BuyItem", tempString);
                                }
                            }
                            #endregion

                        }

                    }
                    else
                    {
                        // The remaining ids, from 0 to 4, charge through Buycontinue. Ids 1 to 4
                        // then add the second item_list field to currency 3. PurchaseCompleted is
                        // called for every id on this path.
                        InventoryManager.Instance.Buycontinue(1, (uint)(int.Parse(GM.intance.goodsKey[(int)id].goods_price.Split(',')[1])));
                        if(id == 1) 
                        {
                            InventoryManager.Instance.Addcoin (3, int.Parse (GM.intance.goodsKey [(int)id].item_list.Split (',') [1]), "人民币兑换"); 
                        }
                        else if (id == 2)
                        {
                            InventoryManager.Instance.Addcoin(3, int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]), "人民币兑换");
                        }
                        else if (id == 3)
                        {
                            InventoryManager.Instance.Addcoin(3, int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]), "人民币兑换");
                        }
                        else if (id == 4)
                        {
                            InventoryManager.Instance.Addcoin(3, int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]), "人民币兑换");
                        }

                        intance.PurchaseCompleted(int.Parse(GM.intance.goodsKey[(int)id].item_list.Split(',')[1]));
                    }

				}
			}
		}
	}
	

	//购买物品 5
	public IEnumerator requestpurchase(string m,uint t,int itemid,ArmoryObject obj)
	{
		// Buys one store item with command 5 and reply 6. m picks which Money field holds the
		// price t: "zuanshi" crystals, "icon_coins" coins, "jingjichang" scores. Any other m
		// leaves all three at their defaults. obj is only touched when buywhat is "buyzhuangbei".
		test.intance.Loading_Screenshow();

		DeviceInfo device=new  DeviceInfo();
		device.Unique_id = Load1.intance.key;

		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 5;
		
		Purchase_r_Parameters Purchase_r=new Purchase_r_Parameters();
		Purchase_r.item_id = (uint)itemid;
		

		Money costmoney = new Money();
		if (m.Equals("zuanshi"))//条件判断
		{
			costmoney.coins = 0;
			costmoney.scores = 0;
			costmoney.crystals = t;
		}
		if (m.Equals("icon_coins"))
		{
			costmoney.coins = t;
			costmoney.scores = 0;
			costmoney.crystals = 0;
		}
		if (m.Equals("jingjichang"))
		{
			costmoney.coins = 0;
			costmoney.scores = t;
			costmoney.crystals = 0;
		}
		
		Purchase_r.cost_money=costmoney;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Purchase_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
		    Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能购买。。","");
		}
		else
		{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				     
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_id==6)
				{
                    Debug.Log("                  result                 :"+rec_c.cmd_result);
					if(rec_c.cmd_result==0)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Purchase_a_Parameters Purchase_a= Serializer.Deserialize<Purchase_a_Parameters>(oo);
                        Debug.Log("》>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>购买" +Purchase_a.item_id);
                        Debug.Log("》>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>购买" + Localization.Localize(GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name) + GM.intance.ItemGetKey[(int)Purchase_a.item_id].Level + GM.intance.StrenYes[GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name]);

                        #region DCClick
                        string itemName = string.Empty;
                        // The level is added to the item name only when StrenYes has a non-zero
                        // entry for that item.
                        if (GM.intance.StrenYes[GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name] == 0)
                        {
                            itemName = Localization.Localize(GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name);
                        }
                        else
                        {
                            itemName = Localization.Localize(GM.intance.ItemGetKey[(int)Purchase_a.item_id].Name) + " Lv" + GM.intance.ItemGetKey[(int)Purchase_a.item_id].Level;
                        }

                        long costCoin = t;

                        long remainCoin = 0;
                        
                        string coinType = string.Empty;

                        // The reported balance is the wallet minus t. Any m other than "zuanshi"
                        // or "icon_coins" reads the score wallet.
                        if (m == "zuanshi")
                        {
                            remainCoin = InventoryManager.Instance.GetWalletZuan() - t;
                            coinType = "钻石";
                        }
                        else if (m == "icon_coins")
                        {
                            remainCoin = InventoryManager.Instance.GetWallet() - t;
                            coinType = "金币";
                        }
                        else
                        {
                            remainCoin = InventoryManager.Instance.GetWalletJifen() - t;
                            coinType = "积分";
                        }

                        Debug.Log("itemName:              " + itemName);
                        Debug.Log("costCoin:              " + costCoin);
                        Debug.Log("remainCoin:              " + remainCoin);
                        Debug.Log("coinType:              " + coinType);

                        // Adding a char to a string gives a string, so this builds
                        // "name,type,cost,remaining" for the native BuyItem call.
                        var tempString = itemName + ',' + coinType + ',' + costCoin.ToString() + ',' + remainCoin.ToString();

                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("BuyItem", tempString);
                            }
                        }
                        #endregion

                        // Only equipment purchases update StoreManager and refresh the armory
                        // entry; the price t is sent as the amount.
                        if (intance.buywhat.Equals("buyzhuangbei"))
						{
							//更新本地数据
							Singleton<StoreManager>.Instance.BuyItem(intance.Itemname, (int)t);//t是购买的价钱
							
							//更新商店画面
							obj.CheckEquipped();
							obj.CheckBuyStatus();
							obj.CheckIfDefaultOrFixJustBought();
						}
                        
					}
					else
					{
						intance.resultmaneger(rec_c.cmd_result);
						
					}
				}
			}
		}
		
	}
	
	public void showInputerror(string error)
	{
		// Hides the friend-info and search panels and writes the error into the input label.
		// Waitfor_ brings the info panel back after 0.8 seconds.
		FriendsScreenManager.intance.FxinxiParent.SetActive(false);
		FriendsScreenManager.intance.ForSearch.SetActive(false);
        FriendsScreenManager.intance.errorinput.text = error;
        
		StartCoroutine(Waitfor_());
	}
	
	
	//领取每天任务reward 43
	public IEnumerator requestDaily_Task(uint t)
	{
		// Claims daily task t with command 43 and reply 44. The credited amounts and item come
		// from UIConfirmationBoxsc's fields, not from the reply, so that box must hold this task's
		// reward before the call. An item_id of 0 means no item.
		intance.mail_id=0;
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 43;
		
		Daily_Task_r_Parameters Daily_Task_r= new Daily_Task_r_Parameters();
		Daily_Task_r.task_id = t;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Daily_Task_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("由于您的网络不好，不能领取奖励。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				     
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_id==44)
				{
                    Debug.Log("               result   "+rec_c.cmd_result);

					if(rec_c.cmd_result==0)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Daily_Task_a_Parameters Daily_Task_a= Serializer.Deserialize<Daily_Task_a_Parameters>(oo);
						
						//添加物品
						
						if(UIConfirmationBoxsc.intance.item_id!=0)
						{
							test.intance.beTakedID(UIConfirmationBoxsc.intance.item_id);//设置为领取,表示领取过了
						}
						InventoryManager.Instance.Addcoin(3, UIConfirmationBoxsc.intance.coins, "每日任务");
						InventoryManager.Instance.Addcoin(2, UIConfirmationBoxsc.intance.arena_scores, "每日任务");
						InventoryManager.Instance.Addcoin(1, UIConfirmationBoxsc.intance.crystals, "每日任务");
						
						UIDialogBoxButton_lingqujiangli.intance.Closedialog();
						// After a successful claim, the reward dialog is closed and task t is
						// marked as collected.
						UIbutton_xinxisc.intance.markachievementcollected((int)t);

					}
					else
					{
						intance.resultmaneger(rec_c.cmd_result);
						
					}
				}
			}
		}
		
	}
	
	
	//领取成就reward 41
	public IEnumerator requestachievement(uint t)
	{
		// Claims achievement t with command 41 and reply 42, crediting UIConfirmationBoxsc's
		// amounts as requestDaily_Task does. The items in the reply are only logged.
		intance.mail_id=0;
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		
		
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 41;
		
		Achievement_r_Parameters achievement_r= new Achievement_r_Parameters();
		achievement_r.achievement_id = t;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,achievement_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("由于您的网络不好，不能领取奖励。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				     
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_id==42)
				{
                    Debug.Log("               result   " + rec_c.cmd_result);
					if(rec_c.cmd_result==0)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Achievement_a_Parameters Achievement_a= Serializer.Deserialize<Achievement_a_Parameters>(oo);
						
						//添加物品
						
						if(UIConfirmationBoxsc.intance.item_id!=0)
						{
							test.intance.beTakedID(UIConfirmationBoxsc.intance.item_id);//设置为领取,表示领取过了
						}
						
						InventoryManager.Instance.Addcoin(3, UIConfirmationBoxsc.intance.coins, "领取成就");
						InventoryManager.Instance.Addcoin(2, UIConfirmationBoxsc.intance.arena_scores, "领取成就");
						InventoryManager.Instance.Addcoin(1, UIConfirmationBoxsc.intance.crystals, "领取成就");
						
						UIDialogBoxButton_lingqujiangli.intance.Closedialog();
						UIbutton_xinxisc.intance.markachievementcollected((int)t);
						
						// Advances the tutorial only when the stored tutorial state equals the
						// hash of "Tutorial_2-1-3".
						if ( Singleton<InventoryManager>.Instance.GetotherData("NowTutorialState") == Common_clamp.get_liner_hash("Tutorial_2-1-3", 0))
						{
							EventManager.RaiseOnChangeTurorialState();
						}


						if (Achievement_a.achievment_reward.item_list.Count != 0)
						{
							
							for (int j = 0; j < Achievement_a.achievment_reward.item_list.Count; j++)
							{
								com.elvodor.model.Item item = Achievement_a.achievment_reward.item_list[j];//添加的物品
								
								Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>item_count"+item.item_count);
								Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>item_id"+item.item_id);
							}
						}
						
					}
					else
					{
						// On failure the achievement is still marked collected before the error is
						// shown, for example when code 12 says it was already claimed.
						UIbutton_xinxisc.intance.markachievementcollected((int)t);
						resultmaneger(rec_c.cmd_result);
						
					}
				}
			}
			
			
		}
		
		
	}
	//正常逻辑 3
	public IEnumerator requestlogin_is()
	{
		// Sends login command 3 again for the current user. Any reply that arrives without a
		// transport error counts: the reply body is not read, and the level-end sequence starts.
		// where is chosen from whether a tournament is active.
		if (!Singleton<TournamentManager>.Instance.TournamentActive)
		{
			intance.where = "Friends_list";
		}
		else
		{
			intance.where = "Arena_Chapter_Finish";
		}

        test.intance.Loading_Screenshow();

		//device info一样  
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 3;
		
		Login_r_Parameters loginrp = new Login_r_Parameters();

		loginrp.user_id = userid;


		System.IO.MemoryStream pp1=new System.IO.MemoryStream();
		Serializer.Serialize(pp1,loginrp);
		pp1.Position = 0;
		int parameterslen1 = (int) pp1.Length;
		Byte[] p_buffer1 = new byte[parameterslen1];
		pp1.Read(p_buffer1, 0, parameterslen1);
		cmd.cmd_parameter = p_buffer1;
		
		a8.cmd_list.Add(cmd);
		
		
		//效验
		Byte[] bb=null;
		System.IO.MemoryStream oo=new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(oo, a8);
		oo.Position = 0;
		int lenn = (int) oo.Length;
		bb= new byte[lenn];
		oo.Read(bb, 0, lenn);
		System.IO.Stream stream_recc = new System.IO.MemoryStream(bb);
		A8_CMD rec_cmdddd = Serializer.Deserialize<A8_CMD>(stream_recc);
		
		WWW getData = new WWW(Load1.intance.url, bb);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("由于您的网络不好，这一关不算数。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			StartCoroutine(LevelEnd.instance.CompleteLevel());
		}
		
	}

	//读取邮件 31
	public IEnumerator requestreadmail(ulong m)
	{
		// Reads mail m with command 31 and reply 32, built with GetA8_CMD and Serialize_a. The
		// amounts credited come from UIConfirmationBoxsc.
		intance.mail_id=0;
		test.intance.Loading_Screenshow();

		A8_CMD a8 = new A8_CMD();

		MailRead_r_Parameters mailread = new MailRead_r_Parameters();
		mailread.mail_id = m;

		Byte[] buffer = GetA8_CMD(ref a8, 31, Serialize_a<MailRead_r_Parameters>(ref mailread));
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error+"kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			test.intance.TipsScreenshow("您的网络不好，请连接网络。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			A8_CMD rec_cmd = DT<A8_CMD>(getData.bytes);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
				Debug.Log("readmail cmd_result "+rec_c.cmd_result);
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==32)
					{
						MailRead_a_Parameters mailreada = DT<MailRead_a_Parameters>(rec_c.cmd_parameter);
						Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>duguodemail_id"+mailreada.mail_id);

						if(UIConfirmationBoxsc.intance.item_id!=0)
						{
							test.intance.beTakedID(UIConfirmationBoxsc.intance.item_id);//设置为领取,表示领取过了
						}
						InventoryManager.Instance.Addcoin(3, UIConfirmationBoxsc.intance.coins, "邮件获得");
						InventoryManager.Instance.Addcoin(2, UIConfirmationBoxsc.intance.arena_scores, "邮件获得");
						InventoryManager.Instance.Addcoin(1, UIConfirmationBoxsc.intance.crystals, "邮件获得");

						// Remove before Add, so a mail that is already recorded gets true without
						// Dictionary.Add throwing on a duplicate key. The cast to int keeps only
						// the low 32 bits of the ulong id.
						intance.islingqu.Remove((int)m);
						intance.islingqu.Add((int)m, true);
						UIDialogBoxButton_lingqujiangli.intance.Closedialog();
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
			}
		}
	}

	//竞技场关卡结束 49
	public IEnumerator requestArena_Chapter_Finish(int jieshu)
	{
		// Reports arena chapter jieshu with command 49 and reply 50. Time is frozen until the
		// reply. Only the branch where the transfer succeeded sets timeScale back to 1; the
		// network-error branch only shows a tip.
		Time.timeScale = 0;
		test.intance.Loading_Screenshow();

		A8_CMD a8 = new A8_CMD();

		Arena_Chapter_Finish_r_Parameter Arena_Chapter_Finish_r = new Arena_Chapter_Finish_r_Parameter();
		Arena_Chapter_Finish_r.chapter_id = (uint)jieshu;

		Byte[] buffer = GetA8_CMD(ref a8, 49, Serialize_a<Arena_Chapter_Finish_r_Parameter>(ref Arena_Chapter_Finish_r));
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，这次的分数不会算数。。","");
		}
		else{
			Time.timeScale = 1;
			test.intance.Loading_Screenunshow();
			A8_CMD rec_cmd = DT<A8_CMD>(getData.bytes);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
				Debug.Log("cmd_result"+rec_c.cmd_result);
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==50)
					{
						Arena_Chapter_Finish_a_Parameter Arena_Chapter_Finish_a = DT<Arena_Chapter_Finish_a_Parameter>(rec_c.cmd_parameter);
						StartCoroutine(LevelEnd.instance.CompleteLevel());

						Debug.Log("chapter_id"+Arena_Chapter_Finish_a.chapter_id);
						Debug.Log("arena_scoresarena_scoresarena_scoresarena_scoresarena_scores"+Arena_Chapter_Finish_a.chapter_reward.arena_scores);
						Debug.Log("coins"+Arena_Chapter_Finish_a.chapter_reward.coins);
						Debug.Log("crystals"+Arena_Chapter_Finish_a.chapter_reward.crystals);

                        #region  Dc通关
                        int xiaoGuan = Singleton<ObjectivesManager>.Instance.SelectedObjectiveNum;
                        // The analytics level id is the converted chapter times 100 plus the
                        // selected objective. A converted value of 3 with objective 2 gives 302.
                        int level_ID = test.intance.GuanKaZhuanHuan(test.intance.levelID_forline[Singleton<GameProgression>.Instance.GetCurrentLevel()])*100+xiaoGuan;
                        var tempString = "complete," + level_ID.ToString();
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("DCLevelCount", tempString);
                            }
                        }
                        #endregion
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
			}
		}
	}


	//关卡结束 39
	public IEnumerator requestcomEndLevel(int level,int m,uint p)
	{
		// Reports the end of a level with command 39 and reply 40: level id, score m and chapter
		// count p. Time is frozen while waiting. On a network error timeScale is set to 0 again
		// and only a tip is shown, and 1 is set back only when the transfer succeeds.
		Time.timeScale = 0;
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid=Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 39;
		
		LevelScore levelscore=new LevelScore();
		levelscore.level_id=level;
		Debug.Log("level is                    :"+level);
		levelscore.level_score=m;
		Debug.Log("m is                    :"+m);
		levelscore.chapter_count=p;
		Debug.Log("p is                    :"+p);
		
		EndLevel_r_Parameters EndLevel_r=new EndLevel_r_Parameters();
		EndLevel_r.level_score=levelscore;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,EndLevel_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			Time.timeScale = 0;
			test.intance.TipsScreenshow("您的网络不好，这次的分数不算。。","");
		}
		else{
			Time.timeScale = 1;
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==40)
					{


						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						EndLevel_a_Parameters EndLevel_a= Serializer.Deserialize<EndLevel_a_Parameters>(oo);
						StartCoroutine(LevelEnd.instance.CompleteLevel());


                        #region  yindao

						Debug.Log("now state:                  " + InventoryManager.Instance.GetotherData("NowTutorialState"));
						//yindao
						if(TutorialGameObject.Instance.TutorialLevelName == "Get Yourself Learned Part 1"&&InventoryManager.Instance.GetotherData("TutorialState")==1)
						{
							InventoryManager.Instance.SetotherData("TutorialState",3);
						}
						
						if(TutorialGameObject.Instance.TutorialLevelName == "EasyBounce"&&InventoryManager.Instance.GetotherData("TutorialState")==6)
						{
							InventoryManager.Instance.SetotherData("TutorialState",7);
						}

                        #endregion


						
						
						Debug.Log("chapter_count"+EndLevel_a.level_score.chapter_count);
						Debug.Log("level_id"+EndLevel_a.level_score.level_id);
						Debug.Log("level_score"+EndLevel_a.level_score.level_score);
						
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
				
			}
		}
		
		
	}

    #region friend

    //刷新好友 27
    public IEnumerator RequestFriend_recommand()
	{
		// Asks with command 27 for six recommended friends and handles reply 28. The search panel
		// is hidden before the request is sent.
		test.intance.Loading_Screenshow();
		FriendsScreenManager.intance.ForSearch.SetActive(false);
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid=Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 27;
		
		Friend_Recommand_r_Parameters Friend_Recommand_r=new Friend_Recommand_r_Parameters();
		Friend_Recommand_r.req_count = 6;
		
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Friend_Recommand_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能进入好友。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
                Debug.Log("cmd_result"+rec_c.cmd_result);
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==28)
					{
					byte[] buff = rec_c.cmd_parameter;
					System.IO.Stream oo=new System.IO.MemoryStream(buff);
					Friend_Recommand_a_Parameters Friend_Recommand_a= Serializer.Deserialize<Friend_Recommand_a_Parameters>(oo);
					
                        Debug.Log("Count" + Friend_Recommand_a.recommand_list.Count);

					// The three arrays are rebuilt together at the reply's size, so index i
					// describes the same player in all three. The icon id indexes
					// touxiangSpriteName, and the nickname is decoded as UTF-8, then shortened by
					// CutUsername.
					strhaoyou_add_touxiang=new string[Friend_Recommand_a.recommand_list.Count];
					strhaoyou_tuijian_nickname=new string[Friend_Recommand_a.recommand_list.Count];
					strhaoyou_tuijian_userid=new int[Friend_Recommand_a.recommand_list.Count];

					for(int mm=0;mm<Friend_Recommand_a.recommand_list.Count;mm++)
					{
						strhaoyou_add_touxiang[mm]=test.intance.touxiangSpriteName[Friend_Recommand_a.recommand_list[mm].icon_id];
							strhaoyou_tuijian_nickname[mm] = test.intance.CutUsername(Encoding.UTF8.GetString(Friend_Recommand_a.recommand_list[mm].nickname));
					strhaoyou_tuijian_userid[mm]=(int)Friend_Recommand_a.recommand_list[mm].user_id;
						
					}
						
                    // An empty list switches the friends screen to its no-results layout instead
                    // of paging.
                    if (Friend_Recommand_a.recommand_list.Count != 0)
						{
							FriendsScreenManager.intance.setpage(Friend_Recommand_a.recommand_list.Count);
							FriendsScreenManager.intance.haoyouliebiao();
						}
						else
						{
							FriendsScreenManager.intance.setupSelctlist();
							FriendsScreenManager.intance.pageShow_hasnoshuji();
						}
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
				
			}
		}
	}
	
	//添加好友 13
	public IEnumerator RequestFriend_invite_add(int friend_id,UILabel mm,UISprite button,GameObject unclick)
	{
		// Sends a friend request with command 13 and reply 14. The sender id goes in both the
		// envelope and the body. On success the button's label and sprite change, and its
		// BoxCollider is shrunk to zero, so it takes no more clicks.
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid=Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 13;
		
		Friend_Invite_r_Parameters Friend_Invite_r=new Friend_Invite_r_Parameters();
		Friend_Invite_r.user_id = userid;
		Friend_Invite_r.friend_id = (uint)friend_id;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Friend_Invite_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能发送好友申请。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
                Debug.Log("cmd_result"+rec_c.cmd_result);
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==14)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Friend_Invite_a_Parameters Friend_Invite_a= Serializer.Deserialize<Friend_Invite_a_Parameters>(oo);
						test.intance.TipsScreenshow("申请成功发送","");
						mm.text = "已申请";
						button.spriteName = "buttonBlueGrey";
						unclick.GetComponent<BoxCollider>().size = Vector3.zero;
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
				
			}
		}
	}

	// 好友交互 55
	public IEnumerator Requestfriend_interactive (int fri_id ,GameObject mm,GameObject cd,UILabel lable_cd)
	{
		// Sends stamina to a friend with command 55 and reply 56. On success mm is hidden, cd is
		// shown, and a countdown starts from 59 * 60 + 59 = 3599 seconds, the same value the label
		// shows as "59 : 59".
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		
		A8_CMD a8 = new A8_CMD();
		uint userid=Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		
		CMD cmd = new CMD();
		cmd.cmd_id = 55;
		
		Friend_Interactive_r_Parameter Friend_Interactive_r=new Friend_Interactive_r_Parameter();
		Friend_Interactive_r.friend_id = (uint)fri_id;
		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,Friend_Interactive_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，不能给好友发送体力。。","");
		}
		else{
			test.intance.Loading_Screenunshow();
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
                Debug.Log("cmd_result"+rec_c.cmd_result);
				if(rec_c.cmd_result==0)
				{
					if(rec_c.cmd_id==56)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						Friend_Interactive_a_Parameter Friend_Interactive_a= Serializer.Deserialize<Friend_Interactive_a_Parameter>(oo);
						mm.SetActive (false);
						cd.SetActive (true);
						lable_cd.text = "59 : 59";
						StartCoroutine(FriendsxinxiPage.intance.Countdownm(59*60+59, lable_cd,mm));
						test.intance.TipsScreenshow("已成功发送体力","");
					}
				}
				else if(rec_c.cmd_result==21)
				{
					test.intance.TipsScreenshow("赠送次数达到上限","");
				}
				else
				{
					resultmaneger(rec_c.cmd_result);
				}
				
			}
		}
	}

    #endregion

    //进入关卡包含扫荡
    public IEnumerator requestcomEnterLevel(uint levelid,int assist_id,int dijigeguanka)
	{

		// Enters a level with command 37 and reply 38. dijigeguanka goes to level_id, levelid to
		// mode_level_id, and assist_id names the helping friend. where is cleared as soon as the
		// transfer succeeds, before the reply is parsed.
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;

		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
        Debug.Log("user_iduser_id" + userid);
        a8.user_id = userid;
		a8.key = device.Unique_id;

		CMD cmd = new CMD();
		cmd.cmd_id = 37;

		//把关卡、好友的id存储 上传

		EnterLevel_r_Parameters EnterLevel_r=new EnterLevel_r_Parameters();
		EnterLevel_r.level_id = (uint)dijigeguanka;//第几关
		EnterLevel_r.assist_id = (uint)assist_id;



        #region modeid
        
		EnterLevel_r.mode_level_id=levelid;
        #endregion


		System.IO.Stream parameters=new System.IO.MemoryStream();
		Serializer.Serialize(parameters,EnterLevel_r);
		parameters.Position = 0;
		int parameterslen = (int) parameters.Length;
		Byte[] p_buffer = new byte[parameterslen];
		parameters.Read(p_buffer, 0, parameterslen);
		cmd.cmd_parameter = p_buffer;
		a8.cmd_list.Add(cmd);
		
		
		System.IO.Stream streamA8 = new System.IO.MemoryStream();
		Serializer.Serialize<A8_CMD>(streamA8, a8);
		streamA8.Position = 0;
		var len = (int) streamA8.Length;
		byte[] buffer = new byte[len];
		streamA8.Read(buffer, 0, len);
		
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		if (getData.error != null&&!getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("您的网络不好，请连接网络。。","");
		}
		else{
			
			intance.where=string.Empty;
			test.intance.Loading_Screenunshow();
			
			System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++)
			{
				CMD rec_c=rec_cmd.cmd_list[i];
                Debug.Log(",,,,,,,,,,,,,,,,,,,,,,,,,,," + rec_c.cmd_result);
                if (rec_c.cmd_result == 0)
				{
					if(rec_c.cmd_id==38)
					{
						byte[] buff = rec_c.cmd_parameter;
						System.IO.Stream oo=new System.IO.MemoryStream(buff);
						EnterLevel_a_Parameters EnterLevel_a= Serializer.Deserialize<EnterLevel_a_Parameters>(oo);
						
                        Debug.Log("commonlevel_id..................." + EnterLevel_a.level_id);
                        Debug.Log("commonstrlength_cost.............." + EnterLevel_a.strlength_cost);
                        Debug.Log("commonstrlength_left..............." + EnterLevel_a.strlength_left);
                        Debug.Log("commonstrlength_left............." + EnterLevel_a.assist_left);

						//yindao
						int tempInt = (int)InventoryManager.Instance.GetotherData("TutorialState");
                        
						
                        #region  DC
                        
                        int xiaoGuan = Singleton<ObjectivesManager>.Instance.SelectedObjectiveNum;
                        // Sends the analytics begin event, using the converted level number times
                        // 100 plus the objective, as the arena finish event does.
                        int level_ID = test.intance.GuanKaZhuanHuan(dijigeguanka) * 100 + xiaoGuan;
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("DCLevelCount", "begin," + level_ID.ToString());
                            }
                        }


                        #endregion


						// The level only starts after a successful reply 38. A failed reply leaves
						// the player on the selection screen with an error shown.
						LevelSelectScreen.instance.GogoLevelnow(0);
						
					}
				}
				else
				{
					intance.resultmaneger(rec_c.cmd_result);
				}
			}
		}

	}


    #region 扫荡购买

    //逻辑购买字符串款
    public void PurchaseCompleted(int amountAwarded)//amount购买数量
    {


        // Shows how much was granted. buy_what picks crystals or coins for the message, and any
        // other value gives an empty message, though the dialog still opens. "#,#" groups digits,
        // so 6600 shows as "6,600" with the current culture's separator, while 0 or less shows
        // nothing.
        if (amountAwarded > 0)
        {
            string message = string.Empty;
            if (intance.buy_what.Equals("Zuanshi"))//zuanshi
            {
                message = string.Format(Localization.Localize("GotNotesFormat"), amountAwarded.ToString("#,#"), "钻石");
                Debug.Log("GlobalMethod.Instance.m_ShouChongState-------------------------------->" + GlobalMethod.Instance.m_ShouChongState);
                // The first crystal purchase moves the first-charge state from 0 to 1 and raises
                // the button-change event.
                if (GlobalMethod.Instance.m_ShouChongState == 0)
                {
                    GlobalMethod.Instance.m_ShouChongState = 1;
                    EventManager.RaiseOnChangeShouChongButton();
                }

            }
            else if (intance.buy_what.Equals("Coins"))//coins
            {
                message = string.Format(Localization.Localize("GotNotesFormat"), amountAwarded.ToString("#,#"), "金币");
            }
            Singleton<UIManager>.Instance.ShowDialog(message, "AcceptButton", null, null, (int selectedValue) =>
            {
                Singleton<UISoundPlayer>.Instance.PlayConfirm();
            });
        }
    }
    #endregion

    #region tools

    public void Get_userid(ref A8_CMD a)
    {
        // Fills the envelope header with the current user id and the device key, as the hand-built
        // requests do.
        a.user_id = Singleton<BackendInterface>.Instance.GetUserID();
        a.key = Load1.intance.key;
    }

    public byte[] GetA8_CMD(ref A8_CMD a,uint cmd_id,byte[] para)
    {
        // Appends one command to a. Each call adds another entry, so callers pass a new A8_CMD
        // every time.
        Get_userid(ref a);
        CMD c = new CMD();
        c.cmd_id = cmd_id;
        c.cmd_parameter = para;
        a.cmd_list.Add(c);
        return Serialize_a<A8_CMD>(ref a);
    }

    public byte[] Serialize_a <T>(ref T t)
    {
        // Returns the protobuf bytes of t. The position reset is needed because the stream is left
        // at its end after writing.
        System.IO.Stream temp = new System.IO.MemoryStream();
        Serializer.Serialize<T>(temp, t);
        temp.Position = 0;
        var len = (int)temp.Length;
        byte[] tt = new byte[len];
        temp.Read(tt, 0, len);
        return tt;
    }

    public void Getdataerror(WWW w)
    {
        Debug.Log(w.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
        test.intance.TipsScreenshow("您的网络不好，请连接网络。。", "");
    }

    public T DT<T>(byte[] o)
    {
        // Reads a T from a byte array, the reverse of Serialize_a.
        System.IO.Stream temp = new System.IO.MemoryStream(o);
        return Serializer.Deserialize<T>(temp);
    }

    public T GetResult<T>(int size, ref A8_CMD a8, uint commandid)
    {
        // Returns the parameter of the last command with this id that succeeded. If none matched,
        // a null array reaches DT, so callers check checherror for 0 first.
        byte[] temp = null;
        for (int i = 0; i < size; i++)
        {
            CMD c = a8.cmd_list[i];            
            if (c.cmd_id == commandid && c.cmd_result==0)
            {
                temp = c.cmd_parameter;
            }
        }
        return DT<T>(temp);
    }

    public int checherror(int size, ref A8_CMD a8, uint commandid)
    {
        // Returns the result code of the last command with this id, or 0 when there is none. Every
        // failing match is passed to resultmaneger as it is found.
        byte[] temp = null;
        int error=0;
        for (int i = 0; i < size; i++)
        {
            CMD c = a8.cmd_list[i];
            if (c.cmd_id == commandid)
            {
                if (c.cmd_result == 0)
                {
                    temp = c.cmd_parameter;
                    error = 0;
                }
                else
                {
                    intance.resultmaneger(c.cmd_result);
                    error = (int)c.cmd_result;
                }
            }
        }
        return error;
    }
    #endregion

    #region Buy_Crystal

    public IEnumerator requestcrystal(string name,uint m)
    {
        // Confirms a purchase with command 7 and reply 8, sending order number name and goods id
        // m. Goods 14 gets the same week-card handling as requestbuy_Goods. Other goods add the
        // second item_list field to currency 1 and report it through PurchaseCompleted.
        test.intance.Loading_Screenshow();

        A8_CMD a8 = new A8_CMD();

        Crystal_r_Parameters Crystal_r = new Crystal_r_Parameters();
        Crystal_r.goods_id = m;
        Crystal_r.order_num = name;

        Byte[] buffer = GetA8_CMD(ref a8, 7, Serialize_a<Crystal_r_Parameters>(ref Crystal_r));
        WWW getData = new WWW(Load1.intance.url, buffer);

        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty))
        {
            Getdataerror(getData);
        }
        else
        {
            test.intance.Loading_Screenunshow();
            A8_CMD rec_cmd = DT<A8_CMD>(getData.bytes);
            int cmd_size = rec_cmd.cmd_list.Count;

            if (checherror(cmd_size, ref rec_cmd, 8) == 0)
            {
                 

                Crystal_a_Parameters mailreada = GetResult<Crystal_a_Parameters>(cmd_size, ref rec_cmd, 8);
                Debug.Log("**********************" + mailreada.goods_id);

                if (mailreada.goods_id == 14)
                {
                    Singleton<UIManager>.Instance.ShowDialog(Localization.Localize("weekcard_buysuccessful"), "AcceptButton", null, null, (int selectedValue) =>
                    {
                        Singleton<UISoundPlayer>.Instance.PlayConfirm();
                    });
                    intance.GetZhoukabuy = true;
                    intance.GetZhoukadays = 1;
                    intance.buy_Zuanshi = true;
                    
                    Singleton<InventoryManager>.Instance.Addcoin(1, 120, "周卡");
                    intance.Zhoukaleft_days = 7;
                    Zhoukascript.intance.isfresh = true;
                    if (GlobalMethod.Instance.m_ShouChongState == 0)
                    {
                        GlobalMethod.Instance.m_ShouChongState = 1;
                        EventManager.RaiseOnChangeShouChongButton();
                    }
                }
                else
                {
                    InventoryManager.Instance.Addcoin(1, int.Parse(GM.intance.goodsKey[(int)mailreada.goods_id].item_list.Split(',')[1]), "人民币兑换");
                    intance.PurchaseCompleted(int.Parse(GM.intance.goodsKey[(int)mailreada.goods_id].item_list.Split(',')[1]));
                }
            }
            else
            {
                intance.resultmaneger((uint)checherror(cmd_size, ref rec_cmd, 8));
            }
        }
    }

    public uint Get_goodid(string name)
    {
        // Maps store product identifier strings to goods ids: four crystal packs to 5 to 8 and the
        // week card to 14. Any other name returns 0.
        uint t = 0;
        if (name.Equals("com.jalrerix.knightmare2.crystal60"))
        {
            t = 5;
        }
        else if (name.Equals("com.jalrerix.knightmare2.crystal190"))
        {
            t = 6;

        }
        else if (name.Equals("com.jalrerix.knightmare2.zuanshi750"))
        {
            t = 7;

        }
        else if (name.Equals("com.jalrerix.knightmare2.crystal1130"))
        {
            t = 8;

        }
        else if (name.Equals("com.jalrerix.knightmare2.zhouka"))
        {
            t = 14;

        }

        return t;
    }

    #endregion



}
