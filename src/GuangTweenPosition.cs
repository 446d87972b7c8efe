/*
 * Each TPPlay call enables the next TweenPosition in order; calls after the last one do nothing.
 */
using UnityEngine;

public class GuangTweenPosition : MonoBehaviour {
    public TweenPosition[] m_TP_Guang;
    int m_NowPlayNum;

    public void TPPlay() {
        if (m_NowPlayNum < m_TP_Guang.Length) {
            m_TP_Guang[m_NowPlayNum].enabled = true;
            m_NowPlayNum++;
        }
    }
}
