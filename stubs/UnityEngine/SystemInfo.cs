// Stand-in for UnityEngine.SystemInfo (Unity engine): this machine's description.
namespace UnityEngine
{
    public sealed partial class SystemInfo
    {
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        /// <summary>
        /// This stub gives the machine's network name, while Unity reports the device's hardware
        /// model.
        /// </summary>
        public static string deviceModel => System.Environment.MachineName;
        public static bool supportsGyroscope => Gyroscope.s_Gravity != null;
        public static bool supportsImageEffects => true;
    }
}
