// Stand-in for Unity's Input: keys, the mouse and touches are set by the start's typed commands
// (Input.SetKey, SetMouse, SetTouches); a "down" or "up" lasts the frame after it was set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl, Menu, Mouse0, Mouse1, Mouse2
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Touch[] touchList = new Touch[0];
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;
        public static Vector3 acceleration;

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList = new Touch[0]; mousePosition = Vector3.zero; }
        // Called by the engine when a frame ends.
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToArray();
        }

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
        public static void SetTouches(Touch[] touches) { touchList = touches; }

        static string Name(KeyCode k) { return k.ToString().ToLowerInvariant(); }
        public static bool GetKey(KeyCode key) { return held.Contains(Name(key)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(Name(key)); }
        public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
        public static bool GetKeyDown(string name) { return down.Contains(name.ToLowerInvariant()); }
        public static bool GetKeyUp(string name) { return up.Contains(name.ToLowerInvariant()); }
        public static bool GetButton(string name) { return GetKey(name); }
        public static bool GetButtonDown(string name) { return GetKeyDown(name); }
        public static bool GetButtonUp(string name) { return GetKeyUp(name); }
        public static bool GetMouseButton(int button) { return held.Contains("mouse" + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains("mouse" + button); }
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
    }
}
