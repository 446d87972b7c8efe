// Stand-in for Unity's Input: keys and the mouse are set by the start's typed commands
// (Input.SetKey, SetMouse); a "down" or "up" lasts the frame after it was set. There is no touch
// screen here: no touch is ever down.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, X, UpArrow, DownArrow }
    public enum TouchPhase { Began, Moved, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        public static Vector3 mousePosition;

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); mousePosition = Vector3.zero; }
        // Called by the engine when a frame ends.
        internal static void EndFrame() { down.Clear(); up.Clear(); }

        // What the start's commands set.
        public static void SetKey(string name, bool pressed)
        {
            name = name.ToLowerInvariant();
            if (pressed) { if (held.Add(name)) down.Add(name); }
            else if (held.Remove(name)) up.Add(name);
        }
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            SetKey("mouse0", pressed);
        }

        static string Name(KeyCode k) { return k.ToString().ToLowerInvariant(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(Name(key)); }
        public static bool GetMouseButton(int button) { return held.Contains("mouse" + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains("mouse" + button); }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }
}
