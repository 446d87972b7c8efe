/*
 * Static coroutines that talk to the game server for the arena level (fixed level id 888) and for
 * strength recovery. Each one shows the loading screen, serializes one parameter message into a
 * CMD, packs that into an A8_CMD envelope with the user id and Load1's key, POSTs it to
 * Load1.intance.url and then walks the reply's command list. A zero cmd_result whose id is the
 * request id plus one is decoded and acted on, and any nonzero result goes to
 * Register.intance.resultmaneger. requestRank fills the static parallel arrays that hold the
 * leaderboard rows, and all the coroutines must be started with StartCoroutine from some
 * MonoBehaviour.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using com.elvodor.model;
using ProtoBuf;
using UnityEngine;

public class Jingjichang : MonoBehaviour
{
	private void Start()
	{
		Jingjichang.intance = this;
	}

	/// <summary>
	/// Sends command 47 with t as recover_count and level as level_id; on the command-48 reply it
	/// only logs the values and opens and then closes the UIDialogBoxButton_changeName_quan dialog.
	/// </summary>
	public static IEnumerator requestStrlengthrecover(int t, int level)
	{
		test.intance.Loading_Screenshow();
		// DeviceInfo only carries Load1.intance.key here; its Unique_id is copied straight into
		// the envelope key.
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		A8_CMD a8 = new A8_CMD();
		// The user id is read fresh on each request and sent as the envelope's user_id.
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 47U;
		Strlength_Recover_r_Parameter Strlength_Recover_r = new Strlength_Recover_r_Parameter();
		Strlength_Recover_r.recover_count = (uint)t;
		Strlength_Recover_r.level_id = (uint)level;
		Stream parameters = new MemoryStream();
		Serializer.Serialize<Strlength_Recover_r_Parameter>(parameters, Strlength_Recover_r);
		// Position must return to 0 after Serialize, which leaves the stream at its end; without
		// this reset Read would copy nothing into the buffer.
		parameters.Position = 0L;
		// The buffer is sized to the whole stream, so a 6-byte message gives a 6-byte array.
		int iMemSize = (int)parameters.Length;
		byte[] bytes = new byte[iMemSize];
		parameters.Read(bytes, 0, iMemSize);
		cmd.cmd_parameter = bytes;
		a8.cmd_list.Add(cmd);
		// The envelope is serialized the same way, and its bytes become the body of the HTTP
		// request.
		Stream stream_a8 = new MemoryStream();
		Serializer.Serialize<A8_CMD>(stream_a8, a8);
		stream_a8.Position = 0L;
		int iAllocSize = (int)stream_a8.Length;
		byte[] allocByteArray = new byte[iAllocSize];
		stream_a8.Read(allocByteArray, 0, iAllocSize);
		// Passing a byte array makes WWW send a POST, and yielding it pauses the coroutine until
		// the response or an error arrives.
		WWW getData = new WWW(Load1.intance.url, allocByteArray);
		yield return getData;
		// A null or empty error counts as success; on failure only the tip dialog is shown and the
		// reply is not read.
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("您的网络不好，请连接网络。。", string.Empty);
		}
		else
		{
			// The loading screen is hidden only on this success path.
			test.intance.Loading_Screenunshow();
			Stream stream_rec = new MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			int i = 0;
			// Each command in the reply is handled in turn: a zero result with any other id is
			// skipped, and every nonzero result is passed to resultmaneger with "0".
			while (i < cmd_size)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				Debug.Log("cmd_result" + rec_c.cmd_result);
				if (rec_c.cmd_result == 0U)
				{
					// Only the matching reply id is decoded, by deserializing its cmd_parameter
					// bytes into the answer type.
					if (rec_c.cmd_id == 48U)
					{
						byte[] buff = rec_c.cmd_parameter;
						Stream oo = new MemoryStream(buff);
						Strlength_Recover_a_Parameter Strlength_Recover_a = Serializer.Deserialize<Strlength_Recover_a_Parameter>(oo);
						Debug.Log("recover_count" + Strlength_Recover_a.recover_count);
						Debug.Log("level_id" + Strlength_Recover_a.level_id);
						Debug.Log("coins" + Strlength_Recover_a.recover_cost.coins);
						Debug.Log("crystals" + Strlength_Recover_a.recover_cost.crystals);
						Debug.Log("scores" + Strlength_Recover_a.recover_cost.scores);
						// showdialog is followed at once by Closethescreen on the same instance.
						UIDialogBoxButton_changeName_quan.intance.showdialog();
						UIDialogBoxButton_changeName_quan.intance.Closethescreen();
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
				i++;
			}
		}
		yield break;
	}

	/// <summary>
	/// Waits 0.15 seconds and then calls AchievementScreenManagersc.intance.resetPage, so the reset
	/// runs on a later frame than the one that started the coroutine.
	/// </summary>
	public static IEnumerator waitfresh()
	{
		yield return new WaitForSeconds(0.15f);
		AchievementScreenManagersc.intance.resetPage();
		yield break;
	}

	/// <summary>
	/// Sends command 37 to enter the arena level; on the command-38 reply it spends one unit of
	/// TimeManager.tilizhi and starts the tournament.
	/// </summary>
	public static IEnumerator requestEnterLevel()
	{
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 37U;
		EnterLevel_r_Parameters EnterLevel_r = new EnterLevel_r_Parameters();
		// Level 888 is hard-coded in every arena request in this class, so all of them address the
		// same level.
		EnterLevel_r.level_id = 888U;
		Stream parameters = new MemoryStream();
		Serializer.Serialize<EnterLevel_r_Parameters>(parameters, EnterLevel_r);
		parameters.Position = 0L;
		int iMemSize = (int)parameters.Length;
		byte[] bytes = new byte[iMemSize];
		parameters.Read(bytes, 0, iMemSize);
		cmd.cmd_parameter = bytes;
		a8.cmd_list.Add(cmd);
		Stream stream_a8 = new MemoryStream();
		Serializer.Serialize<A8_CMD>(stream_a8, a8);
		stream_a8.Position = 0L;
		int iAllocSize = (int)stream_a8.Length;
		byte[] allocByteArray = new byte[iAllocSize];
		stream_a8.Read(allocByteArray, 0, iAllocSize);
		WWW getData = new WWW(Load1.intance.url, allocByteArray);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("您的网络不好，请连接网络。。", string.Empty);
		}
		else
		{
			test.intance.Loading_Screenunshow();
			Stream stream_rec = new MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			int i = 0;
			while (i < cmd_size)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				if (rec_c.cmd_result == 0U)
				{
					if (rec_c.cmd_id == 38U)
					{
						Debug.Log("cmd_resultcmd_resultcmd_resultcmd_result" + rec_c.cmd_result);
						byte[] buff = rec_c.cmd_parameter;
						Stream oo = new MemoryStream(buff);
						EnterLevel_a_Parameters EnterLevel_a = Serializer.Deserialize<EnterLevel_a_Parameters>(oo);
						// tilizhi is decremented locally by one rather than set from
						// strlength_left, which is only logged.
						TimeManager.tilizhi--;
						test.intance.haoyouxiezhuT = false;
						// SetSaveID(101) and the TournamentIndex reset both happen before
						// PlayNextLevel, so that call sees the new save id and index 0.
						test.intance.SetSaveID(101);
						Singleton<TournamentManager>.Instance.TournamentIndex = 0;
						Singleton<TournamentManager>.Instance.PlayNextLevel();
						Debug.Log("jingjichanglevel_id" + EnterLevel_a.level_id);
						Debug.Log("jingjichangstrlength_cost" + EnterLevel_a.strlength_cost);
						Debug.Log("jingjichangstrlength_left" + EnterLevel_a.strlength_left);
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
				i++;
			}
		}
		yield break;
	}

	/// <summary>
	/// Sends command 45 with fuhuocishu as revive_count; on the command-46 reply it reports the
	/// crystal cost to the Android activity and accepts the continue dialog.
	/// </summary>
	public static IEnumerator requestRevive(int fuhuocishu)
	{
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 45U;
		Arena_Revive_r_Parameters Arena_Revive_r = new Arena_Revive_r_Parameters();
		// The cast to uint wraps negatives, so -1 would be sent as 4294967295; fuhuocishu is
		// expected to be zero or more.
		Arena_Revive_r.revive_count = (uint)fuhuocishu;
		Arena_Revive_r.level_id = 888U;
		Stream parameters = new MemoryStream();
		Serializer.Serialize<Arena_Revive_r_Parameters>(parameters, Arena_Revive_r);
		parameters.Position = 0L;
		int iMemSize = (int)parameters.Length;
		byte[] bytes = new byte[iMemSize];
		parameters.Read(bytes, 0, iMemSize);
		cmd.cmd_parameter = bytes;
		a8.cmd_list.Add(cmd);
		Stream stream_a8 = new MemoryStream();
		Serializer.Serialize<A8_CMD>(stream_a8, a8);
		stream_a8.Position = 0L;
		int iAllocSize = (int)stream_a8.Length;
		byte[] allocByteArray = new byte[iAllocSize];
		stream_a8.Read(allocByteArray, 0, iAllocSize);
		WWW getData = new WWW(Load1.intance.url, allocByteArray);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("由于您的网络不好，这次操作不成功。。", string.Empty);
		}
		else
		{
			test.intance.Loading_Screenunshow();
			Stream stream_rec = new MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			int i = 0;
			while (i < cmd_size)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				Debug.Log("cmd_result" + rec_c.cmd_result);
				if (rec_c.cmd_result == 0U)
				{
					if (rec_c.cmd_id == 46U)
					{
						byte[] buff = rec_c.cmd_parameter;
						Stream oo = new MemoryStream(buff);
						Arena_Revive_a_Parameters Arena_Revive_a = Serializer.Deserialize<Arena_Revive_a_Parameters>(oo);
						Debug.Log("revive_count" + Arena_Revive_a.revive_count);
						Debug.Log("revive_cost.crystals" + Arena_Revive_a.revive_cost.crystals);
						// The report is a fixed label, the crystal cost and GetWalletZuan minus
						// that cost, joined by commas; a wallet of 100 and a cost of 20 end the
						// string with 20,80.
						string tempString = string.Concat(new string[]
						{
							"竞技场复活,钻石,",
							Arena_Revive_a.revive_cost.crystals.ToString(),
							",",
							(Singleton<InventoryManager>.Instance.GetWalletZuan() - Arena_Revive_a.revive_cost.crystals).ToString()
						});
						// The string reaches the BuyItem method of UnityPlayer.currentActivity
						// through the Java bridge, and the using blocks dispose both Java handles.
						using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						{
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
							{
								jo.Call("BuyItem", new object[]
								{
									tempString
								});
							}
						}
						Debug.Log("第" + fuhuocishu.ToString() + "次竞技场复活");
						Debug.Log("============================>" + (Singleton<InventoryManager>.Instance.GetWalletZuan() - Arena_Revive_a.revive_cost.crystals));
						// testAccept runs only after a successful reply and after the report.
						TournamentContinueDialog.intance.testAccept();
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
				i++;
			}
		}
		yield break;
	}

	/// <summary>
	/// Requests leaderboard rows 1 to 50 for the arena level with friend_rank 0 (command 9); on the
	/// command-10 reply it stores the player's own entry in PlayerPrefs and the listed rows in the
	/// static arrays.
	/// </summary>
	public static IEnumerator requestRank()
	{
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 9U;
		Rank_r_Parameters Rank_r = new Rank_r_Parameters();
		Rank_r.level_id = 888U;
		Rank_r.rank_from = 1U;
		Rank_r.rank_to = 50U;
		Rank_r.friend_rank = 0U;
		Stream parameters = new MemoryStream();
		Serializer.Serialize<Rank_r_Parameters>(parameters, Rank_r);
		parameters.Position = 0L;
		int iMemSize = (int)parameters.Length;
		byte[] bytes = new byte[iMemSize];
		parameters.Read(bytes, 0, iMemSize);
		cmd.cmd_parameter = bytes;
		a8.cmd_list.Add(cmd);
		Stream stream_a8 = new MemoryStream();
		Serializer.Serialize<A8_CMD>(stream_a8, a8);
		stream_a8.Position = 0L;
		int iAllocSize = (int)stream_a8.Length;
		byte[] allocByteArray = new byte[iAllocSize];
		stream_a8.Read(allocByteArray, 0, iAllocSize);
		WWW getData = new WWW(Load1.intance.url, allocByteArray);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			test.intance.TipsScreenshow("您的网络不好，请连接网络。。", string.Empty);
		}
		else
		{
			Stream stream_rec = new MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			// Here the loading screen is hidden after the reply is deserialized rather than
			// before.
			test.intance.Loading_Screenunshow();
			int cmd_size = rec_cmd.cmd_list.Count;
			int i = 0;
			while (i < cmd_size)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				Debug.Log("cmd_result" + rec_c.cmd_result);
				if (rec_c.cmd_result == 0U)
				{
					if (rec_c.cmd_id == 10U)
					{
						byte[] buff = rec_c.cmd_parameter;
						Stream oo = new MemoryStream(buff);
						Rank_a_Parameters Rank_a = Serializer.Deserialize<Rank_a_Parameters>(oo);
						// The keys for the player's own entry all start with self_rank, and the
						// chapter count and user id are cast to int for PlayerPrefs.
						PlayerPrefs.SetInt("self_rankchapter_count", (int)Rank_a.self_rank.chapter_count);
						PlayerPrefs.SetInt("self_rankuser_id", (int)Rank_a.self_rank.user_id);
						PlayerPrefs.SetInt("self_ranklevel_score", Rank_a.self_rank.level_score);
						// Both 0 and -1 are saved as 0, so -1 gives 0 and 7 gives 7, and readers
						// see one value for either case.
						if (Rank_a.self_rank.rank_index == 0 || Rank_a.self_rank.rank_index == -1)
						{
							PlayerPrefs.SetInt("self_rankrank_index", 0);
						}
						else
						{
							PlayerPrefs.SetInt("self_rankrank_index", Rank_a.self_rank.rank_index);
						}
						PlayerPrefs.SetInt("self_rankicon_id", Rank_a.self_rank.icon_id);
						// A null or empty own nickname is saved as an empty string; otherwise the
						// bytes are decoded as UTF-8.
						if (Rank_a.self_rank.nickname == null || Encoding.Default.GetString(Rank_a.self_rank.nickname).Equals(string.Empty))
						{
							PlayerPrefs.SetString("self_ranknick_name", string.Empty);
						}
						else
						{
							PlayerPrefs.SetString("self_ranknick_name", Encoding.UTF8.GetString(Rank_a.self_rank.nickname));
						}
						// All five arrays are reallocated to the reply's row count, so index u in
						// each refers to the same row, and an empty list leaves every array empty.
						AchievementScreenManagersc.friendsCount = Rank_a.rank_list.Count;
						Jingjichang.user_id = new int[Rank_a.rank_list.Count];
						Jingjichang.chapter_count = new int[Rank_a.rank_list.Count];
						Jingjichang.level_score = new int[Rank_a.rank_list.Count];
						Jingjichang.icon_id = new int[Rank_a.rank_list.Count];
						Jingjichang.nick_name = new string[Rank_a.rank_list.Count];
						int u = 0;
						while (u < Rank_a.rank_list.Count)
						{
							// Rows whose nickname is null or zero-length get the fixed placeholder
							// "匿名" instead of an empty name.
							if (Rank_a.rank_list[u].nickname == null)
							{
								Jingjichang.nick_name[u] = "匿名";
							}
							else if (Rank_a.rank_list[u].nickname.Length == 0)
							{
								Jingjichang.nick_name[u] = "匿名";
							}
							else
							{
								Jingjichang.nick_name[u] = Encoding.UTF8.GetString(Rank_a.rank_list[u].nickname);
							}
							Jingjichang.icon_id[u] = Rank_a.rank_list[u].icon_id;
							Jingjichang.level_score[u] = Rank_a.rank_list[u].level_score;
							Jingjichang.chapter_count[u] = (int)Rank_a.rank_list[u].chapter_count;
							Jingjichang.user_id[u] = (int)Rank_a.rank_list[u].user_id;
							Debug.Log("user_id" + Rank_a.rank_list[u].user_id);
							Debug.Log("nick_name" + Rank_a.rank_list[u].nickname);
							Debug.Log("level_score" + Rank_a.rank_list[u].level_score);
							Debug.Log("icon_id" + Rank_a.rank_list[u].icon_id);
							Debug.Log("chapter_count" + Rank_a.rank_list[u].chapter_count);
							u++;
						}
						// The count and the loaded flag are set after the arrays are filled and
						// before Showpaihang, so the display reads complete data.
						Register.intance.paihangbangcount = Rank_a.rank_list.Count;
						Register.intance.isloadpaihangban = true;
						ShowDialogBoxButton_paihang.intance.Showpaihang();
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
				i++;
			}
		}
		yield break;
	}

	/// <summary>
	/// Submits score m and chapter count p for level 888 (command 39). On the command-40 reply it
	/// shows the tournament end, stores the returned score as arenaallscore and saves the rank by
	/// the same 0/-1 rule as requestRank.
	/// </summary>
	public static IEnumerator requestEndLevel(int m, uint p)
	{
		test.intance.Loading_Screenshow();
		DeviceInfo device = new DeviceInfo();
		device.Unique_id = Load1.intance.key;
		A8_CMD a8 = new A8_CMD();
		uint userid = Singleton<BackendInterface>.Instance.GetUserID();
		a8.user_id = userid;
		a8.key = device.Unique_id;
		CMD cmd = new CMD();
		cmd.cmd_id = 39U;
		// m and p travel inside a LevelScore with level_id 888, which EndLevel_r wraps.
		LevelScore levelscore = new LevelScore();
		levelscore.level_id = 888;
		levelscore.level_score = m;
		levelscore.chapter_count = p;
		EndLevel_r_Parameters EndLevel_r = new EndLevel_r_Parameters();
		EndLevel_r.level_score = levelscore;
		Stream parameters = new MemoryStream();
		Serializer.Serialize<EndLevel_r_Parameters>(parameters, EndLevel_r);
		parameters.Position = 0L;
		int iMemSize = (int)parameters.Length;
		byte[] bytes = new byte[iMemSize];
		parameters.Read(bytes, 0, iMemSize);
		cmd.cmd_parameter = bytes;
		a8.cmd_list.Add(cmd);
		Stream stream_a8 = new MemoryStream();
		Serializer.Serialize<A8_CMD>(stream_a8, a8);
		stream_a8.Position = 0L;
		int iAllocSize = (int)stream_a8.Length;
		byte[] allocByteArray = new byte[iAllocSize];
		stream_a8.Read(allocByteArray, 0, iAllocSize);
		WWW getData = new WWW(Load1.intance.url, allocByteArray);
		yield return getData;
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Debug.Log(getData.error);
			// On a network error only a tip is shown and no local score or rank is stored.
			test.intance.TipsScreenshow("由于您的网络不好，这次的分数不会算数。。", string.Empty);
		}
		else
		{
			test.intance.Loading_Screenunshow();
			Stream stream_rec = new MemoryStream(getData.bytes);
			A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
			int cmd_size = rec_cmd.cmd_list.Count;
			int i = 0;
			while (i < cmd_size)
			{
				CMD rec_c = rec_cmd.cmd_list[i];
				if (rec_c.cmd_result == 0U)
				{
					if (rec_c.cmd_id == 40U)
					{
						byte[] buff = rec_c.cmd_parameter;
						Stream oo = new MemoryStream(buff);
						EndLevel_a_Parameters EndLevel_a = Serializer.Deserialize<EndLevel_a_Parameters>(oo);
						// EndTournament_show runs before the score and the rank are stored.
						Singleton<TournamentManager>.Instance.EndTournament_show();
						Debug.Log("chapter_count" + EndLevel_a.level_score.chapter_count);
						Debug.Log("level_id" + EndLevel_a.level_score.level_id);
						Debug.Log("level_score" + EndLevel_a.level_score.level_score);
						// arenaallscore takes the score from the reply, not m.
						Singleton<InventoryManager>.Instance.SetotherData("arenaallscore", EndLevel_a.level_score.level_score);
						Debug.Log("level_scorerank_indexrank_index" + EndLevel_a.level_rank.rank_index);
						if (EndLevel_a.level_rank.rank_index == 0 || EndLevel_a.level_rank.rank_index == -1)
						{
							PlayerPrefs.SetInt("self_rankrank_index", 0);
						}
						else
						{
							PlayerPrefs.SetInt("self_rankrank_index", EndLevel_a.level_rank.rank_index);
						}
					}
				}
				else
				{
					Register.intance.resultmaneger(rec_c.cmd_result, "0");
				}
				i++;
			}
		}
		yield break;
	}

	/// <summary>
	/// Set in Start, so it stays null until a Jingjichang component has started.
	/// </summary>
	public static Jingjichang intance;

	public static bool vvT = false;

	/// <summary>
	/// Filled by requestRank; null until the first successful rank load.
	/// </summary>
	public static string[] nick_name;

	/// <summary>
	/// Parallel to nick_name: entry u of user_id, chapter_count, level_score and icon_id describes
	/// the same leaderboard row.
	/// </summary>
	public static int[] user_id;

	public static int[] chapter_count;

	public static int[] level_score;

	public static int[] icon_id;
}
