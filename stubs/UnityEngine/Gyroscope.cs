// Stand-in for UnityEngine.Gyroscope (Unity engine): a device without a gyroscope (SystemInfo.supportsGyroscope
// is false); gravity points down the screen.
namespace UnityEngine
{
    public partial class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; } = 0.1f;
        public Vector3 gravity => new Vector3(0f, -1f, 0f);
    }
}
