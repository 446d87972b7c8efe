/*
 * Types a localized string into its UILabel a step at a time, starting from Start. It raises the
 * speaking event with true at the start and with false once the text runs out. Update takes a step
 * every 0.05 / m_JieShuoSuDu seconds, on real or scaled time. WenZiPlay copies eight-character
 * bracket tags and [-] in a single step, so they never appear half typed.
 */
using UnityEngine;

public class WenZiShuChu : RealTime {
    UILabel m_JieShuoLabel;
    string m_ShuChuNeiRong = string.Empty;
    public string m_JieShuoNeiRong = "jieshuo_quming";
    bool m_ZhengZaiJieShuo = false;
    float m_Timer = 0;
    public int m_WeiShu = 0;
    public float m_JieShuoSuDu = 1;

    public bool m_IgnoreTimeScale = false;

    void Awake()
    {
        m_JieShuoLabel = gameObject.transform.GetComponent<UILabel>();
        m_ZhengZaiJieShuo = false;
    }

    void Start ()
    {
        KaiShiJieShuo();
	}

    void Update()
    {
        if (m_ZhengZaiJieShuo)
        {
            if (m_IgnoreTimeScale)
            {
                m_Timer += deltaTime;
            }
            else
            {
                m_Timer += Time.deltaTime;
            }
            if (m_Timer >= 0.05f / m_JieShuoSuDu)
            {
                WenZiPlay();
                m_WeiShu++;
                // At most one step runs per frame. Subtracting the interval keeps the leftover
                // time, so at speed 1 a 0.08 s frame steps once and carries 0.03 s forward.
                m_Timer = m_Timer - 0.05f / m_JieShuoSuDu;
            }
        }
    }


    void KaiShiJieShuo()
    {
        m_ShuChuNeiRong = Localization.Localize(m_JieShuoNeiRong);
        m_WeiShu = 0;
        m_Timer = 0;
        m_ZhengZaiJieShuo = true;
        EventManager.RaiseOnShuoHua(true);

        m_JieShuoLabel.text = string.Empty;
    }

    public void WenZiPlay()
    {
        if (m_WeiShu < m_ShuChuNeiRong.Length)
        {
            // A '[' with ']' seven places later is copied whole, eight characters in one step. The
            // checks below then also append the character that follows it.
            if (m_ShuChuNeiRong[m_WeiShu] == '[' && (m_WeiShu + 7) < m_ShuChuNeiRong.Length && m_ShuChuNeiRong[m_WeiShu + 7] == ']')
            {
                for (int i = 0; i < 8; i++)
                {
                    m_JieShuoLabel.text += m_ShuChuNeiRong[m_WeiShu];
                    m_WeiShu++;
                }
            }
            if (m_WeiShu < m_ShuChuNeiRong.Length && m_ShuChuNeiRong[m_WeiShu] == '[' && (m_WeiShu + 2) < m_ShuChuNeiRong.Length)
            {
                if (m_ShuChuNeiRong[m_WeiShu + 1] == '-' && m_ShuChuNeiRong[m_WeiShu + 2] == ']')
                {
                    m_JieShuoLabel.text += "[-]";
                    m_WeiShu += 3;
                }
            }
            if (m_WeiShu < m_ShuChuNeiRong.Length)
            {
                m_JieShuoLabel.text += m_ShuChuNeiRong[m_WeiShu];
            }
        }
        else
        {
            EventManager.RaiseOnShuoHua(false);
            m_ZhengZaiJieShuo = false;
        }
    }
}
