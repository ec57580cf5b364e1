// Stand-in for Unity's input: keys pressed and the pointer's stroke in this frame, fed by the console host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        Minus,
        Equals
    }

    public static class Input
    {
        // The pointer's positions in this frame: where it was pressed, dragged and released
        public static readonly List<Vector3> Pointer = new List<Vector3>();
        private static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();

        public static bool anyKeyDown => Pressed.Count > 0;

        public static bool GetKeyDown(KeyCode key)
        {
            return Pressed.Contains(key);
        }

        public static void Press(KeyCode key)
        {
            Pressed.Add(key);
        }

        internal static void Clear()
        {
            Pressed.Clear();
            Pointer.Clear();
        }
    }
}
