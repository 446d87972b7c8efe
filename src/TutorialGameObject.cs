/*
 * Holds tutorial prefab references and flags behind a static Instance, which Awake sets to the
 * most recently awakened object. TutorialLevelName returns "Tournament" while a tournament is
 * active and the stored name otherwise. CreatPrefab places a copy under the UI root by hand.
 * CreatPrefab_showSO spawns through the UI manager and shows the copy's UIDialogBox through the
 * window manager.
 */
using UnityEngine;

public class TutorialGameObject : MonoBehaviour
{
    public GameObject m_Tutorial_1;
    public GameObject m_Tutorial_2;
    public GameObject m_Tutorial_3;
    public GameObject m_Tutorial_3_2;
    public GameObject m_Tutorial_3_3;
    public GameObject m_Tutorial_4;
    public GameObject m_Tutorial_4_2;
    public GameObject m_Tutorial_5_1;
    public GameObject m_Tutorial_8;
    public GameObject m_Tutorial_8_2;
    public GameObject m_Tutorial_Tournament;
    public GameObject m_Tutorial_Tournament2;
    public GameObject m_Tutorial_Tournament3;
    public GameObject m_Tutorial_GuoChang;

    public GameObject m_Tutorial_Die;
    public GameObject m_Tutorial_Die_2;
    public GameObject m_Tutorial_WeiJieSuo;
    public GameObject m_Tutorial_Revive;

    public GameObject m_CiShuBuZu;
    public GameObject m_QuMingZi;
    public GameObject m_Tutorial_selObj;

    public bool m_IsTutorialOn = false;

    public bool m_JiaShuJu = false;

    string m_TutorialLevelName;
    public string TutorialLevelName
    {
        get
        {
            if (Singleton<TournamentManager>.Instance.TournamentActive)
            {
                return "Tournament";
            }

            return m_TutorialLevelName;
        }
        set
        {
            m_TutorialLevelName = value;
            Debug.Log("Set Ok :                " + m_TutorialLevelName);
        }
    }

    static TutorialGameObject m_Instance;
    public static TutorialGameObject Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Instance stays null until this runs, so code that reads it earlier, such as
    /// Tutorial_Main.OnEnable, gets null.
    /// </summary>
    void Awake()
    {
        m_Instance = this;
    }

    UIDialogBox dialogBox;

    public void CreatPrefab(GameObject _prefab)
    {
        GameObject CreatGa = Instantiate(_prefab) as GameObject;
        CreatGa.transform.parent = GameObject.Find(UIManager.UIRootName).transform;
        // Position and scale are reset after parenting because setting the parent keeps world
        // values, which would leave the copy offset or scaled.
        CreatGa.transform.localPosition = Vector3.zero;
        CreatGa.transform.localScale = Vector3.one;
    }

    public GameObject CreatPrefab_showSO(GameObject _prefab)
    {
        GameObject CreatGa = Singleton<UIManager>.Instance.SpawnPrefab(_prefab);
        // The prefab must carry a UIDialogBox, and dialogBox keeps only the latest one.
        dialogBox = CreatGa.GetComponent<UIDialogBox>();
        Singleton<WindowManager>.Instance.ShowDialog(dialogBox);

        return CreatGa;
    }

}
