/*
 * A tutorial that selects the level "Get Yourself Learned Part 1" in the current world at step 1,
 * and saves tutorial state 9 at step 2.
 */
using UnityEngine;

public class Tutorial_8 : Tutorial_Main {

    public override void SetState()
    {
        base.SetState();
        Debug.Log("mNowStateNum:                      " + mNowStateNum);
        if (mNowStateNum == 1)
        {
            Singleton<LevelSelectManager>.Instance.CurrentWorld.SelectLevel("Get Yourself Learned Part 1");
        }
        if (mNowStateNum == 2)
        { 
            Singleton<InventoryManager>.Instance.SetotherData("TutorialState", 9); 
        }
    }
}
