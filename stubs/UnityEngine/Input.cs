// Stand-in for UnityEngine.Input: the keys and mouse button pressed in this frame, set by the host for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        internal static bool pendingMouseDown;
        internal static Vector3 pendingMousePosition;
        // Held from one frame to the next until the host lets go (a tap holds only its own frame).
        internal static bool pendingMouseHeld;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool mouseDown;
        static bool mouseHeld;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButton(int button) { return button == 0 && (mouseDown || mouseHeld); }

        internal static void BeginFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(pendingKeys);
            pendingKeys.Clear();
            mouseDown = pendingMouseDown;
            mouseHeld = pendingMouseHeld;
            if (mouseDown)
                mousePosition = pendingMousePosition;
            pendingMouseDown = false;
        }

        internal static void Reset()
        {
            pendingKeys.Clear();
            pendingMouseDown = false;
            pendingMouseHeld = false;
            BeginFrame();
            mousePosition = Vector3.zero;
        }
    }

    // Unity's key codes for the keys the scripts read.
    public enum KeyCode
    {
        Escape = 27,
        L = 108,
        N = 110,
        S = 115
    }
}
