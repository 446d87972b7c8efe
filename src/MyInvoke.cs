/*
 * Runs callbacks after a delay from one object, created in the static constructor and kept across
 * scene loads. Four parallel lists hold each entry's callback, time left, pending flag and
 * time-scale choice, and they must stay the same length. Update counts the times down, fires each
 * due entry once, and removes fired or cancelled entries on a later frame.
 */
using UnityEngine;
using System.Collections.Generic; 


public class MyInvoke : MonoBehaviour 
{
    static MyInvoke m_Instance;

    public static MyInvoke Instance { get { return m_Instance; } }

    List<CallBack> m_CallBack = new List<CallBack>();

    List<float> m_WaitTimeList = new List<float>();

    List<bool> m_IsCallBackNeedPlay = new List<bool>();

    List<bool> m_IgnoreTimeScale = new List<bool>();

    static MyInvoke()
    {
        GameObject MyInvoke = new GameObject("MyInvoke");
        DontDestroyOnLoad(MyInvoke);
        m_Instance = MyInvoke.AddComponent<MyInvoke>();
    }

    void Update()
    {
        for (int i = 0; i < m_WaitTimeList.Count; i++)
        {
            if (m_IgnoreTimeScale[i])
            {
                m_WaitTimeList[i] -= RealTime.deltaTime;
            }
            else
            {
                m_WaitTimeList[i] -= Time.deltaTime;
            }

            // Entries already fired or cancelled are removed before their time is checked.
            // Stepping i back keeps the next entry, which shifts into this index, from being
            // skipped.
            if (!m_IsCallBackNeedPlay[i])
            {
                m_CallBack.RemoveAt(i);
                m_WaitTimeList.RemoveAt(i);
                m_IsCallBackNeedPlay.RemoveAt(i);
                m_IgnoreTimeScale.RemoveAt(i);
                i--;
            }
            else if (m_WaitTimeList[i] < 0)
            {
                // The flag is cleared before the call, so the entry is still dropped on a later
                // frame even if the callback throws.
                m_IsCallBackNeedPlay[i] = false;
                m_CallBack[i]();
            }
        }
    }

    public void Invoke(CallBack _Method, float _Time, bool _IgnoreTimeScale = false)
    {
        m_CallBack.Add(_Method);
        m_WaitTimeList.Add(_Time);
        m_IgnoreTimeScale.Add(_IgnoreTimeScale);

        m_IsCallBackNeedPlay.Add(true);
    }

    public void CancelInvoke()
    {
        for (int i = 0; i < m_IsCallBackNeedPlay.Count; i++)
        {
            m_IsCallBackNeedPlay[i] = false;
        }
    }

    /// <summary>
    /// This cancels only the first pending entry with this delegate; any other scheduled copies
    /// still fire.
    /// </summary>
    public void CancelInvoke(CallBack _Method)
    {
        for (int i = 0; i < m_IsCallBackNeedPlay.Count; i++)
        {
            if (m_CallBack[i] == _Method && m_IsCallBackNeedPlay[i])
            {
                m_IsCallBackNeedPlay[i] = false;
                break;
            }
        }
    }
}
