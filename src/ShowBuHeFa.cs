/*
 * Shows desstr in red and plays the show scale tween on Start. HideDialog plays the hide tween and
 * DestroyBuHeFa destroys m_BuHeFa.
 */
using UnityEngine;

public class ShowBuHeFa : MonoBehaviour {

    public TweenScale m_TS_Show;
    public TweenScale m_TS_Hide;
    public GameObject m_BuHeFa;
    public UILabel des;
    /// <summary>
    /// desstr is static, so it must be set before an instance's Start runs, and it stays set for
    /// later instances.
    /// </summary>
    public static string desstr = string.Empty;

	// Use this for initialization
	void Start () {
        des.text = desstr;
        des.color = Color.red;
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
        Destroy(m_BuHeFa);
    }
}
