/*
 * Keeps the login state and the save sync with the server. Start runs table setup and launches
 * Register's login coroutine with the stored id. SetUserInfo takes a UserInfo (requestUserInfo
 * passes the player's own), unpacks the save and the daily data into InventoryManager, TimeManager
 * and Register, and marks the user logged in. SaveGameState then packs a save and the pending
 * transactions into one A8_CMD and posts it. On the reply it either merges the server's save or
 * marks the save done, and it clears transactions only when their own command succeeds.
 * CheckResult is the reply parser that the other requests share.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using JsonFx.Json;
using com.elvodor.model;

//服务器接口：用户id、登陆数据、存档同步
public class BackendInterface : Singleton<BackendInterface>
{
	/// <summary>
	/// Set only by SetUserInfo and never cleared here, so saves are refused until a UserInfo has
	/// been applied.
	/// </summary>
	private bool loggedIn;
	/// <summary>
	/// True from SaveGameState until the reply or the error arrives, so CanSaveGameState blocks a
	/// second upload in the meantime; SaveGameState itself does not check it.
	/// </summary>
	private bool saving;

	//在载入场景里读表（登陆后验证穿戴要用道具表），再用保存的id登陆，都在关卡选择读存档之前；服务器不认识这个id时Register先注册再登陆
	void Start()
	{
		GM.intance.Awake_GM();
		Register.intance.StartCoroutine(Register.intance.requestlogin(GetUserID()));
	}

	//登陆后是存档里的id，之前是注册时保存的id
	public uint GetUserID()
	{
		uint id = InventoryManager.Instance.GetUserID();
		// Falls back to the stored key while no save with an id is loaded; PlayerPrefs.GetInt
		// gives 0 when the key is missing, so the result is then 0.
		return id != 0 ? id : (uint)PlayerPrefs.GetInt("self_rankuser_id");
	}

	//登陆数据
	public void SetUserInfo(UserInfo ui)
	{
		// An absent user_bin gives a fresh, empty save rather than deserializing null.
		KnightmareSaveData s = ui.user_bin == null ? new KnightmareSaveData() : Serializer.Deserialize<KnightmareSaveData>(new MemoryStream(ui.user_bin));
		InventoryManager.Instance.InitFromUserinfo(s, ui);
		loggedIn = true;

		//体力和竞技场体力，竞技场体力今天的购买次数
		TimeManager.tilizhi_PVE = (int)ui.comm_strlength_info.cur_strlength;
		TimeManager.tilizhi = (int)ui.arena_strlength_info.cur_strlength;
		InventoryManager.Instance.SetotherData("strlength_buy_count", ui.arena_strlength_info.strlength_buy_count);

		//今天是否已签到，连续签到的天数
		Register.intance.isqiandao = ui.daily_sign.today_signed == 1 ? "yiqiandao" : "haimeiyouqiandao";
		Register.intance.lianxuqiandao = (int)ui.daily_sign.signed_days;

		//免费奖励：活动3～6，状态2是已领取
		Register.intance.viewYoumi = new bool[] { true, true, true, true };
		foreach (ActivityInfo ai in ui.activity_info)
		{
			if (ai.activity_id >= 3 && ai.activity_id <= 6)
			{
				Register.intance.viewYoumi[ai.activity_id - 3] = ai.activity_status != 2;
			}
		}
	}

	//回复里找cmdId：成功时交出cmd_parameter并返回0，失败时提示并返回cmd_result，没有时返回-1
	public int CheckResult(byte[] body, uint cmdId, ref byte[] param)
	{
		// The whole body is parsed as one A8_CMD and the first command with the matching id
		// decides. param is written only on success, and it may still be null there if that
		// command carried no parameter.
		A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(new MemoryStream(body));
		for (int i = 0; i < rec_cmd.cmd_list.Count; i++)
		{
			CMD rec_c = rec_cmd.cmd_list[i];
			if (rec_c.cmd_id == cmdId)
			{
				if (rec_c.cmd_result != 0)
				{
					Register.intance.resultmaneger(rec_c.cmd_result);
					return (int)rec_c.cmd_result;
				}
				param = rec_c.cmd_parameter;
				return 0;
			}
		}
		return -1;
	}

	public bool CanSaveGameState()
	{
		return loggedIn && !saving;
	}

	//force：不带成就和进度的存档；merge：服务器的存档较新时取回它的成就和进度
	public void SaveGameState(bool force, bool merge)
	{
		// Set before the coroutine starts, so a caller checking CanSaveGameState right afterwards
		// already sees the upload in progress.
		saving = true;
		StartCoroutine(SaveToNet(force ? InventoryManager.Instance.GetForceData() : InventoryManager.Instance.GetSaveData(), merge));
	}

	public void ForceSaveGameState()
	{
		if (loggedIn)
		{
			SaveGameState(true, true);
		}
	}

	//存档 17，交易记录 67
	private IEnumerator SaveToNet(KnightmareSaveData data, bool merge)
	{
		UpdateTrans_r_Parameter trans = new UpdateTrans_r_Parameter();
		// Transactions come back as a JSON array of objects with field, change, currency and
		// amount keys; an empty field maps to 0 instead of being hashed.
		object[] list = new JsonReader(InventoryManager.Instance.SerializeTransactions()).Deserialize<object[]>();
		foreach (Dictionary<string, object> t in list)
		{
			KnightmareTrans kt = new KnightmareTrans();
			string field = (string)t["field"];
			kt.field = field == string.Empty ? 0 : field.get_liner_hash();
			kt.change = Convert.ToInt32(t["change"]);
			kt.currency = ((string)t["currency"]).get_liner_hash();
			// Read as a 64-bit number and wrapped into uint without an overflow check, so an
			// amount of -1 becomes 4294967295.
			kt.amount = unchecked((uint)Convert.ToInt64(t["amount"]));
			trans.translist.Add(kt);
		}

		A8_CMD a8 = new A8_CMD();
		// Both commands go into the same A8_CMD, the save as 17 first and the transactions as 67
		// second; the buffer returned by the second call is what gets posted.
		Register.intance.GetA8_CMD(ref a8, 17, Register.intance.Serialize_a<KnightmareSaveData>(ref data));
		byte[] buffer = Register.intance.GetA8_CMD(ref a8, 67, Register.intance.Serialize_a<UpdateTrans_r_Parameter>(ref trans));
		WWW getData = new WWW(Load1.intance.url, buffer);
		yield return getData;
		// Cleared before the error check so that a failed request never blocks later saves.
		saving = false;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			yield break;
		}

		byte[] param = null;
		// Replies 18 and 68 are checked separately. A merge with a returned save replaces local
		// progress through FromNetData. Without merge, or without a returned save, the save is
		// only reported as done.
		if (CheckResult(getData.bytes, 18, ref param) == 0)
		{
			if (merge && param != null)
			{
				InventoryManager.Instance.FromNetData(Serializer.Deserialize<KnightmareSaveData>(new MemoryStream(param)));
			}
			else
			{
				InventoryManager.Instance.NetworkSaveCompletedWithoutUpdates();
			}
		}
		if (CheckResult(getData.bytes, 68, ref param) == 0)
		{
			// Cleared only when reply 68 succeeds, so after a failed upload the same transactions
			// go out again with the next save.
			InventoryManager.Instance.ClearTransactions();
		}
	}
}
