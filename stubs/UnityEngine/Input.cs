// Stand-in for UnityEngine's Input (Unity engine, not available here): one mouse/touch pointer and key
// presses, fed by StandIn.InputState.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled = true;

        public static Vector3 mousePosition => StandIn.InputState.position;

        public static bool GetMouseButton(int button) => button == 0 && StandIn.InputState.held;

        public static bool GetMouseButtonDown(int button) => button == 0 && StandIn.InputState.down;

        public static bool GetMouseButtonUp(int button) => button == 0 && StandIn.InputState.up;

        public static bool GetKeyDown(KeyCode key) => StandIn.InputState.keysDown.Contains(key);
    }
}
