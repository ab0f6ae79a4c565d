// Stand-in for UnityEngine.Gyroscope (Unity engine): the device's gyroscope as the host gives it
// (EngineHost.SetGyroscope); without one (SystemInfo.supportsGyroscope is false) gravity points down the screen.
namespace UnityEngine
{
    public partial class Gyroscope
    {
        internal static Vector3? s_Gravity;

        public bool enabled { get; set; }
        public float updateInterval { get; set; } = 0.1f;
        public Vector3 gravity => s_Gravity ?? new Vector3(0f, -1f, 0f);
    }
}
