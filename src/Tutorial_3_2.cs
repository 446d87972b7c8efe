using UnityEngine;

/// <summary>
/// A tutorial that also raises the click-button event when it reaches step 3, after the base step
/// switch.
/// </summary>
public class Tutorial_3_2 : Tutorial_Main
{

    public override void SetState()
    {
        base.SetState();
        if (mNowStateNum == 3)
        {
            ClickArmor();
        }
    }

    void ClickArmor()
    {
        EventManager.RaiseOnClickButton();
    }
}
