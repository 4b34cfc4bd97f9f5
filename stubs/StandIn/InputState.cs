// Stand-in for the device's touch screen and keys (Unity player, not available here): the start's
// commands queue pointer and key events; each takes effect at the start of a later frame, one press or
// release per frame, so GetMouseButtonDown/Up and GetKeyDown are true for exactly one frame.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    public static class InputState
    {
        private enum Kind
        {
            Press,
            Drag,
            Release,
            Key
        }

        private static readonly Queue<(Kind kind, Vector2 pos, KeyCode key)> queue = new Queue<(Kind, Vector2, KeyCode)>();
        internal static Vector2 position;
        internal static bool held;
        internal static bool down;
        internal static bool up;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void Press(Vector2 screenPos) => queue.Enqueue((Kind.Press, screenPos, KeyCode.None));

        public static void Drag(Vector2 screenPos) => queue.Enqueue((Kind.Drag, screenPos, KeyCode.None));

        public static void Release() => queue.Enqueue((Kind.Release, default, KeyCode.None));

        public static void KeyDown(KeyCode key) => queue.Enqueue((Kind.Key, default, key));

        internal static void BeginFrame()
        {
            down = up = false;
            keysDown.Clear();
            while (queue.Count > 0)
            {
                var (kind, pos, key) = queue.Dequeue();
                switch (kind)
                {
                    case Kind.Key:
                        keysDown.Add(key);
                        break;
                    case Kind.Drag:
                        position = pos;
                        break;
                    case Kind.Press:
                        position = pos;
                        down = !held;
                        held = true;
                        return;
                    case Kind.Release:
                        up = held;
                        held = false;
                        return;
                }
            }
        }

        internal static void Clear()
        {
            queue.Clear();
            position = Vector2.zero;
            held = down = up = false;
            keysDown.Clear();
        }
    }
}
