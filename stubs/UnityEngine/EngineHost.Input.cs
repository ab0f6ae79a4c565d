// Stand-in for the device's input (Unity engine): what the host feeds to Input before the next Tick.
//   EngineHost.SetMouse(position, button, held)  pointer position and one button's state
//   EngineHost.SetTouches(touches)                the fingers down this frame (phases as given)
//   EngineHost.SetKey(key, held)                  a key's state
//   EngineHost.TouchSupported                     what Input.touchSupported reports
//   EngineHost.SetGyroscope(gravity)              gives the device a gyroscope reading that gravity
namespace UnityEngine
{
    public static partial class EngineHost
    {
        public static bool TouchSupported;

        public static void SetMouse(Vector3 position, int button = 0, bool held = false)
        {
            Input.s_MousePosition = position;
            Input.s_Held[button] = held;
        }
        public static void SetTouches(params Touch[] touches) => Input.s_Touches = touches ?? new Touch[0];
        public static void SetGyroscope(Vector3 gravity) => Gyroscope.s_Gravity = gravity;
        public static void SetKey(KeyCode key, bool held) { if (held) Input.s_Keys.Add(key); else Input.s_Keys.Remove(key); }
    }
}
