// Stands in for the game engine's API: keyboard, mouse and touch state, set by the player each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        KeypadEnter,
        Alpha0,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        Alpha6,
        Alpha7,
        Alpha8,
        Alpha9,
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        S,
        T,
        U,
        V,
        W,
        X,
        Y,
        Z
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static HashSet<KeyCode> mPressed = new HashSet<KeyCode>();
        private static bool[] mButtons = new bool[3];

        // Screen pixels, origin bottom left. The setter is a player hook.
        public static Vector3 mousePosition { get; set; }

        // Characters typed this frame ('\b' for Backspace, '\n' for Return). The setter is a player hook.
        public static string inputString { get; set; } = string.Empty;

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return mPressed.Contains(key);
        }

        // The player has no wheel.
        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static bool GetMouseButton(int button)
        {
            return mButtons[button];
        }

        // Player hook: the key counts as pressed until EndFrame.
        public static void PressKey(KeyCode key)
        {
            mPressed.Add(key);
        }

        // Player hook: a mouse button is held or released.
        public static void SetMouseButton(int button, bool down)
        {
            mButtons[button] = down;
        }

        // Player hook: clears the key presses and typed text of the frame that ended.
        public static void EndFrame()
        {
            mPressed.Clear();
            inputString = string.Empty;
        }

        // Player hook: no input at all.
        public static void Reset()
        {
            EndFrame();
            mButtons = new bool[3];
            mousePosition = new Vector3(0f, 0f, 0f);
        }
    }
}
