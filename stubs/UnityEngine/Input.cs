// Stand-in for the Unity engine: keys, mouse buttons and one finger, set by the host's commands.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Return, Escape, Tab, Backspace, LeftShift, LeftControl,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Mouse0, Mouse1,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        internal static Touch? finger;

        // "1".."9" name the digit keys, "m" the M key.
        internal static KeyCode? Key(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0]))
            {
                name = "Alpha" + name;
            }
            return char.IsLetter(name[0]) && Enum.TryParse(name, true, out KeyCode k) && Enum.IsDefined(k) ? k : (KeyCode?)null;
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyDown(string name) => Key(name) is KeyCode k && down.Contains(k);

        public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);

        /// <summary>
        /// Only "Fire1" is known, on LeftControl or Mouse0; any other name gives false here, where
        /// Unity throws for a button that is not set up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) =>
            buttonName == "Fire1" && (down.Contains(KeyCode.LeftControl) || down.Contains(KeyCode.Mouse0));

        public static bool anyKeyDown => down.Count > 0;

        public static bool anyKey => down.Count > 0 || held.Count > 0;

        static bool On(KeyCode a, KeyCode b) => down.Contains(a) || held.Contains(a) || down.Contains(b) || held.Contains(b);

        static float Axis(KeyCode plus, KeyCode plusToo, KeyCode minus, KeyCode minusToo) =>
            (On(plus, plusToo) ? 1f : 0f) - (On(minus, minusToo) ? 1f : 0f);

        /// <summary>
        /// Values jump straight to -1, 0 or 1 with no smoothing, unlike Unity, and every name
        /// except "Horizontal" reads the vertical keys.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A)
            : Axis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);

        public static Touch[] touches => finger is Touch t ? new[] { t } : new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        // Keys of this frame go up; a new finger becomes stationary, a lifted one goes.
        internal static void EndFrame()
        {
            down.Clear();
            if (finger is Touch t)
            {
                finger = t.phase == TouchPhase.Ended ? (Touch?)null : new Touch { position = t.position, phase = TouchPhase.Stationary };
            }
        }
    }
}
