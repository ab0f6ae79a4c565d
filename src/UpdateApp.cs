using UnityEngine;

public class UpdateApp
{
    /// <summary>
    /// 显示Toast
    /// </summary>
    public static void ShowToast(string msg)
    {
#if UNITY_IOS
        UpdateAppIOS.ShowToast(msg);
#elif UNITY_ANDROID
        UpdateAppAndroid.ShowToast(msg);
#endif
    }

    /// <summary>
    /// 执行apk静默安装程序
    /// </summary>
    /// <param name="downloadApk"></param>
    public static void InstallApk(string downloadApk)
    {
#if UNITY_IOS
        UpdateAppIOS.InstallApk(downloadApk);
#elif UNITY_ANDROID
        UpdateAppAndroid.InstallApk(downloadApk);
#endif
    }

    /// <summary>
    /// 打开浏览器
    /// </summary>
    public static void OpenBrowser(string url)
    {
#if UNITY_IOS
        UpdateAppIOS.OpenBrowser(url);
#elif UNITY_ANDROID
        UpdateAppAndroid.OpenBrowser(url);
#endif
    }

    /// <summary>
    /// 修改文件的操作权限
    /// </summary>
    public static void ChangeApkFileMode(string filePath)
    {
#if UNITY_IOS
        UpdateAppIOS.ChangeApkFileMode(filePath);
#elif UNITY_ANDROID
        UpdateAppAndroid.ChangeApkFileMode(filePath);
#endif
    }
    /// <summary>
    /// 安卓进入到应用市场
    /// </summary>
    /// <param name="marketPkg">应用市场包名</param>
    public static void ToMarketDetail(string marketPkg)
    {
#if UNITY_IOS
        UpdateAppIOS.ToMarketDetail(marketPkg);
#elif UNITY_ANDROID
        UpdateAppAndroid.ToMarketDetail(marketPkg);
#endif
    }


    /// <summary>
    /// 判断 指定包名是否存在
    /// </summary>
    /// <returns><c>true</c> if this instance is market avilible the specified packageName; otherwise, <c>false</c>.</returns>
    /// <param name="packageName">Package name.</param>
    public static bool isMarketAvilible(string packageName)
    {
#if UNITY_IOS
        return UpdateAppIOS.isMarketAvilible(packageName);
#elif UNITY_ANDROID
        return UpdateAppAndroid.isMarketAvilible(packageName);
#else
        return false;
#endif
    }
}
