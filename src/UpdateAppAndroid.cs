/*
 * Forwards update requests to static methods on one Java class, each called by name with a single
 * string argument. The requests are a toast, APK install, browser, file mode, market page and
 * package check.
 */
using UnityEngine;

public class UpdateAppAndroid
{
    public static AndroidJavaClass instance;

    /// <summary>
    /// Creates the Java class wrapper on first use and then reuses it. Because the field is public,
    /// assigning it elsewhere changes what every call uses.
    /// </summary>
    public static AndroidJavaClass GetInstance()
    {
        if (instance == null)
            instance = new AndroidJavaClass("com.hm.updateapp.UpdateApp");
        return instance;
    }

    public static void ShowToast(string msg)
    {
        GetInstance().CallStatic("ShowToast",msg);
    }

    public static void InstallApk(string downloadApk)
    {
        GetInstance().CallStatic("InstallApk",downloadApk);
    }
    
    public static void OpenBrowser(string url)
    {   
        GetInstance().CallStatic("OpenBrowser",url);
    }

    public static void ChangeApkFileMode(string filePath)
    {
        GetInstance().CallStatic("ChangeApkFileMode",filePath);
    }

    public static void ToMarketDetail(string marketPkg)
    {
        GetInstance().CallStatic("ToMarketDetail",marketPkg);
    }
    
    public static bool isMarketAvilible(string packageName)
    {
        return GetInstance().CallStatic<bool>("isMarketAvilible",packageName);
    }
}
