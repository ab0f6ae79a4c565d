/*
 * On iOS only browser opening and the store page do anything. The package check always returns
 * true, and the other calls are empty.
 */
using UnityEngine;
public class UpdateAppIOS
{
    public static void ShowToast(string msg)
    {
    }

    public static void InstallApk(string downloadApk)
    {

    }
    
    public static void OpenBrowser(string url)
    {
        Application.OpenURL(url);
    }

    public static void ChangeApkFileMode(string filePath)
    {

    }

    public static void ToMarketDetail(string marketPkg)
    {
        string studioId = "123456";
        // 获取系统版本号
        string szSystemVersion = SystemInfo.operatingSystem;

        // Picks the short app URL when the OS string sorts at or after "7.0" in string comparison.
        // Otherwise it uses the review-page URL. Both URLs embed studioId.
        string szAppStoreUrl = szSystemVersion.CompareTo("7.0") >= 0 ? string.Format("itms-apps://itunes.apple.com/app/id{0}", studioId) : string.Format("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}", studioId);
        Application.OpenURL(szAppStoreUrl); ;
    }

    public static bool isMarketAvilible(string packageName)
    {
        return true;
    }
}
