/*
 * Freezes game time while this tutorial is enabled. On disable it sets the time scale back to 1
 * and saves tutorial state 6.
 */
using UnityEngine;

public class Tutorial_5_2 : Tutorial_Main {
	
    public override void OnEnable()
    {
        base.OnEnable();
        Time.timeScale = 0;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Time.timeScale = 1;
        Singleton<InventoryManager>.Instance.SetotherData("TutorialState", 6);
    }
}
