// Stand-in for UnityEngine.Input (Unity engine): mouse, touches and keys as the host sets them
// (EngineHost.SetMouse / SetTouches / SetKey); the Down/Up queries compare with the previous frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Input
    {
        internal static Vector3 s_MousePosition;
        internal static readonly bool[] s_Held = new bool[3], s_Prev = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
        internal static Touch[] s_Touches = new Touch[0];
        internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_PrevKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();
        static readonly Gyroscope s_Gyro = new Gyroscope();

        public static Vector3 mousePosition => s_MousePosition;
        /// <summary>
        /// Unity's mouse-button queries also take buttons above 2; here only 0 to 2 fit the arrays,
        /// so a larger index throws IndexOutOfRangeException, and the same holds for the Down and
        /// Up queries.
        /// </summary>
        public static bool GetMouseButton(int button) => s_Held[button];
        public static bool GetMouseButtonDown(int button) => s_Down[button];
        public static bool GetMouseButtonUp(int button) => s_Up[button];
        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static bool touchSupported => EngineHost.TouchSupported;
        /// <summary>
        /// A fixed value in this stub; Unity returns the accelerometer's current reading.
        /// </summary>
        public static Vector3 acceleration => new Vector3(0f, 0f, -1f);
        public static Gyroscope gyro => s_Gyro;
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_KeysUp.Contains(key);

        // Called by EngineHost at the start of each frame.
        internal static void BeginFrame()
        {
            for (int i = 0; i < s_Held.Length; i++) { s_Down[i] = s_Held[i] && !s_Prev[i]; s_Up[i] = !s_Held[i] && s_Prev[i]; s_Prev[i] = s_Held[i]; }
            s_KeysDown.Clear(); s_KeysUp.Clear();
            foreach (var k in s_Keys) if (!s_PrevKeys.Contains(k)) s_KeysDown.Add(k);
            foreach (var k in s_PrevKeys) if (!s_Keys.Contains(k)) s_KeysUp.Add(k);
            s_PrevKeys.Clear(); s_PrevKeys.UnionWith(s_Keys);
        }

        internal static void ResetState()
        {
            s_MousePosition = Vector3.zero; s_Touches = new Touch[0]; Gyroscope.s_Gravity = null;
            for (int i = 0; i < s_Held.Length; i++) s_Held[i] = s_Prev[i] = s_Down[i] = s_Up[i] = false;
            s_Keys.Clear(); s_PrevKeys.Clear(); s_KeysDown.Clear(); s_KeysUp.Clear();
        }
    }
}
