/*
 * A popup that plays its show scale tween on Start. HideDialog plays the hide tween and
 * DestroyBuHeFa destroys m_GenJieDian. Start is virtual, so subclasses can replace the opening.
 */
using UnityEngine;

public class TanChuKuang : MonoBehaviour 
{
    public TweenScale m_TS_Show;
    public TweenScale m_TS_Hide;
    public GameObject m_GenJieDian;
    
	// Use this for initialization
	public virtual void Start () 
    {
        ShowDialog();
	}


    public void ShowDialog()
    {
        m_TS_Show.ResetToBeginning();
        m_TS_Show.enabled = true;
    }

    public void HideDialog()
    {
        m_TS_Hide.ResetToBeginning();
        m_TS_Hide.enabled = true;
    }

    public void DestroyBuHeFa()
    {
        Destroy(m_GenJieDian);
    }
}
