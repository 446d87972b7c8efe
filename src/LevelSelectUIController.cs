/*
 * Drives the level select screen's UI: shows the player's avatar, name, frame and stamina, opens
 * dialogs, prompts tutorial steps and loads the player's mail into static arrays that persist
 * across scene loads. Start launches three independent coroutines: requestmail (only when a user
 * ID is known and no mail is loaded yet), Wait after 0.1 s and showItemsScreen after 1 s. OnEnable
 * resets per-run counters, runs ShowTutorial and ChangeShouChongButton once, then subscribes them
 * to EventManager events; OnDisable removes the same handlers so each enable leaves one
 * subscription. requestmail posts a protobuf request, sorts the returned mails by whether they
 * carry an attachment, stages their fields in ArrayLists and then copies them into parallel static
 * arrays sized by Jiangli_size and Gonggao_size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using com.elvodor.model;
using ProtoBuf;
using System.Text;

public class LevelSelectUIController : Singleton<LevelSelectUIController> 
	{
		// Onscreen icon for unread notifications
		public GameObject notificationIcon;
		// Test for displaying current player amount
		public UILabel amountLabel;
		
		
		// Array of root transforms for each world
		public GameObject[] worldUIRoots;
        public UILabel usernamelabel;
        public UISprite Touxiang;
        public UISprite Touxiangframe;
        public GameObject prefabdelay;
        public GameObject mGuoChangDongHua;
        public GameObject[] mButtonGroup;
        public GameObject mGongGao;
        /// <summary>
        /// Incremented once per mail without an attachment and never reset in this class; it sizes
        /// the gonggao arrays and indexes the gonggao staging lists.
        /// </summary>
        public static int Gonggao_size = 0;
        /// <summary>
        /// Incremented once per mail with an attachment and never reset in this class; it sizes all
        /// jiangli arrays and indexes their staging lists.
        /// </summary>
        public static int Jiangli_size = 0;
        /// <summary>
        /// The jiangli arrays are parallel: index j in each describes the same attachment mail, in
        /// the order the server listed it.
        /// </summary>
        public static string[] jianglititle;
        public static string[] jianglicontent;
        /// <summary>
        /// The gonggao arrays are parallel in the same way, holding only mails whose attachment is
        /// empty.
        /// </summary>
        public static string[] gonggaotitle;
        public static string[] gonggaocontent;

        public static int[] jianglitime;
        public static int[] gonggaotime;
        public static int[] gonggaoid;
        public static int[] jiangliid;

        public static int[] jianglicoins;
        public static int[] jianglicrystals;
        public static int[] jiangliarena_scores;
        public static int[] jiangliitem_count;
        public static int[] jiangliitem_id;


        /// <summary>
        /// Staging lists filled by requestmail. strcoins, strcrystals, strarena_scores and
        /// strjiangliid gain one entry per attachment mail. stritem_count and stritem_id gain one
        /// entry per attachment mail too: its first item, or a 0 when the attachment lists none.
        /// </summary>
        public static ArrayList strcoins = new ArrayList();
        public static ArrayList strcrystals = new ArrayList();
        public static ArrayList strarena_scores = new ArrayList();
        public static ArrayList stritem_count = new ArrayList();
        public static ArrayList stritem_id = new ArrayList();

        /// <summary>
        /// Stages the mail_id of each mail without an attachment; it grows in step with
        /// strgonggaotime, strgonggaotitle and strgonggaocontent.
        /// </summary>
        public static ArrayList strgonggaoid = new ArrayList();
        public static ArrayList strjiangliid = new ArrayList();

        public static ArrayList strgonggaotime = new ArrayList();
        public static ArrayList strjianglitime = new ArrayList();

        public static ArrayList strgonggaotitle = new ArrayList();
        public static ArrayList strgonggaocontent = new ArrayList();
        public static ArrayList strjianglititle = new ArrayList();
        public static ArrayList strjianglicontent = new ArrayList();

        /// <summary>
        /// Counts mails whose mail_flag is 0 across every requestmail run in this process.
        /// </summary>
        public static int numberunreadmail = 0;
        /// <summary>
        /// Checked in OnEnable: when true and HaveBoughttthis(10) holds, the pve set screen opens
        /// once and the flag is cleared.
        /// </summary>
        public static bool taozhuangshowT = false;
        
        /// <summary>
        /// No bounds check: an index outside worldUIRoots throws IndexOutOfRangeException.
        /// </summary>
        public GameObject GetWorldUIRoot(int index)
		{
			return worldUIRoots[index];
		}
		
		/// <summary>
		/// Holds only the most recently shown dialog; Wait, ShouChongButton and LingQuButton each
		/// overwrite it.
		/// </summary>
		private UIDialogBox dialogBox;
        public UnityEngine.GameObject winupkey;
        public UILabel Tilizhi;
        public UILabel Tilizhishu;

        void Start()
        {
            // A zero ID skips the mail fetch; the other two coroutines still start.
            uint userid = Singleton<BackendInterface>.Instance.GetUserID();
            // The mail stays in the statics for the run; it is fetched once the user is known.
            if (userid != 0 && gonggaotitle == null)
            {
                StartCoroutine(requestmail(userid));
            }
            // Wait and showItemsScreen run side by side with requestmail, so neither can rely on
            // the mail having arrived.
            StartCoroutine(Wait());
            StartCoroutine(showItemsScreen());
        }
        private bool m_HasShowed = false;
        public GameObject m_ShouChongJieMian;
        public GameObject m_LingQuJieMian;
        public GameObject m_ShouChongButton;
        public GameObject m_LingQuButton;
        public GameObject Fresh;
        public GameObject taozhuangButton;

        void OnEnable()
        {
            // Every enable of the screen refills both counters to their caps, so each visit starts
            // with the full allowance.
            TimeManager.intance.Xiezhucishu = TimeManager.intance.XiezhucishuShangxian;
            TimeManager.intance.Fuhuocishu = TimeManager.intance.FuhuocishuShangxian;
            // Also resets the revive counter and the per-category timeAndfun values so a new run
            // starts clean.
            LevelEnd.dijicifuhuo = 1;
            ItemTakeHitWearable.useover = false;
            GameProgression.timeAndfun = 0;
            GameProgression.timeAndfunbody = 0;
            GameProgression.timeAndfunweapon = 0;
            GameProgression.timeAndfunshild = 0;
            // Called once directly, because the event subscriptions below only react to later
            // raises.
            ShowTutorial();
            ChangeShouChongButton();
            // Paired with the removals in OnDisable; without them a disabled screen would still
            // get callbacks and each re-enable would add a second handler.
            EventManager.OnShowTutorial += ShowTutorial;
            EventManager.OnChangeShouChongButton += ChangeShouChongButton;

            // HaveBoughttthis is only queried when the flag is set, because && stops at a false
            // left side.
            if(taozhuangshowT && test.intance.HaveBoughttthis(10))
            {
                test.intance.showtaozhuangpveScreen();
                taozhuangshowT = false;
            }
        }
        public IEnumerator showItemsScreen()
        {
            yield return new WaitForSeconds(1);
            // While TutorialState is 8 or lower the flag is forced to 0, so the set screen cannot
            // appear during the tutorial.
            if (Singleton<InventoryManager>.Instance.GetotherData("TutorialState") <= 8)
            {
                Singleton<InventoryManager>.Instance.SetotherData("canrunTZscreen", 0);
            }
            
            // Both flags must equal 1 and at least one of items 10 to 13 must be bought; clearing
            // canrunTZscreen afterwards keeps the screen from reappearing until something sets the
            // flag again.
            if (Singleton<InventoryManager>.Instance.GetotherData("canrunTZscreen") == 1u && Singleton<InventoryManager>.Instance.GetotherData("canrunTZscreenqiandao") == 1u)
                if (test.intance.HaveBoughttthis(10) || test.intance.HaveBoughttthis(11) || test.intance.HaveBoughttthis(12) || test.intance.HaveBoughttthis(13))
                {
                        test.intance.showtaozhuangScreen();
                    Singleton<InventoryManager>.Instance.SetotherData("canrunTZscreen", 0);
                }
        }

        void OnDisable()
        {
            EventManager.OnShowTutorial -= ShowTutorial;
            EventManager.OnChangeShouChongButton -= ChangeShouChongButton;

        }
        /// <summary>
        /// [System.Serializable] lets Unity show and save its fields in the inspector wherever a
        /// LockObject is used as a field.
        /// </summary>
        [System.Serializable]
        public class LockObject
        {
            //Parent of all of the children
            public GameObject parentObject;
            public UILabel countdownTimerLabel;
            public GameObject[] saleOfferObjects;
            public GameObject[] timeExpiredObjects;
        }

        private void ChangeShouChongButton()
        {
        }

        /// <summary>
        /// Picks a tutorial prefab from the saved TutorialState. Fresh save: state 0 and
        /// mGuoChangPlay 0 spawn mGuoChangDongHua, set mGuoChangPlay to 1 and advance to state 1;
        /// the next call sees state 1 with mGuoChangPlay 1, spawns m_Tutorial_1 and sets
        /// mGuoChangPlay to 2, and later calls in state 1 spawn nothing.
        /// </summary>
        private void ShowTutorial()
        {
            if (Singleton<InventoryManager>.Instance.GetotherData("TutorialState") == 0)
            {
                if (Singleton<InventoryManager>.Instance.GetotherData("mGuoChangPlay") != 2)
                {
                        GameObject mGuoChangDongHuaDialog = Singleton<UIManager>.Instance.SpawnPrefab(mGuoChangDongHua);
                   Singleton<InventoryManager>.Instance.SetotherData("mGuoChangPlay", 1);
                }
                // State 0 only turns the tutorial on and advances to 1; the state 1 prompt waits
                // for the next call because this branch and the else are exclusive.
                TutorialGameObject.Instance.m_IsTutorialOn = true;
                Singleton<InventoryManager>.Instance.SetotherData("TutorialState", 1);
            }
            else
            {
                uint TutorialState = Singleton<InventoryManager>.Instance.GetotherData("TutorialState");
                Debug.Log("TutorialState is:                           " + TutorialState);
                if (TutorialState == 1)
                {
                    if (Singleton<InventoryManager>.Instance.GetotherData("mGuoChangPlay") != 2)
                    {
                        GameObject mGuoChangDongHuaDialog = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_1);
                        Singleton<InventoryManager>.Instance.SetotherData("mGuoChangPlay", 2);
                    }
                }
                else if (TutorialState == 2)
                {
                    if (Singleton<InventoryManager>.Instance.GetotherData("Tutorial_3") == 0)
                    {
                        GameObject dialogObj2 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_3);
                    }
                    else if(Singleton<InventoryManager>.Instance.GetotherData("Tutorial_3") == 1)
                    {
                        GameObject dialogObj2 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_3_3);
                        Singleton<InventoryManager>.Instance.SetotherData("Tutorial_3", 2);
                    }
                }
                else if (TutorialState == 3)
                {
                    if (Singleton<InventoryManager>.Instance.GetotherData("Tutorial_3") == 0)
                    {
                        GameObject dialogObj2 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_3);
                    }
                    else if (Singleton<InventoryManager>.Instance.GetotherData("Tutorial_3") == 1)
                    {
                        GameObject dialogObj2 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_3_3);
                        Singleton<InventoryManager>.Instance.SetotherData("Tutorial_3", 2);
                    }
                }
                else if (TutorialState == 4 || TutorialState == 5 || TutorialState == 6)
                {

                }
                else if(TutorialState == 7)
                {
                    // No flag is written here, so state 7 spawns m_Tutorial_5_1 on every enable
                    // and every OnShowTutorial event; state 8 below behaves the same with
                    // m_Tutorial_8_2.
                    GameObject dialogObj3 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_5_1);
                }
                // A separate if, but states 0 to 7 never reach it, so it acts like one more
                // else-if branch.
                if (TutorialState == 8)
                {
                    GameObject dialogObj3 = Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_8_2);
                }
            }
        }
        private IEnumerator Wait()
        {
            // The short delay lets the scene finish starting before a dialog is spawned.
            yield return new WaitForSeconds(.1f);
            // Only when isqiandao holds exactly this marker string does the prefabdelay dialog
            // open and the reward checks below run.
            if (Register.intance.isqiandao.Equals("haimeiyouqiandao"))
            {
                GameObject dialogObj = Singleton<UIManager>.Instance.SpawnPrefab(prefabdelay);
                dialogBox = dialogObj.GetComponent<UIDialogBox>();
                Singleton<WindowManager>.Instance.ShowDialog(dialogBox);

                // Checks keys reward101, reward102 and reward103: a stored status that differs
                // from rewarddiction[n].otherdata is reset to 0. Example: reward102 stored as 3
                // with otherdata 5 becomes 0, while a matching value is left untouched.
                int rewardend = 101;
                for (; rewardend <= 103; rewardend++)
                {

                    float reward = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend);
                    if (reward != GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, 0);
                    }
                }
            
            }
        }

        /// <summary>
        /// Shows the player and the level stamina each frame, as the arena screen does for its own.
        /// </summary>
        void Update()
        {
            // touxiangInfo indexes touxiangSpriteName, so it must stay inside that array's bounds.
            Touxiang.spriteName = test.intance.touxiangSpriteName[test.intance.touxiangInfo];
            usernamelabel.text = test.intance.username;
            // An empty frame name keeps whatever sprite the frame already shows.
            if (Singleton<InventoryManager>.Instance.GetUser("touxiangframe").Length != 0)
            {
                Touxiangframe.spriteName = Singleton<InventoryManager>.Instance.GetUser("touxiangframe");
            }
            Tilizhi.text = TimeManager.intance.tilizhiStr_PVE;
            Tilizhishu.text = TimeManager.intance.tilizhishuStr_PVE;
        }

        /// <summary>
        /// Posts one command to Load1.intance.url and fills the static mail data from the reply.
        /// Only a command answered with id 30 and result 0 is parsed; a nonzero result goes to
        /// Register.resultmaneger, and a transport error is only logged, leaving the statics as
        /// they were.
        /// </summary>
        IEnumerator requestmail(uint t)
        {
            DeviceInfo device = new DeviceInfo();
            // The same key is sent as the request's key field next to the user ID.
            device.Unique_id = Load1.intance.key;

            //获取消息
            CMD cmd = new CMD();

            A8_CMD a8 = new A8_CMD();
            a8.user_id = t;
            a8.key = device.Unique_id;

            cmd.cmd_id = 29;//get email command_id is 29

            //parameters   1 is count mail,2 is get  own (private mail),3 is all
            MailList_r_Parameters MailList_r = new MailList_r_Parameters();
            MailList_r.req_mail_type = 3; // Get 1 is count mail,2 is get  own (private mail),3 is all email 

            System.IO.Stream parameters = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize<MailList_r_Parameters>(parameters, MailList_r);
            // Rewinding to 0 is required: right after serializing, the position sits at the end
            // and Read would copy nothing.
            parameters.Position = 0;
            byte[] parameterBytes = new byte[(int)parameters.Length];
            parameters.Read(parameterBytes, 0, parameterBytes.Length);
            cmd.cmd_parameter = parameterBytes;

            // Exactly one command is sent, so the reply is expected to carry its answer in
            // cmd_list.
            a8.cmd_list.Add(cmd);

            System.IO.Stream streamA8 = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize<A8_CMD>(streamA8, a8);
            // Same rewind as above, for the outer A8_CMD envelope.
            streamA8.Position = 0;
            byte[] byte_A8 = new byte[(int)streamA8.Length];
            streamA8.Read(byte_A8, 0, byte_A8.Length);

            // Supplying post data makes WWW send a POST; the yield resumes the coroutine once the
            // response or an error arrives.
            WWW getData = new WWW(Load1.intance.url, byte_A8);
            yield return getData;

            // A null or empty error counts as success; only then are the response bytes parsed.
            if (getData.error != null && !getData.error.Equals(string.Empty) == true)
            {
                Debug.Log(getData.error + "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
            }
            else
            {

                System.IO.Stream stream_rec = new System.IO.MemoryStream(getData.bytes);
                A8_CMD rec_cmd = ProtoBuf.Serializer.Deserialize<A8_CMD>(stream_rec);
                int cmd_size = rec_cmd.cmd_list.Count;

                // The reply can hold several commands; each is judged by its own cmd_result.
                for (int i = 0; i < cmd_size; i++)
                {
                    CMD rec_c = rec_cmd.cmd_list[i];
                    if (rec_c.cmd_result == 0)
                    {
                        if (rec_c.cmd_id == 30)//收到 Get email command_id is 30
                        {

                            byte[] buff = rec_c.cmd_parameter;
                            System.IO.Stream oo = new System.IO.MemoryStream(buff);
                            MailList_a_Parameters maillist = ProtoBuf.Serializer.Deserialize<MailList_a_Parameters>(oo);
                            Debug.Log(">>>>>>>kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk listCount" + maillist.mail_list.Count);

                            int mail_list_size = maillist.mail_list.Count;
                            // First pass: a mail_flag of 0 counts as unread and is stored as false
                            // in islingqu under its mail_id, any other flag as true.
                            for (int i1 = 0; i1 < mail_list_size; i1++)
                            {
                                if (maillist.mail_list[i1].mail_flag == 0)
                                {
                                    numberunreadmail++;
                                    Register.intance.islingqu.Add((int)maillist.mail_list[i1].mail_id, false);
                                }
                                else
                                {
                                    Register.intance.islingqu.Add((int)maillist.mail_list[i1].mail_id, true);
                                }
                            }
                            // Second pass splits the mails by attachment length. Example: three
                            // mails, two with attachments, on a first run give Jiangli_size 2 and
                            // Gonggao_size 1.
                            for (int i2 = 0; i2 < mail_list_size; i2++)
                            {
                                if (maillist.mail_list[i2].attachment.Length > 0)
                                {
                                    Jiangli_size++;
                                    strjianglititle.Add(Encoding.UTF8.GetString(maillist.mail_list[i2].title));
                                    strjianglicontent.Add(Encoding.UTF8.GetString(maillist.mail_list[i2].content));
                                    strjianglitime.Add(maillist.mail_list[i2].create_time);
                                    strjiangliid.Add(maillist.mail_list[i2].mail_id);

                                    byte[] buffd = maillist.mail_list[i2].attachment;
                                    System.IO.Stream ooo = new System.IO.MemoryStream(buffd);
                                    // The attachment is itself a protobuf message, decoded from
                                    // the mail's attachment bytes.
                                    Mail_Attachment_Parameters mailattachment = ProtoBuf.Serializer.Deserialize<Mail_Attachment_Parameters>(ooo);
                                    strcoins.Add(mailattachment.coins);
                                    strcrystals.Add(mailattachment.crystals);
                                    strarena_scores.Add(mailattachment.arena_scores);
                                    int item_size = mailattachment.item_list.Count;
                                    // A 0 is added for attachments without items so the item lists
                                    // stay aligned with the coin and crystal lists.
                                    if (item_size == 0)
                                    {
                                        stritem_count.Add(0);
                                        stritem_id.Add(0);
                                    }
                                    else
                                    {
                                        for (int i3 = 0; i3 < item_size; i3++)
                                        {
                                            Item item = mailattachment.item_list[i3];
                                            stritem_count.Add(item.item_count);
                                            stritem_id.Add(item.item_id);
                                            // One entry a mail, as the arrays below are indexed.
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Gonggao_size++;
                                    strgonggaotitle.Add(Encoding.UTF8.GetString(maillist.mail_list[i2].title));
                                    strgonggaocontent.Add(Encoding.UTF8.GetString(maillist.mail_list[i2].content));
                                    strgonggaotime.Add(maillist.mail_list[i2].create_time);
                                    strgonggaoid.Add(maillist.mail_list[i2].mail_id);
                                }
                            }
                            // Stores the running totals, which include mails counted by earlier
                            // runs in this process.
                            PlayerPrefs.SetInt("Gonggao_size", Gonggao_size);
                            PlayerPrefs.SetInt("Jiangli_size", Jiangli_size);

                            // The gonggao arrays are rebuilt from the staging lists, which stay
                            // aligned because the lists and Gonggao_size grow together.
                            gonggaotitle = new string[Gonggao_size];
                            gonggaocontent = new string[Gonggao_size];
                            gonggaotime = new int[Gonggao_size];
                            gonggaoid = new int[Gonggao_size];
                            for (int i4 = 0; i4 < Gonggao_size; i4++)
                            {
                                // Values are boxed in ArrayLists, so each goes through ToString
                                // and int.Parse; a number outside int range makes int.Parse throw
                                // OverflowException and ends the coroutine before the remaining
                                // arrays are filled.
                                gonggaoid[i4] = int.Parse(strgonggaoid[i4].ToString());
                                gonggaotime[i4] = int.Parse(strgonggaotime[i4].ToString());
                                gonggaocontent[i4] = strgonggaocontent[i4].ToString();
                                gonggaotitle[i4] = strgonggaotitle[i4].ToString();
                            }

                            // Every jiangli array gets length Jiangli_size, so index j always
                            // refers to the same mail in each of them.
                            jianglititle = new string[Jiangli_size];
                            jianglicontent = new string[Jiangli_size];
                            jianglitime = new int[Jiangli_size];
                            jiangliid = new int[Jiangli_size];

                            jianglicoins = new int[Jiangli_size];
                            jianglicrystals = new int[Jiangli_size];
                            jiangliarena_scores = new int[Jiangli_size];
                            jiangliitem_count = new int[Jiangli_size];
                            jiangliitem_id = new int[Jiangli_size];

                            // This loop fills the attachment values and ids, the next one fills
                            // text and time; together they cover every jiangli array for each
                            // index.
                            for (int j = 0; j < Jiangli_size; j++)
                            {
                                jianglicoins[j] = int.Parse(strcoins[j].ToString());
                                jianglicrystals[j] = int.Parse(strcrystals[j].ToString());
                                jiangliarena_scores[j] = int.Parse(strarena_scores[j].ToString());
                                jiangliitem_count[j] = int.Parse(stritem_count[j].ToString());
                                jiangliitem_id[j] = int.Parse(stritem_id[j].ToString());
                                jiangliid[j] = int.Parse(strjiangliid[j].ToString());
                            }
                            for (int i5 = 0; i5 < Jiangli_size; i5++)
                            {
                                jianglicontent[i5] = strjianglicontent[i5].ToString();
                                jianglitime[i5] = int.Parse(strjianglitime[i5].ToString());
                                jianglititle[i5] = strjianglititle[i5].ToString();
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

        /// <summary>
        /// Each press spawns a fresh dialog instance from the prefab and hands it to WindowManager
        /// to show.
        /// </summary>
        public void ShouChongButton()
        {
            GameObject dialogObj = Singleton<UIManager>.Instance.SpawnPrefab(m_ShouChongJieMian);
            dialogBox = dialogObj.GetComponent<UIDialogBox>();
            Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
        }

        /// <summary>
        /// Same pattern as ShouChongButton, using the m_LingQuJieMian prefab.
        /// </summary>
        public void LingQuButton()
        {
            GameObject dialogObj = Singleton<UIManager>.Instance.SpawnPrefab(m_LingQuJieMian);
            dialogBox = dialogObj.GetComponent<UIDialogBox>();
            Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
        }
    }
