// Stand-in for the Unity engine (UnityEngine): input devices. There is no device here: no key is
// down, no touch, the mouse rests at the origin. A host may feed state through the settable members.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        // Device state; empty unless a host fills it.
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
        public static readonly bool[] MouseHeld = new bool[3], MouseDown = new bool[3], MouseUp = new bool[3];
        public static readonly List<Touch> Touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; } = Vector3.zero;
        public static int touchCount => Touches.Count;
        public static Touch[] touches => Touches.ToArray();
        public static bool anyKey => KeysHeld.Count > 0 || Array.IndexOf(MouseHeld, true) >= 0;
        public static bool anyKeyDown => KeysDown.Count > 0 || Array.IndexOf(MouseDown, true) >= 0;

        public static Touch GetTouch(int index) => Touches[index];
        public static bool GetKey(KeyCode key) => KeysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => KeysUp.Contains(key);
        /// <summary>
        /// An unknown key name gives false here, unlike Unity, which throws an ArgumentException.
        /// </summary>
        public static bool GetKey(string name) => TryKey(name, out KeyCode k) && GetKey(k);
        public static bool GetKeyDown(string name) => TryKey(name, out KeyCode k) && GetKeyDown(k);
        public static bool GetKeyUp(string name) => TryKey(name, out KeyCode k) && GetKeyUp(k);
        public static bool GetMouseButton(int b) => b >= 0 && b < 3 && MouseHeld[b];
        public static bool GetMouseButtonDown(int b) => b >= 0 && b < 3 && MouseDown[b];
        public static bool GetMouseButtonUp(int b) => b >= 0 && b < 3 && MouseUp[b];
        /// <summary>
        /// Every axis reads zero and an unknown axis name passes silently, unlike Unity, which
        /// throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) => 0f;

        // Key names as written in scripts: "a", "return", "space", "`", "escape", ...
        static bool TryKey(string name, out KeyCode key)
        {
            key = KeyCode.None;
            if (string.IsNullOrEmpty(name)) return false;
            switch (name)
            {
                case "`": key = KeyCode.BackQuote; return true;
                case "return": key = KeyCode.Return; return true;
                case "enter": key = KeyCode.KeypadEnter; return true;
                case "space": key = KeyCode.Space; return true;
                case "escape": key = KeyCode.Escape; return true;
                case "backspace": key = KeyCode.Backspace; return true;
                case "tab": key = KeyCode.Tab; return true;
            }
            if (name.Length == 1 && char.IsDigit(name[0])) { key = KeyCode.Alpha0 + (name[0] - '0'); return true; }
            return Enum.TryParse(name.Replace(" ", ""), true, out key);
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
