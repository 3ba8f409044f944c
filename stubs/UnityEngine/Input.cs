// Stand-in of UnityEngine.Input: not the real thing. Mouse position and button 0 are set by
// Engine.Press/Move/Release; Down/Up are true for the one frame that follows the call.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool held, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        internal static void EndFrame() { down = up = false; }
        internal static void Reset() { held = down = up = false; mousePosition = Vector3.zero; }
    }
}
