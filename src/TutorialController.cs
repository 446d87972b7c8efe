using UnityEngine;

/// <summary>
/// A tutorial trigger in a level. When the knight reaches it, play stops and HUDManager shows the
/// popup for its topic with the topic's button glowing; pressing that button hides them and play
/// goes on, the press doing its action. HUDTutorial shows the topic's text.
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

    public Topic topic;

    private bool showing;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            showing = true;
            Time.timeScale = 0;
            Singleton<HUDManager>.Instance.ShowTutorial(topic);
            Singleton<HUDManager>.Instance.ShowTutorialButton(topic);
        }
    }

    void Update()
    {
        if (showing && Singleton<InputManager>.Instance.GetPressed(Key()))
        {
            showing = false;
            Time.timeScale = 1;
            Singleton<HUDManager>.Instance.HideTutorial();
        }
    }

    private InputManager.KeyType Key()
    {
        switch (topic)
        {
            case Topic.Sword:
                return InputManager.KeyType.Button2;
            case Topic.Slide:
                return InputManager.KeyType.Down;
            case Topic.Shield:
                return InputManager.KeyType.Up;
            default:
                return InputManager.KeyType.Button1;
        }
    }
}
