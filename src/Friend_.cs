/*
 * A Unity component whose static coroutines run the friend features against the game server:
 * listing friends, sending friend requests, listing and answering friend-request mail, and listing
 * and claiming stamina mail. Each coroutine wraps one protobuf-serialized command in an A8_CMD
 * envelope carrying the user id and device key, POSTs it to Load1.intance.url, and then walks the
 * returned command list. A non-zero result goes to Register.intance.resultmaneger, and a zero
 * result with the expected reply id is parsed. Parsed rows are stored in public static parallel
 * collections, which FriendsScreenManager reads by index. repailie and Tilirepailie drop one row
 * from those collections after the server confirms an action on it.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text;
using System.Collections;
using ProtoBuf;
using com.elvodor.model;
using System.Collections.Generic;


public class Friend_ : MonoBehaviour {
    /// <summary>
    /// Assigned in Start. None of the static coroutines here reads it, so they do not depend on the
    /// component having started.
    /// </summary>
    public static Friend_ intance;

    public static List<string> Friend_list_nick_name = new List<string>();//朋友邮件昵称
    /// <summary>
    /// This ArrayList and the other ArrayLists below are staging buffers. A mail-list reply is
    /// filtered into them first, then copied into the matching List, so a List is only rebuilt once
    /// the whole reply has been walked.
    /// </summary>
    public static ArrayList strFriend_list_nick_name = new ArrayList();
    /// <summary>
    /// These are sender ids of pending friend requests. The entry at index i belongs to the same
    /// request as Friend_Mail_id[i], Friend_list_nick_name[i] and strhaoyou_shenqing_touxiang[i].
    /// </summary>
    public static List<int> Friend_list_userid = new List<int>();
    public static ArrayList strFriend_list_userid = new ArrayList();
    /// <summary>
    /// These are the mail ids that requestdelmail_friend and requestreadmail_friend send to the
    /// server when a request row is declined or accepted.
    /// </summary>
    public static List<int> Friend_Mail_id = new List<int>();
    public static ArrayList strFriend_Mail_id = new ArrayList();
    /// <summary>
    /// Friendlistnickname, Friendlistuserid, Friendlast_login_timeeeeeeee and
    /// strhaoyou_list_touxiang are replaced by RequestFriends_list on every successful call. Their
    /// length always equals the friend count of that reply.
    /// </summary>
    public static string[] Friendlistnickname;
    public static int[] Friendlistuserid;
    public static string[] Friendlast_login_timeeeeeeee;
    public static string[] strhaoyou_list_touxiang;
    /// <summary>
    /// The five strstrtili_/strtili_ Lists describe unread stamina mails in parallel by index.
    /// Tilirepailie removes the same index from all five together.
    /// </summary>
    public static List<string> strstrtili_touxiang = new List<string>();
    public static List<int> strstrtili_mailid = new List<int>();
    public static List<int> strtili_sender_id = new List<int>();
    public static List<string> strtili_sender_name = new List<string>();
    public static List<string> strstrtili_expired_time = new List<string>();
    public static ArrayList strtili_touxiang = new ArrayList();
    public static ArrayList strtili_mailid = new ArrayList();
    public static ArrayList strtili_expired_time = new ArrayList();
    /// <summary>
    /// These are avatar sprite names for pending friend requests. repailie uses its Count as the
    /// number of rows still shown.
    /// </summary>
    public static List<string> strhaoyou_shenqing_touxiang = new List<string>();
    public static ArrayList strstrhaoyou_shenqing_touxiang = new ArrayList();
    public static ArrayList tili_sender_id = new ArrayList();
    public static ArrayList tili_sender_name = new ArrayList();
    /// <summary>
    /// Per friend, true when the server reports can_interactive == 1. When this is true,
    /// last_interactive_time is forced to 0.
    /// </summary>
    public static bool[] can_interactive;
    public static int[] last_interactive_time;
    /// <summary>
    /// Stores this instance in the static field when Unity starts the component.
    /// </summary>
    void Start() {

        intance = this;
    }

    void Update() {

    }
    /// <summary>
    /// Fetches friend-request mail with command 29 and expects reply 30. Only unread mails
    /// (mail_flag 0) are kept in the friend-request lists. FriendsScreenManager then shows pages
    /// for them, or its empty state when none are unread.
    /// </summary>
    public static IEnumerator requestfriend_reqmail() {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        // Command 29 is the mail-list request. Its answer is matched below by reply id 30, not by
        // 29.
        c.cmd_id = 29;

        MailList_r_Parameters MailList_r = new MailList_r_Parameters();
        // requestfriend_interactivemail sends the same command 29 with type 8 to list stamina mails
        // instead.
        MailList_r.req_mail_type = 4;//申请信件





        // The stream is rewound to 0 before Read. Serialize leaves the position at the end, so
        // without the rewind Read would copy nothing and the command would go out with an all-zero
        // parameter block.
        Stream parameters = new MemoryStream();
        Serializer.Serialize<MailList_r_Parameters>(parameters, MailList_r);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        // The outer envelope is serialized the same way, with the inner parameter bytes nested as
        // cmd_parameter of the single CMD.
        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        // Passing a byte array makes WWW send a POST. The yield suspends the coroutine until the
        // response or an error arrives.
        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        // An error counts only when it is non-null and non-empty. On that branch a network tip is
        // shown and no list is changed.
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            test.intance.TipsScreenshow("由于您的网络不好，不能进入。。", "0");

        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            // The server may return several commands. Result-0 commands with any other id are
            // skipped silently.
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("cmd_resultcmd_resultcmd_result" + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 30) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream streamRecieve = new MemoryStream(buff);
                        MailList_a_Parameters maillist = Serializer.Deserialize<MailList_a_Parameters>(streamRecieve);
                        int Friend_Mail_id_notread = 0;
                        // The staging buffers are cleared first so rows from an earlier call
                        // cannot leak into this one.
                        strstrhaoyou_shenqing_touxiang.Clear();
                        strFriend_Mail_id.Clear();
                        strFriend_list_userid.Clear();
                        strFriend_list_nick_name.Clear();
                        for (int ii = 0; ii < maillist.mail_list.Count; ii++) {
                            // Read mails are dropped. For example, flags [0, 1, 0] give a count of
                            // 2, and the staging buffers hold mails 0 and 2 at indexes 0 and 1.
                            if (maillist.mail_list[ii].mail_flag == 0) {
                                Friend_Mail_id_notread++;
                                // icon_id is used directly as an index into touxiangSpriteName, so
                                // an id outside that array throws here.
                                strstrhaoyou_shenqing_touxiang.Add(test.intance.touxiangSpriteName[(int)maillist.mail_list[ii].icon_id]);
                                strFriend_Mail_id.Add((int)maillist.mail_list[ii].mail_id);
                                strFriend_list_userid.Add((int)maillist.mail_list[ii].sender_id);
                                strFriend_list_nick_name.Add(Encoding.UTF8.GetString(maillist.mail_list[ii].sender_name));
                            }
                        }
                        // The public Lists are cleared only after the whole reply has been parsed
                        // into staging, then refilled from it in the same order.
                        Friend_list_nick_name.Clear();
                        Friend_Mail_id.Clear();
                        Friend_list_userid.Clear();
                        strhaoyou_shenqing_touxiang.Clear();

                        for (int ii = 0; ii < Friend_Mail_id_notread; ii++) {
                            Friend_list_nick_name.Add(strFriend_list_nick_name[ii].ToString());
                            // Boxed ints from the ArrayList are turned back into int by ToString
                            // and int.Parse.
                            Friend_Mail_id.Add(int.Parse(strFriend_Mail_id[ii].ToString()));
                            Friend_list_userid.Add(int.Parse(strFriend_list_userid[ii].ToString()));
                            strhaoyou_shenqing_touxiang.Add(strstrhaoyou_shenqing_touxiang[ii].ToString());
                        }
                        // A non-zero unread count drives the paging. Zero switches the screen to
                        // its no-data state instead.
                        if (Friend_Mail_id_notread != 0) {
                            FriendsScreenManager.intance.setpage(Friend_Mail_id_notread);
                            FriendsScreenManager.intance.pageShowtextChange();
                        }
                        else {
                            FriendsScreenManager.intance.setupSelctlist();
                            FriendsScreenManager.intance.pageShow_hasnoshuji();
                        }
                  

                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");
              

                }
            }
        }
    }
    /// <summary>
    /// Removes row t from all four friend-request lists so they stay aligned. t must be between 0
    /// and Count-1 or RemoveAt throws. Paging is then rebuilt from the remaining count, with
    /// ischangeyeshu set before setpage. When the last row goes, the empty state is shown.
    /// </summary>
    public static void repailie(int t) {
        strhaoyou_shenqing_touxiang.RemoveAt(t);
        Friend_Mail_id.RemoveAt(t);
        Friend_list_userid.RemoveAt(t);
        Friend_list_nick_name.RemoveAt(t);
        if (strhaoyou_shenqing_touxiang.Count != 0) {
            FriendsScreenManager.intance.ischangeyeshu = true;
            FriendsScreenManager.intance.setpage(strhaoyou_shenqing_touxiang.Count);
            FriendsScreenManager.intance.pageShowtextChange();
        }
        else {
            FriendsScreenManager.intance.setupSelctlist();
            FriendsScreenManager.intance.pageShow_hasnoshuji();
        }
    }
    /// <summary>
    /// Declines friend request mail m with command 33 and expects reply 34. dijige is the row of
    /// that mail in the friend-request lists.
    /// </summary>
    public static IEnumerator requestdelmail_friend(int m,int dijige) {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        // Command 33 deletes a mail. The request answered by requestreadmail_friend uses 31
        // instead.
        c.cmd_id = 33;

        MailDel_r_Parameters MailDel_r = new MailDel_r_Parameters();
        MailDel_r.mail_id = (ulong)m;//接收邮件的id
   





        Stream parameters = new MemoryStream();
        Serializer.Serialize<MailDel_r_Parameters>(parameters, MailDel_r);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            test.intance.TipsScreenshow("由于您的网络不好，不能拒绝好友请求。。", "0");
        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("readmail cmd_result " + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 34) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream oo = new MemoryStream(buff);
                        // Only the arrival of reply 34 with result 0 matters here. The local row
                        // is removed after server confirmation, never before, so a failed call
                        // leaves the list unchanged.
                        MailDel_a_Parameters MailDel_a = Serializer.Deserialize<MailDel_a_Parameters>(oo);
                        repailie(dijige);
                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");

                }
            }
        }
    }
    /// <summary>
    /// Accepts a friend request by marking mail m read with command 31. dijige follows the same row
    /// rule as in requestdelmail_friend.
    /// </summary>
    public static IEnumerator requestreadmail_friend(int m, int dijige) {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        // This is the same mail-read command 31 that requestreadmail_tili sends. The mail id alone
        // decides what the server does with it.
        c.cmd_id = 31;

        MailRead_r_Parameters mailread = new MailRead_r_Parameters();
        mailread.mail_id = (ulong)m;//添加好友的id




        Stream parameters = new MemoryStream();
        Serializer.Serialize<MailRead_r_Parameters>(parameters, mailread);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            test.intance.TipsScreenshow("由于您的网络不好，不能加为好友。。", "0");
        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("readmail cmd_result " + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 32) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream oo = new MemoryStream(buff);
                        MailRead_a_Parameters mailreada = Serializer.Deserialize<MailRead_a_Parameters>(oo);
                        // It removes the accepted row exactly as a decline does, so the page count
                        // shrinks by one.
                        repailie(dijige);
       
                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");

                }
            }
        }
    }

    /// <summary>
    /// Sends a friend invitation with command 13, carrying both the caller's id and friend_id, and
    /// expects reply 14. flag is passed on to resultmaneger on failure. When flag is "1", closing
    /// the success tip with value 0 also calls LevelEnd.instance.levelendshow.
    /// </summary>
    public static IEnumerator RequestFriend_invite(int friend_id, string flag = "0") {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        c.cmd_id = 13;

        Friend_Invite_r_Parameters Friend_Invite_r = new Friend_Invite_r_Parameters();
        Friend_Invite_r.user_id = userid;
        // friend_id is cast from int to uint, so the caller must pass a non-negative id for it to
        // reach the server unchanged.
        Friend_Invite_r.friend_id = (uint)friend_id;




        Stream parameters = new MemoryStream();
        Serializer.Serialize<Friend_Invite_r_Parameters>(parameters, Friend_Invite_r);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error);
            test.intance.TipsScreenshow("由于您的网络不好，不能发送好友申请。。", "0");
        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("cmd_result" + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 14) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream streamRecieve = new MemoryStream(buff);
                        Friend_Invite_a_Parameters Friend_Invite_a = Serializer.Deserialize<Friend_Invite_a_Parameters>(streamRecieve);
                        // The delegate runs later, when the tip is answered, and captures flag
                        // from this call. For example, flag "1" and acceptValue 0 open the
                        // level-end screen, while flag "0" does nothing more.
                        test.intance.TipsScreenshow("申请成功发送", "0", delegate (int acceptValue) {
                            if (acceptValue == 0 && flag == "1") {
                                LevelEnd.instance.levelendshow();
                            }
                        });
             
                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, flag);
                    

                }
            }
        }
    }
    /// <summary>
    /// Requests the friend list with command 23 and an empty Friends_List_r, and expects reply 24.
    /// The six per-friend arrays are rebuilt from it, and the screen is paged through
    /// haoyouliebiao, or its empty state when the list is empty.
    /// </summary>
    public static IEnumerator RequestFriends_list() {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();
        
        c.cmd_id = 23;

        Friends_List_r Friends_Li_r = new Friends_List_r();




        Stream parameters = new MemoryStream();
        Serializer.Serialize<Friends_List_r>(parameters, Friends_Li_r);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error);
            test.intance.TipsScreenshow("由于您的网络不好，不能进入好友。。", "0");
        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("cmd_result" + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 24) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream streamRecieve = new MemoryStream(buff);
                        Friends_List_a Friends_Li_a = Serializer.Deserialize<Friends_List_a>(streamRecieve);
                        // All six arrays are reallocated before the emptiness check. An empty
                        // reply therefore still leaves zero-length arrays rather than the previous
                        // friends.
                        Friendlistnickname = new string[Friends_Li_a.friends.Count];
                        Friendlistuserid = new int[Friends_Li_a.friends.Count];
                        Friendlast_login_timeeeeeeee = new string[Friends_Li_a.friends.Count];
                        strhaoyou_list_touxiang = new string[Friends_Li_a.friends.Count];
                        can_interactive = new bool[Friends_Li_a.friends.Count];
                        last_interactive_time = new int[Friends_Li_a.friends.Count];
                        DateTime now = DateTime.Now;
                        // The 1970-01-01 value has unspecified kind, so ToLocalTime treats it as
                        // UTC and shifts it to local time. Now minus that gives the current Unix
                        // time in seconds, which is compared with last_login_time.
                        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                        int Result = (int)(now - startTime).TotalSeconds;
                        if (Friends_Li_a.friends.Count != 0) {
                            for (int pp = 0; pp < Friends_Li_a.friends.Count; pp++) {
                                // The server sends can_interactive as a number. Only 1 counts as
                                // true, and any other value keeps the server's
                                // last_interactive_time.
                                if (Friends_Li_a.friends[pp].can_interactive == 1) {
                                    can_interactive[pp] = true;
                                    last_interactive_time[pp] = 0;
                                }
                                else {
                                    can_interactive[pp] = false;
                                    last_interactive_time[pp] = (int)Friends_Li_a.friends[pp].last_interactive_time;
                                }
                                strhaoyou_list_touxiang[pp] = test.intance.touxiangSpriteName[Friends_Li_a.friends[pp].icon_id];
                                // Login age is bucketed. Under 3600 seconds shows the online
                                // label, under 86400 shows whole hours, and anything longer shows
                                // whole days. A difference of 7300 gives 7300 / 3600 = 2 by
                                // integer division, so the label is 2 hours. A login time in the
                                // future gives a negative difference and lands in the first
                                // bucket.
                                if (Result - (int)Friends_Li_a.friends[pp].last_login_time < 3600) {
                                    Friendlast_login_timeeeeeeee[pp] = "在线";
                                }
                                else if (Result - (int)Friends_Li_a.friends[pp].last_login_time < 24 * 3600) {
                                    Friendlast_login_timeeeeeeee[pp] = Math.Floor((double)((Result - (int)Friends_Li_a.friends[pp].last_login_time) / 3600)).ToString() + "小时";
                                }
                                else {
                                    // Integer division has already truncated before Math.Floor.
                                    // For example, 200000 / 86400 = 2, so the label is 2 days.
                                    Friendlast_login_timeeeeeeee[pp] = Math.Floor((double)((Result - (int)Friends_Li_a.friends[pp].last_login_time) / (24 * 3600))).ToString() + "天";
                                }
                                Friendlistnickname[pp] = Encoding.UTF8.GetString(Friends_Li_a.friends[pp].nickname);
                                Friendlistuserid[pp] = (int)Friends_Li_a.friends[pp].user_id;
                            }
                            FriendsScreenManager.intance.setpage(Friends_Li_a.friends.Count);
                            FriendsScreenManager.intance.haoyouliebiao();
                        }
                        else {
                            FriendsScreenManager.intance.setupSelctlist();
                            FriendsScreenManager.intance.pageShow_hasnoshuji();
                        }
                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");

                }
            }
        }
    }
    /// <summary>
    /// Fetches stamina mail with command 29 and type 8, and expects reply 30. Unread entries fill
    /// the five stamina Lists with avatar, expiry text, mail id, sender id and sender name. Paging
    /// then goes through haoyouliebiao, or the empty state when none are unread.
    /// </summary>
    public static IEnumerator requestfriend_interactivemail() {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        c.cmd_id = 29;

        MailList_r_Parameters MailList_r = new MailList_r_Parameters();
        MailList_r.req_mail_type = 8;//邮箱类型





        Stream parameters = new MemoryStream();
        Serializer.Serialize<MailList_r_Parameters>(parameters, MailList_r);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            test.intance.TipsScreenshow("由于您的网络不好，这次操作不成功。。", "0");

        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("cmd_resultcmd_resultcmd_result" + rec_c.cmd_result);

                // Unlike the other coroutines, this one checks the result code before the reply
                // id. The effect is the same: failures are reported and unexpected ids are
                // ignored.
                if (rec_c.cmd_result != 0) {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");
                }
                else if (rec_c.cmd_id == 30) {
                    byte[] buff = rec_c.cmd_parameter;
                    Stream streamRecieve = new MemoryStream(buff);
                    MailList_a_Parameters maillist = Serializer.Deserialize<MailList_a_Parameters>(streamRecieve);
                    int Tili_Mail_id_notread = 0;
                    // All five staging buffers are cleared before parsing so each call reflects
                    // only the latest reply.
                    strtili_touxiang.Clear();
                    strtili_expired_time.Clear();
                    strtili_mailid.Clear();
                    tili_sender_id.Clear();
                    tili_sender_name.Clear();
                    DateTime start = new DateTime(1970, 1, 1);
                    TimeSpan duration = DateTime.Now - start;
                    int sec = duration.Seconds + (duration.Minutes * 60) + (duration.Hours * 3600) + (duration.Days * 86400);
                    for (int tt = 0; tt < maillist.mail_list.Count; tt++) {
                        Debug.Log("................................." + maillist.mail_list.Count);
                        if (maillist.mail_list[tt].mail_flag == 0) {
                            Tili_Mail_id_notread++;
                            strtili_touxiang.Add(test.intance.touxiangSpriteName[(int)maillist.mail_list[tt].icon_id]);
                            // expired_time is shown in minutes below 3600, in hours below 86400,
                            // and otherwise in days. For example, 1800 becomes 30 minutes, while
                            // 5400 falls in the hour bucket and Math.Floor makes it 1 hour.
                            if (maillist.mail_list[tt].expired_time < 3600) {
                                strtili_expired_time.Add((Math.Floor((double)(maillist.mail_list[tt].expired_time / 60)) + "分钟").ToString());
                            }
                            else if (maillist.mail_list[tt].expired_time < 3600 * 24) {
                                strtili_expired_time.Add((Math.Floor((double)(maillist.mail_list[tt].expired_time / 3600)) + "小时").ToString());
                            }
                            else {
                                strtili_expired_time.Add((Math.Floor((double)(maillist.mail_list[tt].expired_time / (3600 * 24))) + "天").ToString());
                            }
                            strtili_mailid.Add((int)maillist.mail_list[tt].mail_id);
                            tili_sender_id.Add((int)maillist.mail_list[tt].sender_id);
                            tili_sender_name.Add(Encoding.UTF8.GetString(maillist.mail_list[tt].sender_name));
                        }
                    }
                    // The public stamina Lists are cleared even when nothing is unread. After a
                    // reply with no unread mail, they are empty rather than stale.
                    strstrtili_mailid.Clear();
                    strtili_sender_id.Clear();
                    strtili_sender_name.Clear();
                    strstrtili_expired_time.Clear();
                    strstrtili_touxiang.Clear();
                    if (Tili_Mail_id_notread != 0) {
                        for (int nn = 0; nn < Tili_Mail_id_notread; nn++) {
                            strstrtili_mailid.Add(int.Parse(strtili_mailid[nn].ToString()));
                            strtili_sender_id.Add(int.Parse(tili_sender_id[nn].ToString()));
                            strtili_sender_name.Add(tili_sender_name[nn].ToString());
                            strstrtili_expired_time.Add(strtili_expired_time[nn].ToString());
                            strstrtili_touxiang.Add(strtili_touxiang[nn].ToString());
                        }
                        // The count passed to setpage is the number of unread stamina mails, which
                        // equals the length of each rebuilt List.
                        FriendsScreenManager.intance.setpage(Tili_Mail_id_notread);
                        FriendsScreenManager.intance.haoyouliebiao();
                    }
                    else {
                        FriendsScreenManager.intance.setupSelctlist();
                        FriendsScreenManager.intance.pageShow_hasnoshuji();
                    }


                }
            }
        }
    }
    /// <summary>
    /// Claims stamina mail m with command 31 and expects reply 32. On success it shows a tip,
    /// increments Register.intance.jieshoutilicount, adds one PVE stamina point and removes row
    /// Dijige from the stamina lists.
    /// </summary>
    public static IEnumerator requestreadmail_tili(int m,int Dijige) {
        test.intance.Loading_Screenshow();
        DeviceInfo device = new DeviceInfo();
        device.Unique_id = Load1.intance.key;
        A8_CMD a8 = new A8_CMD();
        uint userid = BackendInterface.Instance.GetUserID();
        a8.user_id = userid;
        a8.key = device.Unique_id;
        CMD c = new CMD();

        c.cmd_id = 31;

        MailRead_r_Parameters mailread = new MailRead_r_Parameters();
        mailread.mail_id = (ulong)m;//接收邮件的id




        Stream parameters = new MemoryStream();
        Serializer.Serialize<MailRead_r_Parameters>(parameters, mailread);
        parameters.Position = 0;
        int size2 = (int)parameters.Length;
        byte[] bytes2 = new byte[size2];
        parameters.Read(bytes2, 0, size2);
        c.cmd_parameter = bytes2;
        a8.cmd_list.Add(c);

        Stream streamA8 = new MemoryStream();
        Serializer.Serialize<A8_CMD>(streamA8, a8);
        streamA8.Position = 0;
        int size = (int)streamA8.Length;
        byte[] bytes = new byte[size];
        streamA8.Read(bytes, 0, size);


        WWW getData = new WWW(Load1.intance.url, bytes);
        yield return getData;
        if (getData.error != null && !getData.error.Equals(string.Empty)) {
            Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            test.intance.TipsScreenshow("由于您的网络不好，不能接收好友体力。。", "0");
        }
        else {
            test.intance.Loading_Screenunshow();
            Stream stream_rec = new MemoryStream(getData.bytes);
            A8_CMD rec_cmd = Serializer.Deserialize<A8_CMD>(stream_rec);
            int cmd_size = rec_cmd.cmd_list.Count;
            for (int i = 0; i < cmd_size; i++) {
                CMD rec_c = rec_cmd.cmd_list[i];
                Debug.Log("readmail cmd_result " + rec_c.cmd_result);
                if (rec_c.cmd_result == 0) {
                    if (rec_c.cmd_id == 32) {
                        byte[] buff = rec_c.cmd_parameter;
                        Stream oo = new MemoryStream(buff);
                        MailRead_a_Parameters mailreada = Serializer.Deserialize<MailRead_a_Parameters>(oo);
                        test.intance.TipsScreenshow("已成功领取体力", "0");
                        Register.intance.jieshoutilicount++;
                        // Stamina is raised only while below 99. For example, 98 becomes 99, and
                        // 99 or more stays as it is, although the claim is still counted.
                        if (TimeManager.tilizhi_PVE < 99) {
                            TimeManager.tilizhi_PVE++;
                        }

                        Tilirepailie(Dijige);
                       

                    }
                }
                else {
                    Register.intance.resultmaneger(rec_c.cmd_result, "0");

                }
            }
        }
    }
    /// <summary>
    /// Removes row t from the five stamina Lists together. t must be a valid index in each of them,
    /// or RemoveAt throws partway, after some lists have already shrunk. The remaining mail-id
    /// count then drives paging, or the empty state when it reaches zero.
    /// </summary>
    public static void Tilirepailie(int t) {
        strstrtili_mailid.RemoveAt(t);
        strtili_sender_id.RemoveAt(t);
        strtili_sender_name.RemoveAt(t);
        strstrtili_expired_time.RemoveAt(t);
        strstrtili_touxiang.RemoveAt(t);
        if (strstrtili_mailid.Count != 0) {
            FriendsScreenManager.intance.ischangeyeshu = true;
            FriendsScreenManager.intance.setpage(strstrtili_mailid.Count);
            FriendsScreenManager.intance.haoyouliebiao();
        }
        else {
            FriendsScreenManager.intance.setupSelctlist();
            FriendsScreenManager.intance.pageShow_hasnoshuji();
        }
    }
}
