// Stand-in for the Unity engine's Input: the host or a test sets the mouse, keys and touches (no engine here).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly bool[] held = new bool[3], heldLastFrame = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        /// <summary>Screen pixels; the host or a test sets it.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>Host/test: holds or releases a mouse button; GetMouseButtonDown/Up follow from frame to frame.</summary>
        public static void SetMouseButton(int button, bool isHeld) => held[button] = isHeld;

        /// <summary>Host/test: GetKeyDown(key) (and GetKey) is true during the next frame only.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // Called by Engine.Frame before the scripts run.
        internal static void NextFrame()
        {
            for (int i = 0; i < held.Length; i++)
            {
                down[i] = held[i] && !heldLastFrame[i];
                up[i] = !held[i] && heldLastFrame[i];
                heldLastFrame[i] = held[i];
            }
            keysDown.Clear();
            keysDown.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            for (int i = 0; i < held.Length; i++) held[i] = heldLastFrame[i] = down[i] = up[i] = false;
            pressed.Clear();
            keysDown.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
