using UnityEngine;

/// <summary>
/// The tutorial topics. HUDManager shows a popup and a button glow for each, HUDTutorial its text.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public enum Topic
    {
        Jump,
        DoubleJump,
        WallJump,
        Sword,
        Slide,
        Shield
    }
}
