/*
 * Bridges the game to a Java adapter singleton on Android. Every static method fetches that
 * singleton afresh and calls one of its methods by name, and the query methods return the string
 * it gives back. InitSDK passes it the current Unity activity and a parameter string, then
 * registers a proxy that forwards Java callbacks to the SDKManager singleton.
 */
using UnityEngine;

public class SDKInterfaceAndroid {
    
	/// <summary>
	/// Resolves the adapter through its static Instance method, creating a new class wrapper on
	/// each call.
	/// </summary>
	private static AndroidJavaObject getJaveObject() {
		AndroidJavaClass ajc = new AndroidJavaClass("com.telmeren.jinshan.adatper.AdapterMain");
		return ajc.CallStatic<AndroidJavaObject>("Instance");
	}
	
    public static void InitSDK() {
		AndroidJavaObject ajo = getJaveObject();
		var paraMap = "HOYOMONOAOBOCODO";
		// The UnityPlayer class and activity wrappers are disposed once Init returns.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
				ajo.Call("Init", jo, paraMap);
			}
		}

		// Registers the proxy on the same adapter instance that Init was called on.
		ajo.Call("setListener", new SDKAndroidListener());
    }

    /// <summary>
    /// Implements the Java listener interface. Java invokes these methods by name, so each name
    /// must match an interface method, and each one passes its argument straight on to SDKManager.
    /// </summary>
    public class SDKAndroidListener : AndroidJavaProxy {
        public SDKAndroidListener()
            : base("com.telmeren.jinshan.adatper.AdapterListener") {
        }

        public void loginSuccess(string token) {
            MonoSingleton<SDKManager>.Instance.LoginSuccess(token);
        }

        public void fastLoginSuccess(string token) {
            MonoSingleton<SDKManager>.Instance.FastLoginSuccess(token);
        }

        public void registerSuccess(string token) {
            MonoSingleton<SDKManager>.Instance.RegisterSuccess(token);
        }

        public void quickRegisterSuccess(string token) {
            MonoSingleton<SDKManager>.Instance.QuickRegisterSuccess(token);
        }

        public void switchUserAccount(string flag) {
            MonoSingleton<SDKManager>.Instance.SwitchUserAccount(flag);
        }
    }


	public static void Login() {
		AndroidJavaObject ajo = getJaveObject();
		ajo.Call("startLogin");
    }
    

    public static void OpenPersonalCenter() {
		AndroidJavaObject ajo = getJaveObject();
		ajo.Call("OpenPersonalCenter");
    }
    
	public static string getUserInfo() {
		AndroidJavaObject ajo = getJaveObject();
		return ajo.Call<string>("GetUserInfo");
    }
    
    /// <summary>
    /// 获取对应渠道账号昵称
    /// </summary>
    /// <returns>对应账号昵称</returns>
	public static string getChannelLoginName() {
		AndroidJavaObject ajo = getJaveObject();
		return ajo.Call<string>("GetChannelLoginName");
	}

    /// <summary>
    /// 获取对应渠道账号唯一id
    /// </summary>
    /// <returns>对应账号唯一id</returns>
	public static string GetChannelLoginNumber() {
		AndroidJavaObject ajo = getJaveObject();
		return ajo.Call<string>("GetChannelLoginNumber");
	}

    /// <summary>
    /// 获取对应设备硬件系统信息
    /// </summary>
    /// <returns>设备硬件系统信息</returns>
	public static string GetHardwareSystemInfo() {
		AndroidJavaObject ajo = getJaveObject();
		return ajo.Call<string>("GetHardwareSystemInfo");
	}
}
