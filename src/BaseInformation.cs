/*
 * Drives an avatar-and-name setup panel. Start and GetName fill both the label and the input with
 * a random pair drawn from test.intance's randomusernameXing and randomusername arrays.
 * ButtonSelect, raised through OnButtonSellect, records the chosen avatar number and moves the
 * selection frame onto that button. WanCheng screens the label text and then either submits the
 * icon and name through Updateuserinfo coroutines or shows the m_BuHeFa warning. When
 * OnCallBackSuccess fires, the panel destroys itself and spawns the first tutorial prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseInformation : MonoBehaviour {
    public int mSelectButtonNum;
    public Transform m_XuanZenKuang;
    public UILabel m_NameLabel;
    public GameObject m_BuHeFa;
    public UIInput m_Input;
    /// <summary>
    /// Maps the avatar button number to the icon id that is sent and stored; for example, button 3
    /// sends 10. A number outside 0–7 makes WanCheng throw KeyNotFoundException.
    /// </summary>
    public Dictionary<int, int> intChangeDic = new Dictionary<int, int>() {
        {0, 0},
        {1, 4},
        {2, 8},
        {3, 10},
        {4, 2},
        {5, 5},
        {6, 1},
        {7, 6}
    };

    void OnEnable() {
        EventManager.OnButtonSellect += ButtonSelect;
        EventManager.OnCallBackSuccess += DestroyItSelf;
    }
    void OnDisable() {
        EventManager.OnButtonSellect -= ButtonSelect;
        EventManager.OnCallBackSuccess -= DestroyItSelf;
    }
    void Start() {
        string userName = test.intance.randomusernameXing[Random.Range(0, test.intance.randomusernameXing.Length)] + "" + test.intance.randomusername[Random.Range(0, test.intance.randomusername.Length)];
        m_NameLabel.text = userName;
        m_Input.value = userName;
    }
    //选择按钮
    public void ButtonSelect(GameObject mTouXiangButton) {
        mSelectButtonNum = mTouXiangButton.transform.GetComponent<TouXiangClass>().mTouXiangBianHao;
        // Reparenting makes the frame follow the pressed button; the scale is reset each time
        // because it is now relative to the new parent.
        m_XuanZenKuang.transform.parent = mTouXiangButton.transform;
        m_XuanZenKuang.transform.localPosition = Vector3.zero;
        m_XuanZenKuang.transform.localScale = new Vector3(0.35f, 0.35f, 1);
    }

    //点击完成
    public void WanCheng() {
        // An empty result takes the submit branch, and any other result is inserted into the
        // localized pingbiname1 message. The label text is what gets checked, not m_Input.value.
        string str = test.intance.FindPingbiFonts(m_NameLabel.text);
        if (str == string.Empty) {
            Register.intance.isxinshouyindao = true;
            Register.intance.where = "xinshouyindao";
            StartCoroutine(Updateuserinfo.requestUpdateicon((uint)intChangeDic[mSelectButtonNum]));
            test.intance.touxiangInfo = intChangeDic[mSelectButtonNum];
            Singleton<InventoryManager>.Instance.SetAchievementStatus("touxianginfo", test.intance.touxiangInfo);
            string playerName = m_NameLabel.text;
            // Odd-length names get the three characters sbl appended before saving and sending, so
            // a 3-character name becomes 6 characters.
            if (playerName.Length % 2 != 0) {
                playerName = playerName + "sbl";
            }
            PlayerPrefs.SetString("username", playerName);
            StartCoroutine(Updateuserinfo.requestUpdateName(playerName));
        } else {
            TutorialGameObject.Instance.CreatPrefab(m_BuHeFa);
            ShowBuHeFa.desstr = string.Format(Localization.Localize("pingbiname1"), str);
        }
    }
    void DestroyItSelf() {
        Destroy(gameObject);
        Singleton<UIManager>.Instance.SpawnPrefab(TutorialGameObject.Instance.m_Tutorial_1);
        Singleton<InventoryManager>.Instance.SetotherData("mGuoChangPlay", 2);
    }

    public void GetName() {
        string name = test.intance.randomusernameXing[Random.Range(0, test.intance.randomusernameXing.Length)] + "" + test.intance.randomusername[Random.Range(0, test.intance.randomusername.Length)];
        m_NameLabel.text = name;
        m_Input.value = name;
    }
}
