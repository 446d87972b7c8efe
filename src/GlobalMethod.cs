/*
 * A scene-wide helper reached through Instance, which Awake sets; it is null until this object has
 * awoken and then points at the latest awakened copy. GunDong queues a count animation whose
 * parameters are kept in five parallel lists that share one index. Each Update advances every
 * entry by unscaled time, writes the interpolated number to its UILabel and drops finished
 * entries. The class also binds native functions through DllImport("__Internal") and builds a
 * prompt box under the UI root.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class GlobalMethod : MonoBehaviour {
    public GameObject m_TiShiKuang;
    public uint m_ShouChongState = 0;
    private static GlobalMethod m_Instance;
    List<long> m_FromNumList = new List<long>();
    List<long> m_ToNumList = new List<long>();
    List<float> m_GunDongTimer = new List<float>();
    List<float> m_GunDongTimer2 = new List<float>();
    List<UILabel> m_GunDongObj = new List<UILabel>();

    public bool m_NengZhuanQuan = true;
    /// <summary>
    /// 初始化方法
    /// </summary>
    public static GlobalMethod Instance {
        get {
            return m_Instance;
        }
    }

    void Awake() {
        m_Instance = this;
    }

    void Update() {
        Update_GunDongCtrl();
    }

    /// <summary>
    /// 滚动方法
    /// </summary>
    public void GunDong(long fromNum, long toNum, float useTime, UILabel obj) {
        // All five lists must be added to and removed from together, or the shared index goes out
        // of step.
        m_FromNumList.Add(fromNum);
        m_ToNumList.Add(toNum);
        m_GunDongTimer.Add(useTime);
        m_GunDongTimer2.Add(useTime);
        m_GunDongObj.Add(obj);
    }

    void Update_GunDongCtrl() {
        for (int i = 0; i < m_GunDongTimer.Count; i++) {
            m_GunDongTimer[i] -= RealTime.deltaTime;
            m_GunDongTimer[i] = m_GunDongTimer[i] < 0 ? 0 : m_GunDongTimer[i];
            // Computes the fraction of time elapsed. With useTime 2 and 1.5 s left, (2 − 1.5) / 2
            // = 0.25, so a count from 100 to 500 shows 200. A useTime of zero or less gives 1,
            // which shows toNum at once and removes the entry that same frame.
            float progress = m_GunDongTimer2[i] > 0 ? (m_GunDongTimer2[i] - m_GunDongTimer[i]) / m_GunDongTimer2[i] : 1;
            // Mathf.Lerp works in float, so numbers past 2^24 are shown rounded to float
            // precision.
            long now = (long)Mathf.Lerp(m_FromNumList[i], m_ToNumList[i], progress);
            m_GunDongObj[i].text = now.ToString();
            if (m_GunDongTimer[i] == 0) {
                m_FromNumList.RemoveAt(i);
                m_ToNumList.RemoveAt(i);
                m_GunDongTimer.RemoveAt(i);
                m_GunDongTimer2.RemoveAt(i);
                m_GunDongObj.RemoveAt(i);
                // Steps back so the entry that shifted into slot i is still updated this frame.
                i--;
            }
        }
    }
    //购买成功
    [DllImport("__Internal")]
    public static extern void _DataEyeBuySucess(string orderId, double currencyAmount, string paymentType);
    //进入关卡事件
    [DllImport("__Internal")]
    public static extern void _DataEyeLevelBegin(int levelID, string levelName);
    //耗费虚拟币
    [DllImport("__Internal")]
    public static extern void _DataEyeLostCoin(string id, string coinType, long useCoin, long remainCoin);
    //领取首冲成功事件
    [DllImport("__Internal")]
    public static extern void _DataEyeShouChongGet();
    //关卡成功
    [DllImport("__Internal")]
    public static extern void _DataEyeLevelSucess(string levelName);
    //关卡失败
    [DllImport("__Internal")]
    public static extern void _DataEyeLevelFail(string levelName, string yuanYin);
    //兑换
    [DllImport("__Internal")]
    public static extern void _DataEyeDuiHuan(string levelName);
    //获取IDFA
    [DllImport("__Internal")]
    public static extern void _GetIDFA();
    //提示框
    public void CreateTiShiKuang(string m_Title, string m_Message) {
        GameObject m_Tishi = Instantiate(m_TiShiKuang) as GameObject;
        // GameObject.Find needs an active object named UIManager.UIRootName to exist.
        m_Tishi.transform.parent = GameObject.Find(UIManager.UIRootName).transform;
        m_Tishi.transform.localPosition = Vector3.zero;
        m_Tishi.transform.localScale = Vector3.one;
        m_Tishi.GetComponentInChildren<CiShuBuZu>().m_TiShiWenZi.text = m_Message;
        m_Tishi.GetComponentInChildren<CiShuBuZu>().m_TiShiTitle.text = m_Title;
    }
}
