using UnityEngine;

public class DeviceInfo 
{
    public static string GetDeviceModel()
    {
        return SystemInfo.deviceModel;
    }

    public static string GetDeviceID()
    {
#if UNITY_IPHONE
    return string.Empty;
#elif UNITY_ANDROID && !UNITY_EDITOR
	return DeviceInfoAndroid.ID();
#else
        return string.Empty;
#endif
    }

    public static string GetOperateSystemVer()
    {
#if UNITY_ANDROID && !UNITY_EDITOR

    int result = DeviceInfoAndroid.OperateSystemVer();
    return result.ToString();
#else
        return string.Empty;
#endif
    }

    public static void Vibrate(long time, int amplitude)
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        DeviceInfoAndroid.ShakePhone(time,amplitude);
#elif UNITY_IPHONE
#endif
    }

    public static void SetClipText(string text)
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        DeviceInfoAndroid.SetClipText(text);
#elif UNITY_IPHONE
#endif
    }
}
