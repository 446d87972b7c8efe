/*
 * Raises the active-set event with false while this tutorial is enabled and with true once it is
 * disabled.
 */
using UnityEngine;

public class Tutorial_4 : Tutorial_Main {
	

    public override void OnEnable()
    {
        base.OnEnable();
        EventManager.RaiseOnActiveSet(false);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        EventManager.RaiseOnActiveSet(true);
    }
}
