/*
 * Freezes game time while this tutorial is enabled and sets the time scale back to 1 on disable.
 */
using UnityEngine;

public class Tutorial_Tournament2 : Tutorial_Main {

    public override void OnEnable()
    {
        base.OnEnable();
        Time.timeScale = 0;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Time.timeScale = 1;
    }
}
