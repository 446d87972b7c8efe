/*
 * Animates a face on unscaled RealTime. It shows m_Yan for 0.06 s each time the current wait from
 * m_ZhanYanDian runs out, moving to the next wait in turn. While talking, it toggles m_Zui on a
 * fixed period. The hide is scheduled through MyInvoke, so OnDisable cancels any pending ZhengYan.
 * OnShuoHua events switch talking on or off, and switching it off also hides m_Zui.
 */
using UnityEngine;

public class AnnieDongHua : RealTime {
    GameObject m_Yan;
    GameObject m_Zui;
    float m_Timer;
    float m_Timer2;
    public float[] m_ZhanYanDian;
    public int m_WeiShu;
    bool m_ShuoHua = true;
    public float m_SuDu = 1;

    void Awake() {
        m_Yan = transform.FindChild("Yan").gameObject;
        m_Zui = transform.FindChild("zui").gameObject;
    }
    void OnEnable() {
        EventManager.OnShuoHua += ShuoHua;
    }
    void OnDisable() {
        EventManager.OnShuoHua -= ShuoHua;
        MyInvoke.Instance.CancelInvoke(new CallBack(ZhengYan));
    }
    // Use this for initialization
    void Start() {
        m_Yan.SetActive(false);
        m_Zui.SetActive(false);
        m_Timer = 0;
        m_Timer2 = 0;
        // Starts the wait cycle at a random entry. With an empty array Random.Range(0, 0) returns
        // 0, and Update skips the check because of its length test.
        m_WeiShu = Random.Range(0, m_ZhanYanDian.Length);
    }

    // Update is called once per frame
    void Update() {
        m_Timer += RealTime.deltaTime;
        if (m_ZhanYanDian.Length > 0 && m_Timer > m_ZhanYanDian[m_WeiShu]) {
            m_Timer = 0;
            ZhaYan();
            m_WeiShu++;
            if (m_WeiShu >= m_ZhanYanDian.Length) {
                m_WeiShu = 0;
            }
        }
        if (m_ShuoHua) {
            m_Timer2 += RealTime.deltaTime;
            // The period shrinks as m_SuDu grows: 1 gives 0.13 s per toggle and 2 gives 0.065 s.
            if (m_Timer2 > 0.13f / m_SuDu) {
                m_Timer2 = 0;
                if (m_Zui.activeInHierarchy) {
                    m_Zui.SetActive(false);
                } else {
                    m_Zui.SetActive(true);
                }
            }
        }
    }

    //眨眼
    void ZhaYan() {
        m_Yan.SetActive(true);
        MyInvoke.Instance.Invoke(new CallBack(ZhengYan), 0.06f, true);
    }
    //睁眼
    void ZhengYan() {
        m_Yan.SetActive(false);
    }


    //说话
    public void ShuoHua(bool _ShuoHua) {
        if (_ShuoHua) {
            m_ShuoHua = true;
        } else {
            m_ShuoHua = false;
            m_Zui.SetActive(false);
        }
    }
}
