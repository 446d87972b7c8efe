using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one record per finger (the mouse counts as one) from touch down until the frame after it
/// lifts. It also hands the play keys to InputManager, and moves InputManager on to the next frame
/// in LateUpdate, after every reader's Update.
/// </summary>
public class TouchInput : Singleton<TouchInput>
{
    public enum TouchMode
    {
        SelectSceneObjects
    }

    public class TouchRecord
    {
        public int fingerId;
        public Vector3 position;
        public Vector3 startPosition;
        public TouchPhase phase;
    }

    // Keyboard keys and the InputManager keys they stand for, pair by pair: jump, sword, shield,
    // slide.
    private static readonly KeyCode[] keys = { KeyCode.Space, KeyCode.X, KeyCode.UpArrow, KeyCode.DownArrow };
    private static readonly InputManager.KeyType[] keyTypes =
    {
        InputManager.KeyType.Button1, InputManager.KeyType.Button2, InputManager.KeyType.Up, InputManager.KeyType.Down
    };

    private List<TouchRecord> touches = new List<TouchRecord>();
    private TouchMode mode = TouchMode.SelectSceneObjects;

    public TouchMode Mode
    {
        get { return mode; }
        set { mode = value; }
    }

    public int TouchCount()
    {
        return touches.Count;
    }

    public TouchRecord GetTouch(int index)
    {
        return touches[index];
    }

    public static bool TouchPressed(TouchRecord touch)
    {
        return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
    }

    void Update()
    {
        touches.RemoveAll(touch => !TouchPressed(touch));
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                Record(touch.fingerId, touch.position, touch.phase);
            }
        }
        else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
        {
            TouchPhase phase = Input.GetMouseButtonUp(0) ? TouchPhase.Ended : Input.GetMouseButtonDown(0) ? TouchPhase.Began : TouchPhase.Moved;
            Record(-1, Input.mousePosition, phase);
        }

        InputManager input = Singleton<InputManager>.Instance;
        for (int i = 0; i < keys.Length; i++)
        {
            if (Input.GetKeyDown(keys[i]))
            {
                input.KeyEvent(keyTypes[i], InputManager.KeyEventType.Triggered);
            }
            else if (Input.GetKeyUp(keys[i]))
            {
                input.KeyEvent(keyTypes[i], InputManager.KeyEventType.ReleaseTriggered);
            }
        }
    }

    void LateUpdate()
    {
        Singleton<InputManager>.Instance.NextFrame();
    }

    private void Record(int fingerId, Vector3 position, TouchPhase phase)
    {
        TouchRecord touch = touches.Find(t => t.fingerId == fingerId);
        if (touch == null)
        {
            touch = new TouchRecord();
            touch.fingerId = fingerId;
            touch.startPosition = position;
            touches.Add(touch);
        }
        touch.position = position;
        touch.phase = phase;
    }
}
