/*
 * Freezes time while enabled and raises the player-die event on disable, leaving the time scale at
 * 0.
 */
using UnityEngine;

public class Tutorial_Die : Tutorial_Main {

    public override void OnEnable()
    {
        base.OnEnable();
        Time.timeScale = 0;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        EventManager.RaiseOnPlayerDie();
    }
}
