/*
 * Three coroutines each build a UserInfo, post it through Send as an A8_CMD to the Load1 url and
 * wait for the reply. Succeeded reports network errors through Register and otherwise asks
 * CheckResult for the reply id, which is one above the request id. Only a user-info reply for the
 * player's own id is applied locally.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using com.elvodor.model;

//用户信息：查询、头像、昵称，参数和回复都是UserInfo
public class Updateuserinfo : MonoBehaviour {

	//查询用户信息 25
	public static IEnumerator requestUserInfo(int id)
	{
		UserInfo ui = new UserInfo();
		// The int is cast to uint unchecked, so -1 becomes 4294967295.
		ui.user_id = (uint)id;
		WWW getData = Send(25, ui);
		yield return getData;
		byte[] param = null;
		if (Succeeded(getData, 26, ref param))
		{
			UserInfo info = Register.intance.DT<UserInfo>(param);
			//自己的信息刷新本地
			if (info.user_id == BackendInterface.Instance.GetUserID())
			{
				BackendInterface.Instance.SetUserInfo(info);
			}
		}
	}

	//更新头像 19
	public static IEnumerator requestUpdateicon(uint icon)
	{
		UserInfo ui = new UserInfo();
		ui.user_id = BackendInterface.Instance.GetUserID();
		ui.icon_id = (int)icon;
		WWW getData = Send(19, ui);
		yield return getData;
		byte[] param = null;
		// The result is ignored; a failure code is still reported inside CheckResult.
		Succeeded(getData, 20, ref param);
	}

	//更新昵称 15，通过后通知BaseInformation
	public static IEnumerator requestUpdateName(string name)
	{
		UserInfo ui = new UserInfo();
		ui.user_id = BackendInterface.Instance.GetUserID();
		// Sent as UTF-8 bytes, so a name of two CJK characters takes six bytes.
		ui.nickname = Encoding.UTF8.GetBytes(name);
		WWW getData = Send(15, ui);
		yield return getData;
		byte[] param = null;
		if (Succeeded(getData, 16, ref param))
		{
			EventManager.RaiseOnCallBackSuccess();
		}
	}

	private static WWW Send(uint cmd_id, UserInfo ui)
	{
		A8_CMD a8 = new A8_CMD();
		return new WWW(Load1.intance.url, Register.intance.GetA8_CMD(ref a8, cmd_id, Register.intance.Serialize_a<UserInfo>(ref ui)));
	}

	private static bool Succeeded(WWW getData, uint cmd_id, ref byte[] param)
	{
		if (getData.error != null && !getData.error.Equals(string.Empty))
		{
			Register.intance.Getdataerror(getData);
			return false;
		}
		// Any nonzero result, including -1 for a missing reply, counts as failure.
		return BackendInterface.Instance.CheckResult(getData.bytes, cmd_id, ref param) == 0;
	}
}
