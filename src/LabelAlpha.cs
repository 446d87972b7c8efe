/*
 * Fills the sprite on this object over time. ShowNow starts a clock, Update turns it into
 * fillAmount, and when the clock reaches m_ShowTime the hide alpha tween runs and m_Guang is
 * switched off. ShowDialog and HideDialog restart their alpha tweens from the beginning.
 */
using UnityEngine;

public class LabelAlpha : MonoBehaviour
{
    public TweenAlpha m_TS_Show;
    public TweenAlpha m_TS_Hide;
    public GuangTweenPosition m_Guang;
    public float m_ShowTime = 1f;

    float m_ShowTime2;

    bool m_ShowNow;

    UISprite m_Spirte;

    void Start()
    {
        m_Spirte = transform.GetComponent<UISprite>();
        m_Guang.gameObject.SetActive( false );
    }

    // Update is called once per frame
    void Update()
    {
        if ( m_ShowNow )
        {
            m_ShowTime2 += Time.deltaTime;
            // With m_ShowTime 1 and 0.25 s frames, the fill goes 0.25, 0.5, 0.75 and reaches 1 on
            // the fourth frame, which also hides the dialog.
            m_Spirte.fillAmount = m_ShowTime2 / m_ShowTime;
            if ( m_ShowTime2 >= m_ShowTime )
            {
                HideDialog();
                m_ShowNow = false;
            }
        }
    }

    public void ShowNow()
    {
        m_ShowNow = true;
        m_ShowTime2 = 0f;
        m_Guang.gameObject.SetActive( true );
        m_Guang.TPPlay();
    }

    public void ShowDialog()
    {
        m_TS_Show.ResetToBeginning();
        m_TS_Show.enabled = true;
    }

    public void HideDialog()
    {
        m_Guang.gameObject.SetActive( false );
        m_TS_Hide.ResetToBeginning();
        m_TS_Hide.enabled = true;
    }
}
