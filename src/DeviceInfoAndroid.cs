/*
 * Calls static methods on a Java device-info class to get an ID and the OS version, vibrate the
 * phone and set clipboard text. The last two pass the current Unity activity. That activity is
 * looked up once and cached in static fields shared by both calls.
 */
using UnityEngine;
public class DeviceInfoAndroid
{
	private static AndroidJavaClass u3dClass;
	private static AndroidJavaObject activity = null;

	public static string ID()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.hm.deviceinfo.DeviceInfo");
        string str = jc.CallStatic<string>("getUUID");

        return str;
	}

	public static int OperateSystemVer()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.hm.deviceinfo.DeviceInfo");
        int iRes = jc.CallStatic<int>("GetOperateSystemVer");
        return iRes;
    }

	//时长（ms），震幅
	public static void ShakePhone(long time,int amplitude)
	{
		if(u3dClass == null)
		{
			u3dClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		}

		if(activity == null)
		{
			activity = u3dClass.GetStatic<AndroidJavaObject>("currentActivity");
		}

		// If currentActivity is still null, the call returns without reaching Java, and the next
		// call tries the lookup again.
		if(activity == null)
		{
			return;
		}

		AndroidJavaClass jc = new AndroidJavaClass("com.hm.deviceinfo.DeviceInfo");
		jc.CallStatic("ShakePhoneFunc", new object[] { activity,time,amplitude });
	}

	
	public static void SetClipText(string text)
	{
        if (u3dClass == null)
		{
			u3dClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
 		}

		if (activity == null)
		{
			activity = u3dClass.GetStatic<AndroidJavaObject>("currentActivity");
		}

		if (activity == null)
		{
			return;
		}

		AndroidJavaClass jc = new AndroidJavaClass("com.hm.deviceinfo.DeviceInfo");
		jc.CallStatic("SetClipText", new object[] { activity,text });
	} 
}
