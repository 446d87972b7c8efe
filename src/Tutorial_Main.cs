/*
 * Base for step-by-step tutorials. m_TutorialNumList holds one object per step, and only the one
 * at mNowStateNum is active. While enabled, it marks the tutorial as on, turns off dragging and
 * the four buttons, and listens for two events. The change-state event moves to the next step, or
 * destroys the tutorial after the last one. The hide event moves the tutorial 5000 units aside and
 * later back to its starting position. Each step change saves the active step's name as
 * NowTutorialState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tutorial_Main : MonoBehaviour {
    public int mNowStateNum;
    public List<GameObject> m_TutorialNumList = new List<GameObject>();

    private Stack<GameObject> GameObjectStack = new Stack<GameObject>();

    Vector3 m_LastPosition;

	// Use this for initialization
	public virtual void Start () {
        mNowStateNum = 0;
        // The position is captured here so HideTutorial(false) can return to it after the
        // 5000-unit shift.
        m_LastPosition = transform.localPosition;
        SetState();
	}

    public virtual void OnEnable()
    {
        TutorialGameObject.Instance.m_IsTutorialOn = true;
        EventManager.RaiseOnEnableDrag(false);
        EventManager.RaiseOnFourButton(false);
        EventManager.OnChangeTurorialState += ChangeState;
        EventManager.OnHideTutorial += HideTutorial;
    }

    public virtual void OnDisable()
    {
        TutorialGameObject.Instance.m_IsTutorialOn = false;
        EventManager.RaiseOnEnableDrag(true);
        EventManager.RaiseOnFourButton(true);
        EventManager.OnChangeTurorialState -= ChangeState;
        EventManager.OnHideTutorial -= HideTutorial;
    }

    void HideTutorial(bool m_Hide)
    {
        if (m_Hide)
        {
            transform.localPosition = new Vector3(transform.localPosition.x + 5000, transform.localPosition.y, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = m_LastPosition;
        }
    }

    public void ChangeState()
    {
        // With three steps, successive events move 0 to 1 to 2, and the next event destroys the
        // object instead.
        if (mNowStateNum < m_TutorialNumList.Count - 1)
        {
            mNowStateNum++;
            SetState();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public virtual void SetState()
    {
        for (int i = 0; i < m_TutorialNumList.Count; i++)
        {
            if (i == mNowStateNum)
            {
                m_TutorialNumList[i].SetActiveRecursively(true);
            }
            else
            {
                m_TutorialNumList[i].SetActiveRecursively(false);
            }
        }
        Debug.Log("mNowStateNum   is    :" + mNowStateNum);
        // m_TutorialNumList must not be empty, since the active step is read by index here.
        Debug.Log("mNowState   is    :" + m_TutorialNumList[mNowStateNum].name);
        Singleton<InventoryManager>.Instance.SetotherDataS("NowTutorialState", m_TutorialNumList[mNowStateNum].name);
    }
}
