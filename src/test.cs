/*
 * Builds and serves level-number tables, per-level reward bookkeeping, player-name trimming,
 * dialog spawning, short effect coroutines and network request starts from one MonoBehaviour
 * reached through the static intance field. Awake publishes the instance. Start then fills avatar
 * sprite names and random-name lists, reads the saved avatar and unlock index, builds levelID and
 * levelID_forline from the level-name list, and seeds per-level flags. SetSaveID later reads those
 * tables and flags to advance "reward"+n counters in InventoryManager, each capped by the
 * otherdata of its GM.intance.rewarddiction entry. GuanKaZhuanHuan turns a 1-based line number
 * into the level code used by GetLevelID and by the level-entry request, so both depend on the
 * same three skipped positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;

/// <summary>
/// Other code reaches this component through test.intance. Several methods here also go through
/// intance rather than this, so they act on whichever instance woke last.
/// </summary>
public class test : MonoBehaviour
{
    #region Singleton
    /// <summary>
    /// Awake sets this field. If more than one test component is alive, the last one to wake
    /// replaces the earlier reference.
    /// </summary>
    public static test intance = null;
	#endregion

	public bool resetnowT = false;
	public bool buysuccessful = false;
	public bool takePlayershowT = false;
    public bool takePlayershowownT = false;
    public bool takePlayershowownT1 = false;
    public bool checkpointnew = false;
	/// <summary>
	/// Holds this value only until GetUserName finds a stored name. GetUserName runs every frame
	/// from Update and overwrites the field with the trimmed result.
	/// </summary>
	public string username = "11111111111";
	/// <summary>
	/// Start overwrites this with the "touxianginfo" achievement status, truncated from float to
	/// int.
	/// </summary>
	public int touxiangInfo = 3;
	/// <summary>
	/// Start replaces every slot with a generated sprite name, so the array's length decides how
	/// many names are made.
	/// </summary>
	public string[] touxiangSpriteName = new string[12];
	public bool takePlayershowTforshow = false;
	public string playername;
	/// <summary>
	/// showPlayers compares this against "Fairy" and "Pacifist" to choose which equipment keys go
	/// into itemsmyKey.
	/// </summary>
	public string Teshuguanqia;
	public string iconplayer;
	public int playerid;
	public string Paiming;
	public bool planehideT = false;
    public GameObject rootshowobj;
    public bool changenameT = false;
    /// <summary>
    /// Filled in Start with the entries of the localized "playername_ming" string, split on commas.
    /// </summary>
    public string[] randomusername;
    /// <summary>
    /// Filled in Start with the entries of the localized "playername_xing" string, split on commas.
    /// </summary>
    public string[] randomusernameXing;
    public int levelstationcount = 0;
    public int levelstationcheck = 0;
    /// <summary>
    /// Static, so every instance shares it. Start loads it from the "unlocklevel" other-data value,
    /// and UnlockLevelGate sets and saves 100.
    /// </summary>
    public static int unlocklevelindex = 0;
    public static int unlocklevelneed = 0;
    public bool HadClearS = false;
    public bool levelstartacceptT = false;
    /// <summary>
    /// When true, discustringFuhuocishu spends Xiezhucishu instead of Fuhuocishu, and showPlayers
    /// takes its branch for the "Fairy" and "Pacifist" levels.
    /// </summary>
    public bool haoyouxiezhuT = false;

    /// <summary>
    /// Rebuilt from scratch on each showPlayers call: it is cleared, then filled with the given
    /// item keys, each mapped to true.
    /// </summary>
    public Dictionary<string, bool> itemsmyKey = new Dictionary<string, bool>();

    /// <summary>
    /// checkwaitfun places this prefab under "RunningKnight". Its copy must be named
    /// "Effectrecordingpoints(Clone)", or later checkpoints make a new copy instead of reusing the
    /// first.
    /// </summary>
    public GameObject checkpointeff;
    public GameObject levelendeff;
    public GameObject tiaozhanshibaieff;
    public GameObject tiaozhanshibaieff1;
    public Vector3 checkpointffstartposition;
    /// <summary>
    /// Holds the last checkpoint effect copy. checkwaitfun turns it back on when the effect is
    /// already under the knight.
    /// </summary>
    private GameObject checkff;
    private GameObject levelff;

    #region 关卡相关
    /// <summary>
    /// Maps a level name to its level number. The names at zero-based positions 15, 28 and 41 are
    /// left out and later names keep counting, so the sixteenth name gets no entry and the
    /// seventeenth gets 16.
    /// </summary>
    public Dictionary<string, int> levelID = new Dictionary<string, int>();
    public Dictionary<uint, string> levelName = new Dictionary<uint, string>();
    /// <summary>
    /// Maps a level name to its 1-based position in the full list, including the three names that
    /// levelID leaves out.
    /// </summary>
    public Dictionary<string, int> levelID_forline = new Dictionary<string, int>();
    #endregion

    #region 界面相关
    public GameObject coin_zuanshi;
    public GameObject jifentishi;
    public GameObject ShenQingFHScreen;
    public GameObject FHscreen;
    public GameObject Tishiscreen;
    public GameObject Tishiscreen_onekey;
    public GameObject TilisetScreen;
    public GameObject TilisetScreen1;
    public GameObject Loading_;
	public GameObject tourlevelendrecord;
    public GameObject buylevelscreen;
    public GameObject taozhuangUI;
    public GameObject Mianfeizuanshi;
    public GameObject Mianfeijiangli;
    public GameObject TaozhuangshowScreen;
    public GameObject WukongTaozhuang;
    public static bool canshowshopT;
    private UIDialogBox dialogBox;
    #endregion

    public static int deadtimes;
    private KnightInventory inventory;


    public delegate void testdelegateHandle();
    /// <summary>
    /// eventGo raises this event. Subscribers take no arguments.
    /// </summary>
    public event testdelegateHandle testEvent;

    public void eventGo()
    {
        // An event with no subscribers is null, so invoking it without this check would throw
        // NullReferenceException.
        if (testEvent != null)
        {
            testEvent();
        }
    }
    #region ishavename
    /// <summary>
    /// Creates the rootshowobj copy only when no object named "ROOT_show" exists, so repeated calls
    /// leave a single copy.
    /// </summary>
    public void copyRoot()
    {
        if (GameObject.Find("ROOT_show") == null)
        {
            GameObject go = Instantiate(rootshowobj) as GameObject;
            // Instantiate adds a "(Clone)" suffix to the copy's name. The rename is what lets the
            // Find above see the copy on later calls.
            go.name = "ROOT_show";
        }
    }
    #endregion

    /// <summary>
    /// Runs before any Start, so other components can already use test.intance in their own Start.
    /// </summary>
    void Awake()
	{
		intance = this;
	}
	void Start()
    {
        // Slot 0 gets "UI_PlayerAvatar_1": the sprite names are 1-based while the indices are
        // 0-based.
        for (int i = 0; i < touxiangSpriteName.Length; i++)
        {
            touxiangSpriteName[i] = "UI_PlayerAvatar_" + (i + 1);
        }
		AddrandomListname();
		touxiangInfo = (int)Singleton<InventoryManager>.Instance.GetAchievementStatus("touxianginfo");
        // SetLevelId fills the tables with Dictionary.Add, which throws ArgumentException on a
        // repeated key. So it must not run twice on one instance, and the level-name list must
        // hold no repeated name.
        SetLevelId();
        // Seeding must happen before any SetSaveID call. SetSaveID counts rewards 13 to 16 and 29
        // to 32 only when those flags read 1, and rewards 23 to 25, 33 and 34 only while the
        // seeded digits remain.
        resetrewardID();
        // Cast from the float stored value to int. Because the field is static, this value is
        // shared by all instances.
        unlocklevelindex = (int)Singleton<InventoryManager>.Instance.GetotherData("unlocklevel");
    }
    /// <summary>
    /// Walks the names once with two counters: j numbers every name for levelID_forline, and k
    /// numbers only the names kept in levelID. Example: at index 16, j is 17 and k is 16, because
    /// index 15 was skipped.
    /// </summary>
    public void SetLevelId()
    {
        string[] allLevelNames = Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames();
        int j = 1;
        int k = 1;

        for (int i = 0; i < allLevelNames.Length; i++)
        {
            // These are the same three positions that resetrewardID seeds with "qishim" and that
            // GuanKaZhuanHuan maps to 101, 102 and 103.
            if (i != 15 && i != 28 && i != 41)
            {
                levelID.Add(allLevelNames[i], k);
                k ++;
            }
            levelID_forline.Add(allLevelNames[i], j);
            j ++;
        }
    }
    /// <summary>
    /// Seeds per-level save keys for every level name. Because it runs at every Start, each check
    /// only fills a gap and leaves progress that SetSaveID has already written in place.
    /// </summary>
    public void resetrewardID() 
    {
        string[] allLevelNames = Singleton<MasterOfUnlocking>.Instance.GetAllLevelNames();

        for (int i = 0; i < allLevelNames.Length; i++)
        {
            if (i == 15 || i == 28 || i == 41)
            {
                // "qishim" starts at 11. SetSaveID takes 10 off for reward 33 and 1 off for reward
                // 34, so each of the three levels can add to each of those rewards once.
                if (!Singleton<InventoryManager>.Instance.HasAchievementStatus(allLevelNames[i] + "qishim"))
                {
                    Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "qishim", 11);
                }
            }
            // Only an unset flag gets the start value. A level whose digits have all been spent
            // keeps its 0.
            if (!Singleton<InventoryManager>.Instance.HasAchievementStatus(allLevelNames[i] + "renwu"))
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "renwu", 111);
            }
            // Unlike the keys above, these flags are tested by value. A 0 is put back to 1 at
            // every start, while the 2 that SetSaveID writes after counting stays. So a level adds
            // to rewards 13 to 16 and 29 to 32 once each.
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i]+ "hat13") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "hat13", 1);
            } 
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "ranS29") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "ranS29", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "hat14") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "hat14", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "ranS30") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "ranS30", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "hat15") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "hat15", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "ranS31") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "ranS31", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "hat16") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "hat16", 1);
            }
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(allLevelNames[i] + "ranS32") == 0f)
            {
                Singleton<InventoryManager>.Instance.SetAchievementStatus(allLevelNames[i] + "ranS32", 1);
            }
        }
    }
    public int GuanKaZhuanHuan(int guanKa) 
    {
        // This branch is empty, so numbers below 16, including zero and negatives, pass through
        // unchanged, as do numbers above 42.
        if (guanKa < 16)
        {
        }
        else if (guanKa == 16)
        {
            guanKa = 101;
        }
        else if (guanKa > 16 && guanKa < 29)
        {
            guanKa = (guanKa - 1);
        }
        else if (guanKa == 29)
        {
            guanKa = 102;
        }
        else if (guanKa > 29 && guanKa < 42)
        {
            guanKa = (guanKa - 2);
        }
        else if (guanKa == 42)
        {
            guanKa = 103;
        }
        return guanKa;
    }
    /// <summary>
    /// Advances the saved counter "reward"+rewardend for one event. Two switches run in turn: the
    /// first handles counters that grow by one in any scene, and the second handles counters that
    /// depend on the loaded level's number or its per-level flags. A rewardend matched by neither
    /// switch changes nothing.
    /// </summary>
    public void SetSaveID(int rewardend)
    {
        float s = 0;

        switch (rewardend)
        {
            case 20:
                {
                    // Counts one more event, but only while the new total stays within the cap.
                    // Example: with cap 5 and saved 5, u is 6, so nothing is written.
                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                    if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                    }
                    break;
                }
            case 21:
                {
                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                    if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                    }
                    break;
                }
            case 22:
                {
                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                    if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                    }
                    break;
                }
            // Same capped +1 as rewards 20 to 22, counted in any scene.
            case 35:
		case 36:
		case 37:
		case 38:
		case 39:
            case 101:
            case 102:
            case 103:
                {
                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                
					if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);    
                    }
                    
                    break;
                }

        }
        // Everything below needs the level number of the scene that is loaded, except rewards 33
        // and 34, which count only the three levels left out of levelID. Other scenes missing from
        // levelID get only the counters above.
        if (levelID.ContainsKey(Application.loadedLevelName) || rewardend == 33 || rewardend == 34)
        {
            s = levelID.ContainsKey(Application.loadedLevelName) ? levelID[Application.loadedLevelName] : 0; //know number in this level;
                  switch (rewardend)
            {
                // Keeps the highest level number reached. The number is stored only when it is
                // above the saved value and not above the cap. Example: with cap 10 and saved 4,
                // level 7 stores 7, while level 12 leaves 4.
                case 1:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                        GM.intance.rewarddiction[rewardend].otherdata)
                    {
						if(s<=GM.intance.rewarddiction[rewardend].otherdata)
                        if (s > Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend))
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus(
                                "reward" + rewardend, s);
                        }
                    }
                    break;
                case 2:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                        GM.intance.rewarddiction[rewardend].otherdata)
                    {
						if (s <= GM.intance.rewarddiction[rewardend].otherdata)
                        if (s > Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend))
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus(
                                "reward" + rewardend, s);
                        }
                    }
                    break;
                // Rewards 6, 7, 12 and 28 work as flags: the counter is set to 1, not incremented,
                // while the saved value is within the cap.
                case 6:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                        GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus(
                            "reward" + rewardend, 1);
                    }
                    break;
                case 7:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                       GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus(
                            "reward" + rewardend, 1);
                    }
                    break;
                case 12:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                      GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus(
                            "reward" + rewardend, 1);
                    }
                    break;
                case 28:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                      GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        Singleton<InventoryManager>.Instance.SetAchievementStatus(
                            "reward" + rewardend, 1);
                    }
                    break;
                // Each reward covers its own band of cap levels after the first three. Reward 3
                // covers levels 4 to cap+3, reward 4 the next cap levels, and reward 5 the next.
                // The stored value is the position inside the band, kept only if higher. Example:
                // with cap 5, reward 4 covers levels 9 to 13, and level 11 stores 3.
                case 3:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 2) + 3)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (s - (GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3) >
                                    Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend))
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(
                                        "reward" + rewardend,
                                        s - (GM.intance.rewarddiction[rewardend].otherdata*(rewardend - 3) + 3));
                                }
                            }
                        }
                    }
                    break;
                case 4:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 2) + 3)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (s - (GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3) >
                                    Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend))
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(
                                        "reward" + rewardend,
                                        s - (GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3));
                                }
                            }
                        }
                    }
                    break;
                case 5:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 2) + 3)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <=
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (s - (GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3) >
                                    Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend))
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(
                                        "reward" + rewardend,
                                        s - (GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 3) + 3));
                                }
                            }
                        }
                    }
                    break;
                // Counts a level once, and only among the first three levels. The level's
                // "teshurenwu" flag is set to 1 as it counts. Because the flag belongs to the
                // level, not the reward, a level that counted for any of rewards 8 to 11 counts
                // for none of the others.
                case 8:
                    // s is at least 1 here, because the only way to reach this switch without a
                    // levelID entry is rewardend 33 or 34.
                    if (s <= 3)
                    {
                        if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                            GM.intance.rewarddiction[rewardend].otherdata)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "teshurenwu") == 0)
                            {
                                   Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "teshurenwu", 1);

                                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                            }
                        }
                    }
                    break;
                // Uses the same per-level flag as reward 8, over bands of cap levels after the
                // first three. Reward 9 covers levels 4 to cap+3, reward 10 the next cap levels,
                // and reward 11 the next. Example: with cap 4, reward 10 covers levels 8 to 11.
                case 9:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 9) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 8) + 3)
                        {
                            // The test is strict less-than, so the last count brings the counter
                            // exactly to the cap and further levels add nothing.
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "teshurenwu") == 0)
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "teshurenwu", 1);

                                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                }
                            }
                        }
                    }
                    break;
                case 10:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 9) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 8) + 3)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "teshurenwu") == 0)
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "teshurenwu", 1);

                                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                }
                            }
                        }
                    }
                    break;
                case 11:
                    if (s > GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 9) + 3)
                    {
                        if (s <= GM.intance.rewarddiction[rewardend].otherdata * (rewardend - 8) + 3)
                        {
                            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                                GM.intance.rewarddiction[rewardend].otherdata)
                            {
                                if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "teshurenwu") == 0)
                                {
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "teshurenwu", 1);

                                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                                    Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                }
                            }
                        }
                    }
                    break;

                // Counts a level once for reward 13 when its "hat13" flag is 1. The flag value is
                // added to the counter, then the flag is set to 2 so the level cannot count again,
                // and resetrewardID never turns 2 back to 1. Rewards 14 to 16 repeat this with
                // their own flags.
                case 13:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                            GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend) == 1)
                        {
                            // Adding the flag instead of 1f gives the same result only because the
                            // test above has just required the flag to be 1.
                            float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "hat" + rewardend, 2);
                        }
                    }
                    break;
                case 14:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                             GM.intance.rewarddiction[rewardend].otherdata)
                    {
						if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend) == 1)
                        {
                            float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "hat" + rewardend, 2);
                        }
                    }
                    break;
                case 15:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                           GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend) == 1)
                        {
                            float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "hat" + rewardend, 2);
                        }
                    }
                    break;
                case 16:
                    if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                           GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend) == 1)
                        {
                            float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "hat" + rewardend);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "hat" + rewardend, 2);
                        }
                    }
                    break;
                // Same capped +1 as rewards 20 to 22, but only in scenes listed in levelID.
                case 17:
                case 18:
                case 19:
                    {
                        float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                        if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                        }
                        break;
                    }
		// Each of these rewards spends one decimal digit of the level's "renwu" value, which is
		// seeded 111: 23 takes the hundreds digit, 24 the tens and 25 the units. Each test also
		// checks rewardend, so one call can match only its own test. Example: from 111, reward 24
		// gives 101, reward 25 gives 100 and reward 23 gives 0. A second reward 24 on 101 finds no
		// tens digit.
		case 23:
            case 24:
            case 25:
                {
                    // The cap check comes before any digit is spent, so a reward already at its
                    // cap leaves the level's digit unspent.
                    float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;
                    
                    if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                    {
                        if(Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") >= 100 && rewardend == 23)
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "renwu", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") - 100);
                        }
                        // These four values are every value that has a tens digit of 1 when each
                        // digit starts at 1 and only goes down.
                        if ((Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") == 10 || Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") == 11 || Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") == 110 || Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") == 111) && rewardend == 24)
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "renwu", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") - 10);
                        }
                        if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") % 10==1 && rewardend == 25)
                        {
                            Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                            Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "renwu", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "renwu") - 1);
                        }
                    }
                    break;
                }
            // Same once-per-level scheme as rewards 13 to 16, but using the level's "ranS"+n flag.
            case 29:
                  if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                          GM.intance.rewarddiction[rewardend].otherdata)
                  {
                      if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend) == 1)
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend);
                          Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                          Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend, 2);
                      }
                  }
                  break;
              case 30:
                  if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                           GM.intance.rewarddiction[rewardend].otherdata)
                  {
                      if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend) == 1)
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend);
                          Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                          Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend, 2);
                      }
                  }
                  break;
              case 31:
                  if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                           GM.intance.rewarddiction[rewardend].otherdata)
                  {
                      if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend) == 1)
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend);
                          Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                          Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend, 2);
                      }
                  }
                  break;
              case 32:
                  if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) <
                           GM.intance.rewarddiction[rewardend].otherdata)
                  {
                      if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend) == 1)
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName +"ranS" + rewardend);
                          Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);

                          Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName  + "ranS" + rewardend, 2);
                      }
                  }
                  break;
              // Counts only in the three named scenes. This body is identical to case 34's, and
              // the rewardend tests inside pick the tens digit of "qishim" for 33 and the units
              // digit for 34. Example: from 11, reward 34 gives 10, then reward 33 gives 0.
              case 33:
                  {
			Debug.Log("username=========================================================>"+Application.loadedLevelName);
                      // These names must match the loaded scene names exactly; a scene under any
                      // other name counts for neither reward 33 nor 34.
                      if (Application.loadedLevelName == "RotatingFloor" || Application.loadedLevelName == "WorldBuilding" || Application.loadedLevelName == "Blazing Inferno")
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                          if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                          {
                              if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") >= 10 && rewardend == 33)
                              {
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "qishim", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") - 10);
                              }
                              if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") % 10 == 1 && rewardend == 34)
                              {
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "qishim", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") - 1);
                              }
                          }
                      }
                      break;
                  }
              case 34:
                  {
			Debug.Log("username=========================================================>" + Application.loadedLevelName);
                      if (Application.loadedLevelName == "RotatingFloor" || Application.loadedLevelName == "WorldBuilding" || Application.loadedLevelName == "Blazing Inferno")
                      {
                          float u = Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + rewardend) + 1f;

                          if (u <= GM.intance.rewarddiction[rewardend].otherdata)
                          {
                              if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") >= 10 && rewardend == 33)
                              {
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "qishim", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") - 10);
                              }
                              if (Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") % 10 == 1 && rewardend == 34)
                              {
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + rewardend, u);
                                  Singleton<InventoryManager>.Instance.SetAchievementStatus(Application.loadedLevelName + "qishim", Singleton<InventoryManager>.Instance.GetAchievementStatus(Application.loadedLevelName + "qishim") - 1);
                              }
                          }
                      }
                      break;
                  }
        }
        }
    }
    /// <summary>
    /// Writes 0 to every counter from "reward"+GM.intance.Rewardcount through
    /// "reward"+GM.intance.RewardcountDay, both ends included. If the first number is the larger,
    /// nothing is written.
    /// </summary>
    void GetRenwuID()      //重置刷新
    {

		for (int i = GM.intance.Rewardcount; i <= GM.intance.RewardcountDay; i++)
        {
            
                Singleton<InventoryManager>.Instance.SetAchievementStatus("reward" + i, 0);
            
        }
    }
    /// <summary>
    /// Counts the rewards whose saved value equals its cap exactly, checking reward 1 to
    /// Rewardcount and reward 101 to RewardcountDay. Saved values of 100 or more are not counted.
    /// </summary>
    public int ShowRewardcoun() 
    {
        int falsenumber = 0;
        for (int i = 0; i < GM.intance.Rewardcount; i++)
        {
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + (i + 1)) < 100)
            {
                if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + (i + 1)) == GM.intance.rewarddiction[i + 1].otherdata)
                {
                    falsenumber++;
                }
            }
        }
        // The loop starts at 100 because it reads reward i+1, so the first key checked is
        // "reward101". Example: a RewardcountDay of 103 checks 101, 102 and 103.
        for (int i = 100; i < GM.intance.RewardcountDay; i++)
        {
            if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + (i + 1)) < 100)
            {
                if (Singleton<InventoryManager>.Instance.GetAchievementStatus("reward" + (i + 1)) == GM.intance.rewarddiction[i + 1].otherdata)
                {
                    falsenumber++;
                }
            }
        }

        return falsenumber;
    }



    /// <summary>
    /// Returns the stored name trimmed for display: a trailing "sbl" is removed, then the rest is
    /// cut to 6 characters. Names shorter than 3 characters are returned unchanged. Example:
    /// "abcdefghsbl" becomes "abcdefgh", then "abcdef".
    /// </summary>
    public string GetUserName()
	{
		// When the lookup yields null, the field keeps its earlier, already trimmed value, and
		// that value is trimmed again.
		if(PlayerPrefs.GetString("username",null)!=null)
		{
			username = PlayerPrefs.GetString("username");
		}

		if(username.Length>=3)
		{
			if(username.Substring (username.Length -3)=="sbl")
			{
				username = username.Substring(0,username.Length -3);
			}
			if(username.Length>6)
			{
				username = username.Substring(0,6);
			}
		}

		return username;

	}

	/// <summary>
	/// The return value is discarded; the call is made for its write to username, refreshed from
	/// PlayerPrefs every frame.
	/// </summary>
	void Update()
	{
		GetUserName();
	}

	/// <summary>
	/// The request coroutine belongs to this component, so it stops if this GameObject is
	/// deactivated or destroyed.
	/// </summary>
	public void askforinfo_(int id)
	{
		StartCoroutine(Updateuserinfo.requestUserInfo(id));
	}
	#region set helper
	public void getHelpPlayers(int headid,int bodyid,int weaponid,int shildid,int trailid)
	{
    
	}
	#endregion

	#region set items
	public void ChangeIteminScence()
	{
   }
	#endregion

	/// <summary>
	/// Outside a tournament and without haoyouxiezhuT, it lowers Fuhuocishu, never below 0, and
	/// calls showFuhuosetScreen once none are left. Otherwise it lowers Xiezhucishu. Either way the
	/// label under BarStation's FHtipsobj shows "X" and the remaining count. Example: 1 left
	/// becomes 0, the screen opens and the label reads "X0"; with 0 left, the count stays 0 and the
	/// screen opens again.
	/// </summary>
	public void discustringFuhuocishu() {
		if(!Singleton<TournamentManager>.Instance.TournamentActive && !intance.haoyouxiezhuT)
		{
			if(TimeManager.intance.Fuhuocishu>0)
			{
				TimeManager.intance.Fuhuocishu--;
			}
			if(TimeManager.intance.Fuhuocishu<=0)
			{
				intance.showFuhuosetScreen();
			}
			BarStation.instance.FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X" + TimeManager.intance.Fuhuocishu;
		}
		else
		{
			TimeManager.intance.Xiezhucishu--;
			BarStation.instance.FHtipsobj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = "X" + TimeManager.intance.Xiezhucishu;
		}
	}
	/// <summary>
	/// Outside "Fairy" and "Pacifist", or once when takePlayershowTforshow is set, all five keys go
	/// into itemsmyKey and that flag is cleared. In those two levels with haoyouxiezhuT set, only
	/// head, body and trail go in. The level's own weapon (and, for "Pacifist", its shield) is
	/// switched on under the attach points, and the given weapon's copy is switched off. In any
	/// other case the dictionary is left empty.
	/// </summary>
	public void showPlayers(string head, string body, string weapon, string shild, string trail)
    {
        intance.itemsmyKey.Clear();
		if((intance.Teshuguanqia!="Fairy" && intance.Teshuguanqia!="Pacifist")||intance.takePlayershowTforshow)
        {
			intance.takePlayershowTforshow = false;
			// Two parts may share a key, and Dictionary.Add would throw ArgumentException on the
			// second, so each add is guarded.
			if (!intance.itemsmyKey.ContainsKey(head))
			{
				intance.itemsmyKey.Add(head, true);
			}
			if (!intance.itemsmyKey.ContainsKey(weapon))
			{
				intance.itemsmyKey.Add(weapon, true);
			}
			if (!intance.itemsmyKey.ContainsKey(shild))
			{
				intance.itemsmyKey.Add(shild, true);
			}
			if (!intance.itemsmyKey.ContainsKey(body))
			{
				intance.itemsmyKey.Add(body, true);
			}
			if (!intance.itemsmyKey.ContainsKey(trail))
			{
				intance.itemsmyKey.Add(trail, true);
			}
        }
		else if(intance.haoyouxiezhuT)
		{
			if (!intance.itemsmyKey.ContainsKey(head))
			{
				intance.itemsmyKey.Add(head, true);
			}
			if (!intance.itemsmyKey.ContainsKey(body))
			{
				intance.itemsmyKey.Add(body, true);
			}
			if (!intance.itemsmyKey.ContainsKey(trail))
			{
				intance.itemsmyKey.Add(trail, true);
			}
			if(intance.Teshuguanqia=="Fairy")
			{
				if (!GameObject.Find("knt_weap_attach").transform.FindChild("weapon_butterflyNet(Clone)").gameObject.Equals(true))
				{
					GameObject.Find("knt_weap_attach").transform.FindChild("weapon_butterflyNet(Clone)").gameObject.SetActive(true);
				}
			}
			else if(intance.Teshuguanqia=="Pacifist")
			{
				if (!GameObject.Find("knt_weap_attach").transform.FindChild("weapon_pacifism(Clone)").gameObject.Equals(true))
				{
					GameObject.Find("knt_weap_attach").transform.FindChild("weapon_pacifism(Clone)").gameObject.SetActive(true);
				}
				if (!GameObject.Find("knt_shld_attach").transform.FindChild("shield_pacifism(Clone)").gameObject.Equals(true))
				{
					GameObject.Find("knt_shld_attach").transform.FindChild("shield_pacifism(Clone)").gameObject.SetActive(true);
				}
			}
			// The search finds the weapon copy anywhere in the scene, but only the child of
			// "knt_weap_attach" with that name is switched off.
			if(GameObject.Find(weapon+"(Clone)")!=null)
			{
				GameObject.Find("knt_weap_attach").transform.FindChild(weapon+"(Clone)").gameObject.SetActive(false);
			}
		}
	}
	#region random name
    /// <summary>
    /// An empty localized string still yields one empty entry, because String.Split returns at
    /// least one element.
    /// </summary>
    private void AddrandomListname()
    {
        var xingname = Localization.Localize("playername_xing");
        var mingname = Localization.Localize("playername_ming");

        randomusername = mingname.Split(',');
        randomusernameXing = xingname.Split(',');
	}
	#endregion

    #region 屏蔽非法字符检测

    /// <summary>
    /// Tests every substring of namestr, each start with every end, by hashing it with
    /// Common_clamp.get_liner_hash and looking the hash up in GM.intance.zikuList; any result other
    /// than -1 is a match. A name of length n costs n(n+1)/2 hashes. No match returns an empty
    /// string.
    /// </summary>
    public string FindPingbiFonts(string namestr)	//遍历字符串对象中的UTF8字符
	{
		string strfonts = string.Empty;
		for (int i = 0; i < namestr.Length; i++)
		{
			for (int j = i+1; j <= namestr.Length; j++)
			{
				var _font = namestr.Substring(i,j-i);
				uint hash = Common_clamp.get_liner_hash(_font, 0);				     			
				if (Common_clamp.binary(GM.intance.zikuList, hash) != -1)
				{
					strfonts = _font;
					// The break ends only the inner loop, so the result is the shortest match at
					// the last starting position that has one. Example: if "ab" and "cd" both
					// match in "abcd", the result is "cd".
					break;
				}
			}
		}
		return strfonts;
	}
	#endregion

	/// <summary>
	/// Marks the item owned by writing 1 to its "id" key. Its saved level is raised to the item's
	/// Level only when that is higher, so a lower-level copy never lowers it. Example: saved 2 and
	/// Level 3 give 3; Level 1 leaves 2.
	/// </summary>
	public void beTakedID(int itemID)	//itemID
	{
		Singleton<InventoryManager>.Instance.SetAchievementStatus(GM.intance.ItemGetKey[itemID].Name + "id" , 1);	//将对应物品拥有的设置为1
        if (Singleton<InventoryManager>.Instance.GetAchievementStatus_items(GM.intance.ItemGetKey[itemID].Name + "itemlevel")< GM.intance.ItemGetKey[itemID].Level)
		{
			Singleton<InventoryManager>.Instance.SetAchievementStatus(GM.intance.ItemGetKey[itemID].Name + "itemlevel" , GM.intance.ItemGetKey[itemID].Level);
		}
	}
	/// <summary>
	/// True only when the owned items flagged true fill the four slots with exactly the sheep helm,
	/// body, weapon and shield.
	/// </summary>
	public bool CanrunthisAddscore()
	{
		bool havedreaming = false;
		string[] haveit = new string[4];
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		inventory.ValidateEquipment();
		Dictionary<string, bool> OwnedItems = inventory.GetOwnedItems();
		// Each item flagged true goes into one slot by the first substring it contains, checked in
		// the order helm, body, weapon or sword, then shi. Later items overwrite earlier ones in
		// the same slot, so with several true items of one kind the result follows the
		// dictionary's enumeration order. Keys containing none of these are ignored.
		foreach (var item in OwnedItems)
		{
			if(item.Value)
			{
				if(item.Key.Contains("helm")){haveit[0]=item.Key;}
				else if(item.Key.Contains("body")){haveit[1]=item.Key;}
				else if(item.Key.Contains("weapon")||item.Key.Contains("sword")){haveit[2]=item.Key;}
				else if(item.Key.Contains("shi")){haveit[3]=item.Key;}
			}
				
		}
		if(haveit[0]=="helm_sheep" && haveit[1]=="body_sheep" && haveit[2]=="weapon_sheep" && haveit[3] =="shield_sheep")
		{
			havedreaming = true;
		}

		return havedreaming;
	}
	/// <summary>
	/// Uses the same slot scan as CanrunthisAddscore, but accepts any one of four full sets:
	/// princess, wukong (whose helm key is "helm_roll_kills_enemies3"), panda or sheep.
	/// </summary>
	public bool Canrunthis()
	{
		bool havedreaming = false;
		string[] haveit = new string[4];
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		inventory.ValidateEquipment();
		Dictionary<string, bool> OwnedItems = inventory.GetOwnedItems();
		foreach (var item in OwnedItems)
		{
			if(item.Value)
			{
				if(item.Key.Contains("helm")){haveit[0]=item.Key;}
				else if(item.Key.Contains("body")){haveit[1]=item.Key;}
				else if(item.Key.Contains("weapon")||item.Key.Contains("sword")){haveit[2]=item.Key;}
				else if(item.Key.Contains("shi")){haveit[3]=item.Key;}
			}
				
		}
		if((haveit[0]=="helm_princess" && haveit[1]=="body_princess" && haveit[2]=="weapon_princess" && haveit[3] =="shield_princess")
		   || (haveit[0]=="helm_roll_kills_enemies3" && haveit[1]=="body_wukong" && haveit[2]=="weapon_wukong" && haveit[3] =="shield_wukong")
		   ||(haveit[0]=="helm_panda" && haveit[1]=="body_panda" && haveit[2]=="weapon_panda" && haveit[3] =="shield_panda")
		   ||(haveit[0]=="helm_sheep" && haveit[1]=="body_sheep" && haveit[2]=="weapon_sheep" && haveit[3] =="shield_sheep"))
		{
			havedreaming = true;
		}

		return havedreaming;
	}
	/// <summary>
	/// Puts the item ID of each owned item flagged true into five slots (helm, body, weapon or
	/// sword, shi, trail), looking each up in GM.intance.ItemsID by its key followed by its saved
	/// item level. The IDs are then sent with Purchasetonet.requestequip_update. Example:
	/// "helm_panda" at level 2 is looked up as "helm_panda2". A slot with no matching item is sent
	/// as 0.
	/// </summary>
	public void LineItemUp()
	{
		int[] itemidss = new int[5];
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		inventory.ValidateEquipment();
		Dictionary<string, bool> OwnedItems = inventory.GetOwnedItems();
		foreach (var item in OwnedItems)
		{
			Debug.Log("Loading itemName================================================"+item.Key);

			if(item.Value)
			{
                Logger.Log("Loading itemID " + GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]);

                if (item.Key.Contains("helm")) { Debug.Log("==============================head"+Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")); itemidss[0] = GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]; }
                else if (item.Key.Contains("body")){ Debug.Log("==============================body"+item.Key); itemidss[1] = GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]; }
				else if(item.Key.Contains("weapon")||item.Key.Contains("sword"))
                { itemidss[2] = GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]; Debug.Log("==============================weapon"); }
                else if (item.Key.Contains("shi")) { itemidss[3] = GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]; Debug.Log("==============================shield"); }
                else if (item.Key.Contains("trail")) { itemidss[4] = GM.intance.ItemsID[item.Key + Singleton<InventoryManager>.Instance.GetAchievementStatus_items(item.Key + "itemlevel")]; Debug.Log("==============================trail"); }

            }
		}


		Debug.Log("adezhishiduoshao" + itemidss[0]);

		Debug.Log("adezhishiduoshao" + itemidss[1]);

		Debug.Log("adezhishiduoshao" + itemidss[2]);

		Debug.Log("adezhishiduoshao" + itemidss[3]);

		Debug.Log("adezhishiduoshao" + itemidss[4]);


		// This is set before the request starts, so anything reading Register.intance.where during
		// the request sees "exitshop".
		Register.intance.where = "exitshop";
		StartCoroutine(Purchasetonet.requestequip_update(itemidss[0],itemidss[1],itemidss[2],itemidss[3],itemidss[4]));
	}
	/// <summary>
	/// Runs BarStation's checkpoint handling, then shows the checkpoint effect for half a second.
	/// </summary>
	public void checkpointaddfun()
	{
		BarStation.instance.checkpointFun ();

		StartCoroutine(checkwaitfun ());
	}
	public void levelcomefffun()
	{

		StartCoroutine(levelEndefffun ());
	}
    /// <summary>
    /// Like any iterator method, this runs only when passed to StartCoroutine. The effect copy is
    /// created after the zero-second wait and is not kept.
    /// </summary>
    public IEnumerator PlayeffAndOut()
    {
        yield return new WaitForSeconds(0f);
        GameObject eff = Instantiate(tiaozhanshibaieff) as GameObject;
    }
    /// <summary>
    /// The first time, it places the checkpoint effect under "RunningKnight" at local (0, -1, 0).
    /// Each later checkpoint reuses the same copy by turning it on for 0.5 s.
    /// </summary>
    IEnumerator checkwaitfun()
	{
		if (GameObject.Find ("RunningKnight").transform.FindChild ("Effectrecordingpoints(Clone)") == null)
		{
			checkff = Instantiate(checkpointeff) as GameObject;
			checkff.transform.parent = GameObject.Find ("RunningKnight").transform;
			// The offset is set after parenting so it is relative to the knight.
			checkff.transform.localPosition = new Vector3(0,-1,0);
			yield return new WaitForSeconds(0.5f);
			checkff.SetActive(false);
		}
		else
		{
			checkff.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			checkff.SetActive(false);
		}
	}
	/// <summary>
	/// levelcomefffun starts this coroutine, and levelff keeps only the newest copy.
	/// </summary>
	IEnumerator levelEndefffun()
	{
		yield return new WaitForSeconds(1.5f);
		levelff = Instantiate(levelendeff) as GameObject;


	}
    /// <summary>
    /// WaitForSeconds counts scaled time, so with Time.timeScale at 0, tiaozhanshibaieff1 never
    /// appears.
    /// </summary>
    public IEnumerator tiaozhanshibaiEfffun(float time)
    {
        yield return new WaitForSeconds(time);
        GameObject eff = Instantiate(tiaozhanshibaieff1) as GameObject;
    }

    /// <summary>
    /// Applies the same trimming as GetUserName to any name without touching the username field;
    /// null gives an empty string. Example: "knightsbl" becomes "knight".
    /// </summary>
    public string CutUsername(string name)
	{
		string namestrings = string.Empty;
		if(name!=null)
		{
			namestrings = name;
		}

		if(namestrings.Length>=3)
		{
			if(namestrings.Substring (namestrings.Length -3)=="sbl")
			{
				namestrings = namestrings.Substring(0, namestrings.Length -3);
			}
			if(namestrings.Length>6)
			{	
				namestrings = namestrings.Substring(0,6);
			}
		}

		return namestrings;
	}

	#region Loading_Screen
	/// <summary>
	/// Both this method and Loading_Screenunshow ask UIManager.SpawnPrefab for Loading_. Hiding
	/// affects the shown screen only if SpawnPrefab hands back the same object both times.
	/// </summary>
	public void Loading_Screenshow()
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(Loading_);
        go_1.SetActive(true);
    }
	public void Loading_Screenunshow()
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(Loading_);
        go_1.SetActive(false);
    }
	#endregion

	#region Tilizhi
	/// <summary>
	/// The dialog methods below share this pattern: spawn the prefab through UIManager, take its
	/// UIDialogBox and let WindowManager show it. dialogBox keeps only the most recent box.
	/// </summary>
	public void showFuhuosetScreen()
	{
        GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(TilisetScreen1);
        dialogBox = go_1.GetComponent<UIDialogBox>();
        Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
	}
    public void showtaozhuangpveScreen()
    {
        GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(TaozhuangshowScreen);
        dialogBox = go_1.GetComponent<UIDialogBox>();
        Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
    }
    /// <summary>
    /// While TimeManager.tilizhi_PVE is above 0, it branches on TutorialState. State 5 on
    /// "EasyBounce" spawns m_Tutorial_4 and the FH screen. Any other state of 5 or more starts
    /// Player_assist.requestplayer_assist. Below 5, it sends the level-entry request directly. At 0
    /// or less, the TilisetScreen dialog opens instead.
    /// </summary>
    public void showTilisetscreen()
	{
		if (TimeManager.tilizhi_PVE > 0)
		{
			int TutorialState = (int) Singleton<InventoryManager>.Instance.GetotherData("TutorialState");
            if (TutorialState >= 5)
            {
                if (TutorialState == 5 && TutorialGameObject.Instance.TutorialLevelName == "EasyBounce")
                {
                    Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_4);
                    intance.showFHscreen();
                }
                else
                {	
					StartCoroutine(Player_assist.requestplayer_assist ());  
				}
            }
            else
            {
                Register.intance.where = "xinshouenter";
				string	levelNames=LevelSelectLevelButton.xuanzelevelName;
				// Indexing throws KeyNotFoundException if the selected level name is not in
				// levelID_forline.
				int	guanka=intance.levelID_forline[levelNames];
				int	seltedlevel=Singleton<ObjectivesManager>.Instance.SelectedObjectiveNum;
				uint guanka_ = (uint)intance.GuanKaZhuanHuan(guanka)*100 + (uint)seltedlevel;
				Debug.Log("guankashu-------------------------------------->" + guanka_);
				
				StartCoroutine(Register.intance.requestcomEnterLevel(guanka_,0,guanka));
            }
		}
		else
		{
			GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(TilisetScreen);
            dialogBox = go_1.GetComponent<UIDialogBox>();
            Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
		}
	}
	#endregion
	#region Tishi
	/// <summary>
	/// Shows a confirmation box with one accept button and no callback; the overload below passes
	/// acceptCallback through instead.
	/// </summary>
	public void TipsScreenshow(string des , string titlse = "")
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(Tishiscreen);
        UIConfirmationBox conBox = go_1.GetComponent<UIConfirmationBox>();
        conBox.SetUp(des, "AcceptButton", null,titlse,null);
        Singleton<WindowManager>.Instance.ShowDialog(conBox);
	}
	public void TipsScreenshow(string des, string titlse, Action<int> acceptCallback)
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(Tishiscreen);
		UIConfirmationBox conBox = go_1.GetComponent<UIConfirmationBox>();
		conBox.SetUp(des, "AcceptButton", null, titlse, acceptCallback);
		Singleton<WindowManager>.Instance.ShowDialog(conBox);
	}
	public void showMianfeizuanshiScreen()
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(Mianfeizuanshi);
		dialogBox = go_1.GetComponent<UIDialogBox>();
		Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
	}
	public void showtaozhuangScreen()
	{
		GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(taozhuangUI);
		dialogBox = go_1.GetComponent<UIDialogBox>();
		Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
	}
	#endregion

	public void showFHscreen()
	{
        GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(FHscreen);
        dialogBox = go_1.GetComponent<UIDialogBox>();
        Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
	}
	/// <summary>
	/// The "Game Root" child of the UI root is hidden before the dialog opens.
	/// </summary>
	public void showLevelendShenFH()
	{
        GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(ShenQingFHScreen);
        dialogBox = go_1.GetComponent<UIDialogBox>();

        GameObject.Find (UIManager.UIRootName).transform.FindChild ("Game Root").gameObject.SetActive (false);
        Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
	}

	#region 商店
	/// <summary>
	/// A current of 3 sets buy_what to "Coins", and 1 sets it to "Zuanshi". If the shop window
	/// already exists (found by its clone name), refreshstart is set instead of spawning a second
	/// window. Any other value shows a fixed notice through UIManager.ShowDialog.
	/// </summary>
	public void showShop(int current)
	{
		if(current == 3)
		{
			Register.intance.buy_what = "Coins";
			
			if (GameObject.Find("UI Get Coins Zuanshi(Clone)") != null)
			{
				Register.intance.refreshstart =  true;
			}
			else
			{
				GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(coin_zuanshi);
                dialogBox = go_1.GetComponent<UIDialogBox>();
                Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
			}
		}
		else if(current == 1)
		{
			Register.intance.buy_what = "Zuanshi";
			
			if (GameObject.Find("UI Get Coins Zuanshi(Clone)") != null)
			{
				Register.intance.refreshstart =  true;
			}
			else
			{
				GameObject go_1 = Singleton<UIManager>.Instance.SpawnPrefab(coin_zuanshi);
                dialogBox = go_1.GetComponent<UIDialogBox>();
                Singleton<WindowManager>.Instance.ShowDialog(dialogBox);
			}
		}
		else
		{
            Singleton<UIManager>.Instance.ShowDialog("积分不足！", "AcceptButton");
        }
	}
	#endregion
	/// <summary>
	/// Waits 2 s, then creates the tournament record prefab through TutorialGameObject.CreatPrefab.
	/// </summary>
	public IEnumerator showRecourdTournamentScreen()
	{
		yield return new WaitForSeconds(2f);
		TutorialGameObject.Instance.CreatPrefab(tourlevelendrecord);
	}
	/// <summary>
	/// With Distinguish 0, it shows aniobj[0] to aniobj[9] one every 0.1 s, rolls text from starti
	/// to starti+count, waits 1 s and starts a second run with Distinguish 1. That run rolls the
	/// tournament HUD label from total_sc up by indexadd × 50, then stops time, plays the next
	/// level and sets where to "Arena_Chapter_Finish". Example: an indexadd of 3 adds 150.
	/// </summary>
	public IEnumerator addcountforAni(long starti, long count, UILabel text, int Distinguish)
	{
		if (Distinguish == 0)
		{
			UITournamentlevelend_record.intance.aniobj[0].SetActive(true);

			// aniobj needs at least 10 entries. Index 0 is shown before the loop, so the first one
			// appears without delay.
			for (int k = 1; k < 10; k++)
			{
				yield return new WaitForSeconds(.1f);
				UITournamentlevelend_record.intance.aniobj[k].SetActive(true);
			}
		}
	
		GlobalMethod.Instance.GunDong(starti, count + starti, 1, text);

		yield return new WaitForSeconds(1.0f);

		if (Distinguish == 0)
		{
			// The HUD is found by its clone name, and the second run rolls this label, not the one
			// passed in.
			UILabel textnew = GameObject.Find("Tournament HUD(Clone)").GetComponent<ObjectiveHUDParams>().objectiveText;
			StartCoroutine(test.intance.addcountforAni(ObjectiveHUDParams.total_sc, ((TournamentManager.indexadd) * 50), textnew, 1));
		}
		else if (Distinguish == 1)
		{
			// Time.timeScale is set to 0 before PlayNextLevel, so any WaitForSeconds started
			// afterwards stays paused until something raises the scale again.
			Time.timeScale = 0;
            Singleton<TournamentManager>.Instance.PlayNextLevel();
            Register.intance.where = "Arena_Chapter_Finish";
        }
	}
	/// <summary>
	/// Returns false only when the first four item ids in the goods entry's comma-separated
	/// item_list all name items present as keys in the owned-item dictionary, whatever their true
	/// or false value; otherwise it returns true. Each id is parsed only after the previous item
	/// has been found.
	/// </summary>
	public bool HaveBoughttthis(int id)
	{
		bool enoughspcial = true;
		InventoryManager inventory = Singleton<InventoryManager>.Instance;
		inventory.ValidateEquipment();
		
		Dictionary<string, bool> OwnedItems = inventory.GetOwnedItems();
		if(OwnedItems.ContainsKey(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[id].item_list.Split(',')[0])].Name))
		{
			if(OwnedItems.ContainsKey(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[id].item_list.Split(',')[1])].Name))
			{
				if(OwnedItems.ContainsKey(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[id].item_list.Split(',')[2])].Name))
				{
					if(OwnedItems.ContainsKey(GM.intance.ItemGetKey[int.Parse(GM.intance.goodsKey[id].item_list.Split(',')[3])].Name))
					{
						enoughspcial = false;
					}
				}
			}
		}
		return enoughspcial;
	}
	/// <summary>
	/// Sets the unlock index to 100, saves it as "unlocklevel" and refreshes the level-select
	/// screen through its coroutine.
	/// </summary>
	public void UnlockLevelGate()
	{
		unlocklevelindex = 100;
		Singleton<InventoryManager>.Instance.SetotherData("unlocklevel",unlocklevelindex);

        StartCoroutine(Singleton<LevelSelectManager>.Instance.ReFresh());
    }

    /// <summary>
    /// Example: the name at index 41 is missing from levelID, its line number is 42, and the result
    /// is 103. A name in neither table gives 0.
    /// </summary>
    public uint GetLevelID(string level_name)
    {
        if (levelID.ContainsKey(level_name))
        {
            return (uint)levelID[level_name];
        }
        // The levels left out of levelID keep their own codes 101, 102 and 103.
        if (levelID_forline.ContainsKey(level_name))
        {
            return (uint)GuanKaZhuanHuan(levelID_forline[level_name]);
        }
        return 0;
    }
    /// <summary>
    /// Returns null when no entry exists for the id.
    /// </summary>
    public string GetLevelName(uint level_id)
    {
        if (levelName.ContainsKey(level_id))
        {
            return levelName[level_id];
        }
        return null;
    }
}
