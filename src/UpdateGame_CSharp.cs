/*
 * Runs the game's hot-update flow as a state machine. Update dispatches on currStep once per
 * frame, and most steps set currStep to None before starting async work (pings, HTTP, downloads,
 * waits, dialogs), whose callbacks then pick the next step. The normal path checks the network,
 * then fetches the server version JSON. It compares the four-part version with the installed codes
 * on the UpdateManager_CSharp singleton, downloads the two file lists, and downloads and
 * hash-checks each needed file into an Update/ staging folder. It then copies the files into
 * place, stores the new version code and loops back to ReadyStart to run the checks again. Once
 * versions match, it shows the finish window, optionally uploads log files and raises
 * UpdateFinished; every error step shows a message box through Error.
 */
using System;
using System.IO;
using UnityEngine;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnitySolution;
using System.Net;
using LitJson;

using VoidFunc = System.Action;
using SharpJson;

/// <summary>
/// MonoBehaviour whose Start loads the download UI and whose Update drives the steps. Results reach
/// the rest of the game only through UpdateFinished and the values it sets on the
/// UpdateManager_CSharp singleton.
/// </summary>
public class UpdateGame_CSharp : MonoBehaviour
{
    /// <summary>
    /// Values under 100 are flow steps; DownNewPackage and everything in the 2000 range go to Error
    /// in Update. For most errors the numeric value is the code shown to the user, so renumbering
    /// changes what players see.
    /// </summary>
    private enum Step
    {
        None = 0,                   // 无流程
        ReadyStart = 1,             // 准备开始
        CheckInternetConnect = 2,   // 检查网络连接
        GetVersion = 3,             // 获取最新版本
        CheckVersion = 4,           // 检查版本
        CheckLocalFile = 5,         // 检查本地文件
        GetFileList = 6,            // 获取下载文件列表
        DownFileList = 7,           // 下载文件列表
        CheckUpdateSize = 8,        // 检测要下载的大小
        StartDown = 9,              // 开始下载
        StartCheck = 10,            // 开始比对
        Copy = 11,                  // 拷贝下载文件
        Delete = 12,                // 删除文件
        ReadyFinish = 13,           // 结束
        /// <summary>
        /// Reached when the versions already match or development mode skips the update; it leads
        /// on to the log-upload steps.
        /// </summary>
        Finish = 14,                
        CheckUploadLog = 15,        //检查是否uploadLog文件
        UploadingLog = 16,          //上传中  
        DeleteLogFile = 17,         //删除上传成功的文件 
        AllFinish = 18,             //全部结束

        GetVerionWait = 20,           // 等待获取好版本
        UploadingWait = 21,         // 等待服务器
        DevelopVersionSkipUpdate = 22,         // 开发版本跳过更新

        #region Error
        DownNewPackage = 100,           // 下载最新更新包

        InternetConnectError = 2001,    // 网络连接错误
        GetVersionError = 2002,         // 获取版本错误
        GetVersionFormatError = 2003,   // 获取版本信息格式错误
        VersionChannelError = 2004,     // 版本渠道错误
        DownFileListError = 2005,       // 获取下载文件列表错误
        DownFileError = 2006,           // 下载文件错误
        CopyFileError = 2007            // 拷贝文件错误
        #endregion
    }

    /// <summary>
    /// Hosts tried in order by CheckInternetConnect, each given MaxPingTryCount attempts. With two
    /// hosts and three tries, up to six pings run before InternetConnectError.
    /// </summary>
    static readonly string[] pingAddress = { "www.baidu.com", "www.google.com", };

    #region FileList
    /// <summary>
    /// One list-download job built by GetFileList: the source URL on the update server, the staging
    /// destination, the installed list path and the expected hash.
    /// </summary>
    struct DownLoadListInfo
    {
        public string srcFilePath;
        public string destFilePath;
        public string originFilePath;
        public string hash;
    }

    /// <summary>
    /// Holds the resource list job and then the script list job after GetFileList; fileListIndex
    /// walks it in DownFileList.
    /// </summary>
    List<DownLoadListInfo> downFileList = new List<DownLoadListInfo>();
    #endregion

    #region 事件
    /// <summary>
    /// Invoked from AllFinish after a 2 s delay, once all UI is cleared. It is called without a
    /// null check, so a handler must be assigned before the flow reaches AllFinish.
    /// </summary>
    public Action UpdateFinished;
    #endregion

    #region UI
    /// <summary>
    /// Prefab loaded in CreateUI. Until its load callback runs, ui is null and currStep stays None.
    /// </summary>
    private const string uiPath = "Origin/Download/DownLoad.prefab";
    private const string errorUIPath = "Origin/ErrorMsgBox/ErrorMsgBox.prefab";
    #endregion

    #region 更新UI
    /// <summary>
    /// Set once in CreateUI and used by most steps to switch windows and move the progress bar.
    /// </summary>
    private UIDownload ui;
    #endregion

    #region CheckInternetConnect
    /// <summary>
    /// Counts failed pings across all hosts; pingIndex / MaxPingTryCount picks the host. For
    /// example, pingIndex 4 gives host index 1, so this is the second attempt on the second host.
    /// </summary>
    private int pingIndex = 0;
    // 最大Ping试探测试次数
    private const int MaxPingTryCount = 3;
    // 每次Ping的超时时间（S）
    private const int pingTimeOut = 2;
    #endregion

    #region GetVersion
    /// <summary>
    /// Raised only in GetVerionWait, after a failed or unreadable response. Once it reaches
    /// MaxGetVersionTryCount, the next GetVersion goes to GetVersionError.
    /// </summary>
    private int getVersionIndex = 0;
    // GetVersion最大次数
    private const int MaxGetVersionTryCount = 3;
    // GetVersion每次超时时间
    private const int getVersionTimeOut = 5000;
    #endregion

    #region GetFileList
    /// <summary>
    /// Position in downFileList; it reaches downFileList.Count (2) when both lists have downloaded.
    /// </summary>
    private int fileListIndex = 0;
    // 下载文件列表失败次数
    private int fileListFailedCount = 0;
    // 下载文件列表最大尝试次数
    private const int MaxDownFileListCount = 3;
    #endregion

    #region StartDown
    // 已经下载文件的索引
    private int fileDownIndex = 0;
    // 已经下载的大小
    private int DownedSize = 0;
    // 总的下载量
    private int totalDownSize = 0;
    // 下载重试次数
    private const int MaxDownFileCount = 3;
    // 当前文件下载失败次数
    private int fileDownFailedCount = 0;
    #endregion

    #region Copy
    // 拷贝文件索引
    private int CopyIndex = 0;
    // 拷贝文件失败次数
    private int CopyFailedCount = 0;
    // 拷贝文件最大次数
    private const int MaxCopyCount = 3;
    // 下载进度权重值
    private const float DownLoadProcessWeight = 0.75f;
    #endregion

    #region 增量包
    /// <summary>
    /// Files downloaded and hash-checked in an earlier run. It is loaded in CheckLocalFile and
    /// saved after every good file in StartCheck, so an interrupted update resumes instead of
    /// downloading everything again.
    /// </summary>
    private UpdateFileList downedList = new UpdateFileList();
    /// <summary>
    /// Entries of the installed resource and script lists, merged in CheckLocalFile. Files found
    /// here with the same name and hash are neither downloaded nor copied.
    /// </summary>
    private UpdateFileList originList = new UpdateFileList();
    /// <summary>
    /// Non-deleted entries from both new lists, minus those already held. StartDown and StartCheck
    /// both index it with fileDownIndex, so it must not change while downloads are in progress.
    /// </summary>
    private UpdateFileList needDownFiles = new UpdateFileList();
    /// <summary>
    /// Names to copy from staging into the live folders. The two list file names are appended last,
    /// so the installed lists are replaced only after the files they describe.
    /// </summary>
    private List<string> needCopyFiles = new List<string>();
    #endregion

    #region 网络请求数据
    //3G数据 过滤不下载的大小
    private const int ViaCarrierDataMinSize = 0;
    #endregion

    //日志上传
    private int uploadIndex = 0;
    /// <summary>
    /// Log file names captured in CheckUploadLog; uploadIndex walks it while UploadingLog and
    /// DeleteLogFile alternate.
    /// </summary>
    private List<string> uploadFiles = new List<string>();

    #region Version
    // 版本信息
    private string newVersion = string.Empty;
    // 更新路径
    private string newUpdate = string.Empty;
    // 下载路径
    private string newDown = string.Empty;
    // 资源Hash
    private string newScriptHash = string.Empty;
    // 资源Hash
    private string newResHash = string.Empty;
    // Bundle资源路径
    private string newResPath = string.Empty;
    // 脚本资源路径
    private string newScriptPath = string.Empty;
    // 资源列表路径
    private string newResListPath = string.Empty;
    // Script列表路径
    private string newScriptListPath = string.Empty;
    //是否正在更新Flag, 值可能为空字符串或“true”
    private string BUpLoading = string.Empty;

    //是否上传日志请求, 值是bool
    private bool BUpLoadLog = false;
    //日志上传的URL
    private string upLoadURL = string.Empty;

    /* 版本项介绍
        "1.0.0.0"
        第一个：默认为0，日后需要强制更新版本的时候启用，则为1，以此类推
        第二个：默认为0，有时候需要强制重新下载安装包（大版本更新）的时候，含内购或重大文件名或目录结构调整时则为1，以此类推
        第三个：同包更新次数，可以区分渠道，0代表自由更新
        第四个：资源更新的版本号
    */
    // 版本中的四项版本号
    private int version1 = 0;
    /// <summary>
    /// version1 to version4 are filled by CheckVersion from the server string and combined by
    /// MakeVerCode in Delete. They hold the target version, not the installed one.
    /// </summary>
    private int version2 = 0;
    private int version3 = 0;
    private int version4 = 0;
    #endregion

    #region DownLoad Dir Path
    // 下载资源存放目录的路径
    private string downloadUpdateDir;
    /// <summary>
    /// Both staging subfolders are set in GetFileList as RootPath + "Update/Script/" and
    /// "Update/Bundles/".
    /// </summary>
    private string downloadUpdateScriptDir;
    private string downloadUpdateBundleDir;

    // 下载的资源列表
    private string downloadResUpdateFile;
    // 下载的Script列表
    private string downloadScriptUpdateFile;
    #endregion

    // 当前步骤
    private Step currStep = Step.None;

    #region Download Data
    /// <summary>
    /// DownType, DownUrl and DownPackage are parsed from newDown in ErrorUI and read by
    /// DownNewPackage. For example, "type=3,url=U" sets DownType to "3" and DownUrl to "U".
    /// </summary>
    private string DownType = string.Empty;
    private string DownUrl = string.Empty;
    private string DownPackage = string.Empty;
    #endregion

    /// <summary>
    /// Only loads the UI; the flow itself starts once the prefab callback sets ReadyStart.
    /// </summary>
    private void Start()
    {
        Debugger.Log("UpdateGame Start");

        CreateUI();
    }

    private void CreateUI()
    {
        // The step is set to ReadyStart only inside this callback, after ui is stored, so no step
        // method that touches ui can run while it is null.
        MonoSingleton<UIManager>.Instance.LoadUI(uiPath, (uiObject) =>
        {
            ui = uiObject.GetComponent<UIDownload>();
            ui.SetSliderTextActivie(false);
            ui.SetWndType(UIDownload.WndType.CheckInternetConnect);
            currStep = Step.ReadyStart;
        });
    }

    /// <summary>
    /// Resets every retry counter and the download totals so that re-entry from ReadyFinish or
    /// UploadingWait starts a clean pass. The lists are not touched here because later steps clear
    /// or rebuild them.
    /// </summary>
    private void ReadyStart()
    {
        pingIndex = 0;
        getVersionIndex = 0;
        fileListIndex = 0;
        fileListFailedCount = 0;
        fileDownIndex = 0;
        DownedSize = 0;
        totalDownSize = 0;
        fileDownFailedCount = 0;
        CopyIndex = 0;
        CopyFailedCount = 0;

        currStep = Step.CheckInternetConnect;
    }

    /// <summary>
    /// Resolves the host name and pings its first address whose text contains a dot, polling
    /// Unity's Ping every 0.1 s. It calls pingEnd(true) when the ping finishes, and pingEnd(false)
    /// if DNS throws or 22 polls (2.2 s) pass.
    /// </summary>
    private IEnumerator CheckNetStatus(string strNetAdd, Action<bool> pingEnd)
    {
        String ip = string.Empty;
        try
        {
            IPHostEntry result = Dns.GetHostEntry(strNetAdd);
            for (int i = 0; i < result.AddressList.Length; i++)
            {
                IPAddress ipa = result.AddressList[i];
                // IPv4 addresses print with dots and IPv6 addresses with colons, so this picks the
                // first IPv4 entry.
                if (ipa.ToString().Contains("."))
                {
                    ip = ipa.ToString();
                    break;
                }
            }
        }
        catch
        {
            pingEnd(false);
            yield break;
        }

        Ping checkPing = new Ping(ip);
        int addTime = 0;
        int requestCount = 20;
        // Timing trace: addTime is checked after each 0.1 s wait and only exceeds 20 on the 22nd
        // pass, which then reports failure.
        while (!checkPing.isDone)
        {
            yield return new WaitForSeconds(0.1f);
            if (addTime > requestCount)
            {
                addTime = 0;
                pingEnd(false);
                yield break;
            }
            addTime++;
        }

        if (checkPing.isDone)
        {
            pingEnd(true);
            yield return null;
        }
    }

    /// <summary>
    /// Fails at once if the platform reports no reachability. Otherwise it pings the host chosen by
    /// pingIndex, and the coroutine callback picks the next step: GetVersion on success, or this
    /// step again with pingIndex advanced.
    /// </summary>
    private void CheckInternetConnect()
    {
        currStep = Step.None;
        if (Application.internetReachability == NetworkReachability.NotReachable)    // 网络不可用
        {
            currStep = Step.InternetConnectError;
        }
        else
        {
            // Once pingIndex reaches MaxPingTryCount times the host count (3 * 2 = 6), every host
            // has used all its attempts.
            if (pingIndex / MaxPingTryCount >= pingAddress.Length)
            {
                currStep = Step.InternetConnectError;
            }
            else
            {
                string addr = pingAddress[pingIndex / MaxPingTryCount];
                Debugger.Log("Start Ping {0}", addr);
                ui.SetWndType(UIDownload.WndType.CheckInternetConnect);
                // currStep stays None until the callback fires, so Update does not start a second
                // ping meanwhile.
                StartCoroutine(CheckNetStatus(addr, (success) =>
                {
                    if (success)
                    {
                        currStep = Step.GetVersion;
                        Debugger.Log("Ping {0} Success", addr);
                    }
                    else
                    {
                        pingIndex++;
                        currStep = Step.CheckInternetConnect;
                        Debugger.Log("Ping {0} Failed", addr);
                    }
                }));
            }
        }
    }

    #region more
    /// <summary>
    /// Returns the decoded JSON tree, or null if decoding throws. Callers cast with as, so a root
    /// that is not an object also reaches them as null.
    /// </summary>
    private static object Deserialize(string json)
    {
        try
        {
            JsonDecoder decoder = new JsonDecoder();
            decoder.parseNumbersAsFloat = true;//指定小数类型
            return decoder.Decode(json);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Requests the version JSON for this app and login channel. A 200 response holding a JSON
    /// object is stored on UpdateManager_CSharp and unpacked into the new* fields. Non-200 codes,
    /// bad JSON and exceptions all go to GetVerionWait, which counts the attempt and retries.
    /// </summary>
    private void GetVersion()
    {
        currStep = Step.None;
        ui.SetWndType(UIDownload.WndType.GetVersion);
        // The retry count is checked before any request, so GetVersion runs at most
        // MaxGetVersionTryCount requests per pass.
        if (getVersionIndex >= MaxGetVersionTryCount)
        {
            currStep = Step.GetVersionError;
        }
        else
        {
            try
            {
                // ConfigURL is a format string taking the app id and the login channel number.
                string url = string.Format(EngineGlobal.ConfigURL, EngineGlobal.AppId, MonoSingleton<SDKManager>.Instance.getChannelLoginNumber());        // 获取版本的接口
                Debugger.Log("CheckVersion URL {0}", url);
                // The callback can run frames later; until then currStep stays None and Update
                // does nothing.
                HttpUtil.HttpGet(url, string.Empty, getVersionTimeOut, (respcode, responseJson) =>
                {
                    Debugger.Log("GetVersion ResponseCode {0}", respcode);
                    Debugger.Log("GetVersion responseJson {0}", responseJson);
                    if (respcode == 200)
                    {
                        Dictionary<string, object> d = Deserialize(responseJson) as Dictionary<string, object>;
                        if (d != null)
                        {
                            MonoNewSingleton<UpdateManager_CSharp>.Instance.SetVersionData(responseJson);
                            // Only pack mode or bundle mode perform the real update; any other
                            // mode goes to Finish through DevelopVersionSkipUpdate.
                            if (EngineGlobal.luaMode == EngineGlobal.LuaMode.PackMode || EngineGlobal.BundleMode)
                            {
                                currStep = Step.CheckVersion;
                            }
                            else
                            {
                                currStep = Step.DevelopVersionSkipUpdate;
                            }

                            BUpLoading = string.Empty;
                            if (d.ContainsKey("uploading") == true)
                            {
                                BUpLoading = d["uploading"] as string;
                            }
                            // Any casing of "true" means the server is busy. UploadingWait then
                            // shows a waiting window and restarts the whole flow after 30 s.
                            if (BUpLoading.ToLower() == "true")
                            {
                                currStep = Step.UploadingWait;
                            }

                            // Each required key that is missing overrides the step with
                            // GetVersionFormatError. Because these checks come after the uploading
                            // flag, a missing key wins over UploadingWait.
                            newVersion = string.Empty;
                            if (d.ContainsKey("version") == true)
                            {
                                // A value that is not a string becomes null through as;
                                // CheckVersion treats a null version as a format error.
                                newVersion = d["version"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newUpdate = string.Empty;
                            if (d.ContainsKey("update") == true)
                            {
                                newUpdate = d["update"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newDown = string.Empty;
                            if (d.ContainsKey("down") == true)
                            {
                                newDown = d["down"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newScriptHash = string.Empty;
                            if (d.ContainsKey("scriptHash") == true)
                            {
                                newScriptHash = d["scriptHash"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newResHash = string.Empty;
                            if (d.ContainsKey("resHash") == true)
                            {
                                newResHash = d["resHash"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newResPath = string.Empty;
                            if (d.ContainsKey("resPath") == true)
                            {
                                newResPath = d["resPath"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newScriptPath = string.Empty;
                            if (d.ContainsKey("scriptPath") == true)
                            {
                                newScriptPath = d["scriptPath"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newResListPath = string.Empty;
                            if (d.ContainsKey("resListPath") == true)
                            {
                                newResListPath = d["resListPath"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            newScriptListPath = string.Empty;
                            if (d.ContainsKey("scriptListPath") == true)
                            {
                                newScriptListPath = d["scriptListPath"] as string;
                            }
                            else
                            {
                                currStep = Step.GetVersionFormatError;
                            }

                            // writeLog and uploadLog count as on whenever they are present and
                            // non-empty, whatever their text; even "0" turns them on.
                            bool bWriteLog = false;
                            string writeLog = string.Empty;
                            if (d.ContainsKey("writeLog") == true)
                            {
                                writeLog = d["writeLog"] as string;
                            }
                            if (writeLog.Length > 0)
                            {
                                bWriteLog = true;
                            }

                            BUpLoadLog = false;
                            string uploadLog = string.Empty;
                            if (d.ContainsKey("uploadLog") == true)
                            {
                                uploadLog = d["uploadLog"] as string;
                            }
                            if (uploadLog.Length > 0)
                                BUpLoadLog = true;

                            upLoadURL = string.Empty;
                            if (d.ContainsKey("uploadUrl") == true)
                            {
                                upLoadURL = d["uploadUrl"] as string;
                            }

                            // The optional keys notify, server and gameNotify default to empty
                            // strings and are passed on unparsed.
                            string notify = string.Empty;
                            if(d.ContainsKey("notify") == true)
                            {
                                notify = d["notify"] as string;
                            }

                            string server = string.Empty;
                            if(d.ContainsKey("server") == true)
                            {
                                server = d["server"] as string;
                            }

                            string gameNotify = string.Empty;
                            if(d.ContainsKey("gameNotify") ==  true)
                            {
                                gameNotify = d["gameNotify"] as string;
                            }

                            MonoNewSingleton<UpdateManager_CSharp>.Instance.Notify = notify;
                            MonoNewSingleton<UpdateManager_CSharp>.Instance.ServerList = server;
                            MonoNewSingleton<UpdateManager_CSharp>.Instance.GameNotify = gameNotify;

                            MonoNewSingleton<UpdateManager_CSharp>.Instance.WriteLog = bWriteLog;

                            MonoNewSingleton<UpdateManager_CSharp>.Instance.UploadLog = BUpLoadLog;
                        }
                        else
                        {
                            // A 200 response whose body is not a JSON object is retried the same
                            // way as a failed request.
                            currStep = Step.GetVerionWait;
                        }
                    }
                    else
                    {
                        currStep = Step.GetVerionWait;
                    }
                });
            }
            catch
            {
                // An exception raised while building or sending the request counts as one failed
                // attempt.
                currStep = Step.GetVerionWait;
            }
        }
    }
    #endregion
    /// <summary>
    /// Normalizes both paths with GetFullPath and checks that the file's full path starts with the
    /// folder's full path plus a trailing separator, so names that climb out through .. fail.
    /// Example: folder X/Update/Script/ and path X/Update/Script/../a.lua resolves to
    /// X/Update/a.lua, which does not start with X/Update/Script/, so the result is false.
    /// </summary>
    private static bool IsUnderDir(string dir, string path)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "." : dir);
        // The appended separator stops a sibling folder such as Update2 from matching a root named
        // Update.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        // An empty dir means the current directory, and path is then resolved relative to it.
        string full = Path.GetFullPath(string.IsNullOrEmpty(dir) ? Path.Combine(".", path) : path);
        // Ordinal comparison is exact and case-sensitive.
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Calls waitEnd once after the given number of seconds. It is used for the version retry
    /// delay, the server-busy wait and the final delay before UpdateFinished.
    /// </summary>
    private IEnumerator WaitTime(float time, VoidFunc waitEnd)
    {
        yield return new WaitForSeconds(time);
        waitEnd();
    }

    //需要等待服务器
    private void GetVerionWait()
    {
        // Clearing the step first stops Update from starting a new wait every frame. The counter
        // rises only when the 1 s wait ends, and GetVersion then checks it against the limit.
        currStep = Step.None;
        StartCoroutine(WaitTime(1.0f, () =>
        {
            ++getVersionIndex;
            currStep = Step.GetVersion;
        }));
    }

    private void CheckVersion()
    {
        Debugger.Log("CheckVersion");

        currStep = Step.None;
        if (newVersion == null)
        {
            currStep = Step.GetVersionFormatError;
        }
        else
        {
            string[] versions = newVersion.Split('.');
            // A version with anything other than four parts, such as "1.0.0", is a format error.
            // Each part must also parse as Int32, or the method returns early with that error.
            if (versions.Length != 4)
            {
                currStep = Step.GetVersionFormatError;
            }
            else
            {
                // 目标版本
                version1 = 0;
                if (!Int32.TryParse(versions[0], out version1))
                {
                    currStep = Step.GetVersionFormatError;
                    return;
                }
                version2 = 0;
                if (!Int32.TryParse(versions[1], out version2))
                {
                    currStep = Step.GetVersionFormatError;
                    return;
                }
                version3 = 0;
                if (!Int32.TryParse(versions[2], out version3))
                {
                    currStep = Step.GetVersionFormatError;
                    return;
                }
                version4 = 0;
                if (!Int32.TryParse(versions[3], out version4))
                {
                    currStep = Step.GetVersionFormatError;
                    return;
                }

                // 当前版本
                int currVersion1 = MonoNewSingleton<UpdateManager_CSharp>.Instance.Code1;
                int currVersion2 = MonoNewSingleton<UpdateManager_CSharp>.Instance.Code2;
                int currVersion3 = MonoNewSingleton<UpdateManager_CSharp>.Instance.Code3;
                int currVersion4 = MonoNewSingleton<UpdateManager_CSharp>.Instance.Code4;

                // 版本大更新？
                if (currVersion1 != version1 || currVersion2 != version2)
                {
                    // 跳转到更新界面
                    currStep = Step.DownNewPackage;
                }
                else
                {
                    // 该单机版不同渠道要求的安装包不一样
                    if (currVersion3 != version3)
                    {
                        currStep = Step.VersionChannelError;
                    }
                    else
                    {
                        // 版本一致，不需要更新
                        if (currVersion4 == version4)
                        {
                            currStep = Step.Finish;
                        }
                        else
                        {
                            currStep = Step.CheckLocalFile;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the two baseline lists used to skip work. downedList comes from the saved progress of
    /// an earlier run, or is empty if there is none. originList comes from the installed resource
    /// and script lists, whichever of those files exist.
    /// </summary>
    private void CheckLocalFile()
    {
        Debugger.Log("Start CheckLocalFile");

        currStep = Step.None;

        //检查本地列表
        downedList = MonoNewSingleton<UpdateManager_CSharp>.Instance.loadDownedList();
        // loadDownedList can return null when no progress was saved; an empty list keeps
        // CheckUpdateSize from needing its own null checks.
        if (downedList == null)
        {
            downedList = new UpdateFileList();
        }

        //检查安装列表
        originList.UpdateList.Clear();
        UpdateFileList res = null;
        if (DFileUtil.FileExists(UpdateManager_CSharp.UpdateResFilePath) == true)
        {
            res = UpdateManager_CSharp.ReadUpdateList(UpdateManager_CSharp.UpdateResFilePath);
            originList.UpdateList.AddRange(res.UpdateList);
        }
        UpdateFileList script = null;
        if (DFileUtil.FileExists(UpdateManager_CSharp.UpdateScripFilePath) == true)
        {
            script = UpdateManager_CSharp.ReadUpdateList(UpdateManager_CSharp.UpdateScripFilePath);
            originList.UpdateList.AddRange(script.UpdateList);
        }

        currStep = Step.GetFileList;
    }

    /// <summary>
    /// Sets up the staging layout under RootPath/Update/: Script/ and Bundles/ subfolders plus the
    /// two downloaded list files. It creates the folders and queues the resource list, then the
    /// script list, for download.
    /// </summary>
    private void GetFileList()
    {
        Debugger.Log("GetFileList");

        currStep = Step.None;
        downloadUpdateDir = UpdateManager_CSharp.RootPath + "Update/";
        downloadUpdateScriptDir = downloadUpdateDir + "Script/";
        downloadUpdateBundleDir = downloadUpdateDir + "Bundles/";

        downloadResUpdateFile = downloadUpdateDir + "UpdateFile_Res.txt";
        downloadScriptUpdateFile = downloadUpdateDir + "UpdateFile_Script.txt";

        DFileUtil.CreateDir(downloadUpdateDir);
        DFileUtil.CreateDir(downloadUpdateScriptDir);
        DFileUtil.CreateDir(downloadUpdateBundleDir);

        downFileList.Clear();

        DownLoadListInfo downFile_Res = new DownLoadListInfo();
        // URLs are joined with no separator added; for example, newUpdate "A/" and list path
        // "res.txt" give "A/res.txt".
        downFile_Res.srcFilePath = newUpdate + newResListPath;
        downFile_Res.hash = newResHash;
        downFile_Res.destFilePath = downloadResUpdateFile;
        downFile_Res.originFilePath = UpdateManager_CSharp.UpdateResFilePath;
        downFileList.Add(downFile_Res);

        DownLoadListInfo downFile_Script = new DownLoadListInfo();
        downFile_Script.srcFilePath = newUpdate + newScriptListPath;
        downFile_Script.hash = newScriptHash;
        downFile_Script.destFilePath = downloadScriptUpdateFile;
        downFile_Script.originFilePath = UpdateManager_CSharp.UpdateScripFilePath;
        downFileList.Add(downFile_Script);

        currStep = Step.DownFileList;
    }

    /// <summary>
    /// Downloads the queued lists one per call, and each completion callback sets this step again
    /// so Update returns for the next index. Success moves the index on and resets the failure
    /// count, so MaxDownFileListCount limits attempts per list rather than in total.
    /// </summary>
    private void DownFileList()
    {
        currStep = Step.None;
        if (fileListIndex == downFileList.Count)
        {
            currStep = Step.CheckUpdateSize;
        }
        else
        {
            DownLoadListInfo info = downFileList[fileListIndex];
            if (fileListFailedCount >= MaxDownFileListCount)
            {
                currStep = Step.DownFileListError;
            }
            else
            {
                // Deleting the previous staged copy first means CheckUpdateSize never reads a list
                // left over from an earlier run.
                DFileUtil.DeleteFile(info.destFilePath);

                Debugger.Log("DownFileList {0}", info.srcFilePath);

                // The progress callback does nothing, so list downloads do not move the slider.
                DFileUtil.DownloadFile(info.srcFilePath, info.destFilePath, (len, total) => { },
                    error =>
                    {
                        if (error == null)
                        {
                            Debugger.Log("DownFileList {0} Success", info.srcFilePath);
                            fileListIndex++;
                            fileListFailedCount = 0;
                        }
                        else
                        {
                            Debugger.Log("DownFileList {0} Failed", info.srcFilePath);
                            fileListFailedCount++;
                        }

                        currStep = Step.DownFileList;
                    });
            }
        }
    }

    /// <summary>
    /// Merges the non-deleted entries of both new lists into needDownFiles, drops those already
    /// downloaded or installed with the same hash, and totals their sizes. needCopyFiles keeps
    /// every listed name except those already installed with the same hash, so a file downloaded
    /// earlier but never copied is still copied. Example: lists a(h1), b(h2), c(h3), downedList
    /// a(h1), originList b(h2) give needDownFiles [c] and needCopyFiles [a, c, UpdateFile_Res.txt,
    /// UpdateFile_Script.txt].
    /// </summary>
    private void CheckUpdateSize()
    {
        Debugger.Log("CheckSize");
        currStep = Step.None;

        UpdateFileList resDownFiles = UpdateManager_CSharp.ReadUpdateList(downloadResUpdateFile);
        UpdateFileList scriptDownFiles = UpdateManager_CSharp.ReadUpdateList(downloadScriptUpdateFile);
        needDownFiles.UpdateList.Clear();
        needCopyFiles.Clear();

        foreach (UpdateFileUnit file in resDownFiles.UpdateList)
        {
            if (!file.delete)
            {
                needDownFiles.UpdateList.Add(file);
            }
        }

        foreach (UpdateFileUnit file in scriptDownFiles.UpdateList)
        {
            if (!file.delete)
            {
                needDownFiles.UpdateList.Add(file);
            }
        }

        // Keyed by name; when a name appears in both lists, the later script entry is the one
        // matched by hash below.
        Dictionary<string, UpdateFileUnit> downDest = new Dictionary<string, UpdateFileUnit>();
        foreach (UpdateFileUnit unit in needDownFiles.UpdateList)
        {
            downDest[unit.name] = unit;
            needCopyFiles.Add(unit.name);
        }
        needCopyFiles.Add("UpdateFile_Res.txt");
        needCopyFiles.Add("UpdateFile_Script.txt");

        //看看前面下载到的文件有没有下完
        foreach (UpdateFileUnit unit in downedList.UpdateList)
        {
            // Only a same-name, same-hash match counts, so a file whose hash changed on the server
            // stays in the download list.
            if (!unit.delete && downDest.ContainsKey(unit.name) && downDest[unit.name].hash == unit.hash)
            {
                needDownFiles.UpdateList.Remove(downDest[unit.name]);
            }
        }

        foreach (UpdateFileUnit unit in originList.UpdateList) // 原始文件
        {
            if (!unit.delete && downDest.ContainsKey(unit.name) && downDest[unit.name].hash == unit.hash)
            {
                needDownFiles.UpdateList.Remove(downDest[unit.name]);  // 缓存已经有了
            }
        }

        // Copy skipping uses only the name and hash from the installed lists.
        foreach (UpdateFileUnit unit in originList.UpdateList) // 原始文件
        {
            if (downDest.ContainsKey(unit.name) && downDest[unit.name].hash == unit.hash)
            {
                needCopyFiles.Remove(unit.name); // 取已经拷贝的
            }
        }

        totalDownSize = 0;
        foreach (UpdateFileUnit file in needDownFiles.UpdateList)
        {
            totalDownSize += file.size;
        }
        Debugger.Log("Need Down File {0} Size: {1}B", needDownFiles.UpdateList.Count, totalDownSize);
        // The user is asked to confirm only on mobile data. Other links, or mobile data with
        // nothing to download, start downloading directly.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debugger.Log("CarrierDataNetwork");
            if (totalDownSize <= 0)
            {
                currStep = Step.StartDown;
            }
            else
            {
                string size = string.Empty;

                // Picks the largest fitting unit with one decimal; for example, 5,767,168 bytes is
                // at least 1048576 and shows as "5.5MB".
                if (totalDownSize >= 1073741824)  // 1024*1024*1024
                {
                    size = string.Format("{0:N1}GB", totalDownSize * 1.0f / 1073741824); // 1024*1024*1024
                }
                else if (totalDownSize >= 1048576)  // 1024*1024
                {
                    size = string.Format("{0:N1}MB", totalDownSize * 1.0f / 1048576);
                }
                else if (totalDownSize >= 1024)
                {
                    size = string.Format("{0:N1}KB", totalDownSize * 1.0f / 1024);
                }
                else
                {
                    size = string.Format("{0}B", totalDownSize);
                }

                // Confirming sets StartDown and destroys the box, and declining quits the
                // application. The third delegate supplies the size text for the message.
                MonoSingleton<UIManager>.Instance.LoadUI(errorUIPath, (uiObject) =>
                {
                    UIErrorMsgBox script = uiObject.GetComponent<UIErrorMsgBox>();
                    script.SetMessageEnum(UIErrorMsgBox.MsgEnum.DownNewResources, _ =>
                    {
                        currStep = Step.StartDown;
                        DestroyImmediate(uiObject);
                    }, _ =>
                    {
                        Application.Quit();
                    }, () =>
                    {
                         return size;
                    });
                });
            }
        }
        else
        {
            currStep = Step.StartDown;
        }
    }

    /// <summary>
    /// Downloads needDownFiles[fileDownIndex] into the staging folder for its type. Success hands
    /// over to StartCheck for the hash test, and failure retries the same index.
    /// fileDownFailedCount is shared with StartCheck, so transfer errors and hash mismatches both
    /// count toward MaxDownFileCount for the current file.
    /// </summary>
    private void StartDown()
    {
        currStep = Step.None;
        // Completion is tested before the failure limit, so an empty list goes straight to Copy.
        if (fileDownIndex >= needDownFiles.UpdateList.Count)
        {
            currStep = Step.Copy;
        }
        else if (fileDownFailedCount >= MaxDownFileCount)
        {
            currStep = Step.DownFileError;
        }
        else
        {
            ui.SetWndType(UIDownload.WndType.StartDown);

            string srcPath = string.Empty;
            string destPath = string.Empty;
            string destDir = string.Empty;

            UpdateFileUnit unit = needDownFiles.UpdateList[fileDownIndex];
            // Names ending in .lua or .pb use the script URL path and the Script folder;
            // everything else uses the resource path and Bundles.
            if (unit.name.EndsWith(".lua") || unit.name.EndsWith(".pb"))          // 脚本资源会把旧的删掉
            {
                srcPath = newUpdate + newScriptPath + unit.name;
                destDir = downloadUpdateScriptDir;
                destPath = downloadUpdateScriptDir + unit.name;
            }
            else
            {
                srcPath = newUpdate + newResPath + unit.name;
                destDir = downloadUpdateBundleDir;
                destPath = downloadUpdateBundleDir + unit.name;
            }

            // A name that resolves outside the staging folder, such as "../x.lua", counts as a
            // failed attempt. Repeating it MaxDownFileCount times ends in DownFileError.
            if (!IsUnderDir(destDir, destPath))
            {
                Debugger.Log("DownFile {0} Failed", srcPath);
                ++fileDownFailedCount;
                currStep = Step.StartDown;
                return;
            }

            Debugger.Log("Start Down {0}", srcPath);

            ui.SetSliderTextActivie(true);
            ui.SetSliderText(fileDownIndex + 1, needDownFiles.UpdateList.Count);
            // Switches to the download window only on the first attempt of the first file.
            if (fileDownFailedCount == 0 && fileDownIndex == 0)
            {
                ui.SetSliderValue(0);
                // 显示当前下载的UI流程
                ui.SetWndType(UIDownload.WndType.Download);
            }

            DFileUtil.DownloadFile(srcPath, destPath, (len, total) => 
                {
                    if (fileDownFailedCount == 0)
                    {
                        // Downloading fills 75% of the bar. With 2,000 of 10,000 bytes done and
                        // 1,000 received of the current file, the bar shows 3000 * 0.75 / 10000 =
                        // 0.225. Progress is shown only on a file's first attempt.
                        ui.SetSliderValue((DownedSize + len) * DownLoadProcessWeight / totalDownSize);
                    }
                },
                error =>
                {
                    if (error == null)
                    {
                        Debugger.Log("DownFile {0} Success", srcPath);
                        // Adds the size from the list entry, which keeps DownedSize on the same
                        // basis as totalDownSize.
                        UpdateFileUnit finishedUnit = needDownFiles.UpdateList[fileDownIndex];
                        DownedSize += finishedUnit.size;
                        currStep = Step.StartCheck;
                    }
                    else
                    {
                        Debugger.Log("DownFile {0} Failed", srcPath);
                        ++fileDownFailedCount;
                        currStep = Step.StartDown;
                    }
                });
        }
    }

    /// <summary>
    /// Hashes the staged file and compares it with the listed hash. On a match, the entry is added
    /// to downedList and saved at once, so an interrupted update skips it later, and the index
    /// moves on. On a mismatch, only the failure count rises and StartDown fetches the same file
    /// again.
    /// </summary>
    private void StartCheck()
    {
        currStep = Step.None;

        string destPath = string.Empty;

        UpdateFileUnit unit = needDownFiles.UpdateList[fileDownIndex];
        // The path choice must match StartDown's, or the hash would be taken from the wrong
        // folder.
        if (unit.name.EndsWith(".lua") || unit.name.EndsWith(".pb"))          // 脚本资源会把旧的删掉
        {
            destPath = downloadUpdateScriptDir + unit.name;
        }
        else
        {
            destPath = downloadUpdateBundleDir + unit.name;
        }
        Debugger.Log("Start Check {0}", unit.name);
        string hash = DFileUtil.GetFileHash(destPath);
        if (hash != unit.hash)  // 下载不完整
        {
            fileDownFailedCount++;
            Debugger.Log("Check {0} Failed", unit.name);
        }
        else
        {
            downedList.Add(unit.name, unit.hash, unit.size, unit.delete);
            MonoNewSingleton<UpdateManager_CSharp>.Instance.SaveDownedList(downedList);
            fileDownFailedCount = 0;
            fileDownIndex++;
            Debugger.Log("Check {0} Success", unit.name);
        }
        currStep = Step.StartDown;
    }

    /// <summary>
    /// Copies one staged file per call into the live script or bundle folder, or copies a staged
    /// list over RootPath's FileList_Res.txt or FileList_Script.txt. Each call sets Copy again
    /// until the index passes the end, then moves on to Delete.
    /// </summary>
    private void Copy()
    {
        currStep = Step.None;

        if (CopyIndex >= needCopyFiles.Count)
        {
            currStep = Step.Delete;
        }
        else if (CopyFailedCount >= MaxCopyCount)
        {
            currStep = Step.CopyFileError;
        }
        else
        {
            // The copy phase fills the last 25% of the bar; with four files, the first copy shows
            // 0.75 + 1 * 0.25 / 4 = 0.8125.
            ui.SetSliderValue(DownLoadProcessWeight + (CopyIndex + 1) * (1.0f - DownLoadProcessWeight) / needCopyFiles.Count);

            ui.SetSliderTextActivie(false);
            ui.SetWndType(UIDownload.WndType.Copy);

            string fileName = needCopyFiles[CopyIndex];
            string src = string.Empty;
            string dest = string.Empty;
            bool inside = true;

            // List names sit last in needCopyFiles, so the installed lists change only after every
            // file they describe has been copied.
            if (fileName == "UpdateFile_Res.txt" || fileName == "UpdateFile_Script.txt")
            {
                src = downloadUpdateDir + fileName;
                if (fileName == "UpdateFile_Res.txt")
                {
                    dest = UpdateManager_CSharp.RootPath + "FileList_Res.txt";
                }
                else if (fileName == "UpdateFile_Script.txt")
                {
                    dest = UpdateManager_CSharp.RootPath + "FileList_Script.txt";
                }
            }
            else if (fileName.EndsWith(".lua") || fileName.EndsWith(".pb"))
            {
                src = downloadUpdateScriptDir + fileName;
                dest = UpdateManager_CSharp.LuaPath + fileName;
                // Both ends must resolve inside their folders. A name escaping either one counts
                // as a failed copy without touching the disk, because && skips CopyFile.
                inside = IsUnderDir(downloadUpdateScriptDir, src) && IsUnderDir(UpdateManager_CSharp.LuaPath, dest);
            }
            else
            {
                src = downloadUpdateBundleDir + fileName;
                dest = UpdateManager_CSharp.BundlePath + fileName;
                inside = IsUnderDir(downloadUpdateBundleDir, src) && IsUnderDir(UpdateManager_CSharp.BundlePath, dest);
            }

            Debugger.Log("Copy {0}", fileName);
            // CopyFile is asked to overwrite. A failure retries the same file until MaxCopyCount
            // is reached, then goes to CopyFileError.
            bool success = inside && DFileUtil.CopyFile(src, dest, true);
            if (success)
            {
                CopyIndex++;

            }
            else
            {
                CopyFailedCount++;
            }

            currStep = Step.Copy;
        }
    }

    /// <summary>
    /// 删除
    /// </summary>
    private void Delete()
    {
        Debugger.Log("Delete");
        currStep = Step.None;

        // Every file is now copied, so the saved progress list is dropped before the new version
        // code is written.
        MonoNewSingleton<UpdateManager_CSharp>.Instance.deleteDownedList();

        // The code built from the target parts is stored as both the resource version and the
        // script version.
        string verCode = UpdateManager_CSharp.MakeVerCode(version1, version2, version3, version4);
        MonoNewSingleton<UpdateManager_CSharp>.Instance.SetResVersion(verCode);
        MonoNewSingleton<UpdateManager_CSharp>.Instance.SetScripVersion(verCode);

        // 删除下载目录
        DFileUtil.DeleteDir(downloadUpdateDir);

        // Passing through ReadyFinish back to ReadyStart repeats the network and version checks
        // with the new version stored.
        currStep = Step.ReadyFinish;
    }

    /// <summary>
    /// Only logs and sends the flow back to ReadyStart, which resets the counters for the next
    /// pass.
    /// </summary>
    private void ReadyFinish()
    {
        Debugger.Log("ReadyFinish");

        currStep = Step.ReadyStart;
    }

    /// <summary>
    /// Shows the finished window with a full bar. It leaves CheckUploadLog for the next frame
    /// rather than clearing the step.
    /// </summary>
    private void Finish()
    {
        Debugger.Log("Update Finish");

        ui.SetWndType(UIDownload.WndType.Finish);
        ui.SetSliderValue(1.0f);

        // 跳转登录
        currStep = Step.CheckUploadLog;
    }

    //检查是否uploadLog文件
    private void CheckUploadLog()
    {
        Debugger.Log("BUpLoadLog {0}", BUpLoadLog);
        Debugger.Log("upLoadURL.Length {0}", upLoadURL.Length);
        // Uploads only when the server asked for it, supplied a URL and the device is not on
        // mobile data; failing any of these ends at AllFinish.
        if (BUpLoadLog == true)
        {
            if (upLoadURL.Length > 0)
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)    // 移动数据网络不上传
                {
                    currStep = Step.AllFinish;
                }
                else
                {
                    uploadFiles.Clear();
                    uploadIndex = 0;
                    // Every file in the log folder is queued by name only; DirectoryInfo.GetFiles
                    // throws when the folder does not exist.
                    DirectoryInfo direction = new DirectoryInfo(UpdateManager_CSharp.LogDirPath);
                    FileInfo[] files = direction.GetFiles();
                    Debugger.Log("Path {0} FileCount {1}", UpdateManager_CSharp.LogDirPath, files.Length);
                    for (int i = 0; i < files.Length; ++i)
                    {
                        uploadFiles.Add(files[i].Name);
                    }
                    currStep = Step.UploadingLog;
                }
            }
            else
                currStep = Step.AllFinish;
        }
        else
            currStep = Step.AllFinish;
    }

    #region 上传相关
    /// <summary>
    /// request, reqstream, response and streamReceive are held as fields so the finally block in
    /// GetResponseData can close whatever was opened before an exception.
    /// </summary>
    private HttpWebRequest request = null;
    private Stream reqstream = null;
    private HttpWebResponse response = null;
    private Stream streamReceive = null;
    /// <summary>
    /// Sends JSONData as a UTF-8 JSON POST to Url and returns the response body, or an empty string
    /// if anything throws. The call is synchronous, so it blocks the current frame until the
    /// response arrives or the 15 s timeout set before GetResponse expires.
    /// </summary>
    private String GetResponseData(String JSONData, String Url)
    {
        string responseData = string.Empty;
        try
        {
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(JSONData);


            request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.KeepAlive = true;
            // ContentLength is the UTF-8 byte count, not the character count, so non-ASCII file
            // names still give the right length.
            request.ContentLength = buffer.Length;

            request.ContentType = "application/json;charset=UTF-8";

            //写入数据流

            reqstream = request.GetRequestStream();
            reqstream.Write(buffer, 0, buffer.Length);
            reqstream.Close();

            //超时时间
            request.Timeout = 15000;

            response = (HttpWebResponse)request.GetResponse();
            streamReceive = response.GetResponseStream();
            Encoding encoding = Encoding.UTF8;
            StreamReader reader = new StreamReader(streamReceive, encoding);
            responseData = reader.ReadToEnd();
            streamReceive.Close();
            reader.Dispose();
        }
        catch (System.Exception)
        {
        }
        finally
        {
            // Runs on both paths, so a stream or response left open by an exception is still
            // closed.
            if (reqstream != null)
                reqstream.Close();
            if (streamReceive != null)
                streamReceive.Close();
            if (response != null)
                response.Close();
            if (request != null)
                request.Abort();
        }

        return responseData;
    }

    /// <summary>
    /// Reads one log file, compresses it with quicklz, Base64-encodes it and posts it with its name
    /// as JSON. The next frame runs DeleteLogFile, which advances the index and returns here, so
    /// each file takes two frames.
    /// </summary>
    private void UploadingLog()
    {
        if (uploadIndex >= uploadFiles.Count)
        {
            currStep = Step.AllFinish;
        }
        else
        {
            string fileName = uploadFiles[uploadIndex];

            byte[] sendByte = File.ReadAllBytes(UpdateManager_CSharp.LogDirPath + "/" + fileName);

            byte[] compressstr = quicklz.compressBuffer(sendByte);

            string base64string = Convert.ToBase64String(compressstr);

            // Doubled braces become literal braces; for example, name a.log gives
            // {"file_name":"a.log","client_battle_log":"<base64>"}.
            string JSONData = "{{\"file_name\":\"{0}\",\"client_battle_log\":\"{1}\"}}";

            string cdjson = string.Format(JSONData, fileName, base64string);

            string jsonStr = GetResponseData(cdjson, upLoadURL);

            currStep = Step.DeleteLogFile;
        }
    }

    /// <summary>
    /// Deletes the file at the current index and moves on; UploadingLog ends the loop when the
    /// index reaches the count.
    /// </summary>
    private void DeleteLogFile()
    {
        string fileName = uploadFiles[uploadIndex];
        DFileUtil.DeleteFile(UpdateManager_CSharp.LogDirPath + "/" + fileName);
        uploadIndex++;
        currStep = Step.UploadingLog;
    }

    /// <summary>
    /// Clears the step, then after 2 s removes all UI and raises UpdateFinished. Nothing sets
    /// currStep again afterwards, so the component stays idle.
    /// </summary>
    private void AllFinish()
    {
        currStep = Step.None;
        StartCoroutine(WaitTime(2.0f, () =>
        {
            MonoSingleton<UIManager>.Instance.clearAllUI();
            UpdateFinished();
        }));
        
    }
    #endregion

    #region 服务器维护

    /// <summary>
    /// Runs when the server reported it is busy. It shows the waiting window and after 30 s
    /// restarts from ReadyStart, which resets every counter, including the version retries.
    /// </summary>
    private void UploadingWait()
    {
        Debugger.Log("UploadingWait");
        currStep = Step.None;
        //显示UI等待
        ui.SetWndType(UIDownload.WndType.UploadingWait);
        StartCoroutine(WaitTime(30.0f, () =>
        {
            currStep = Step.ReadyStart;
        }));
    }
    #endregion

    #region 开发版本跳过更新步骤
    /// <summary>
    /// Used outside pack and bundle modes; it goes straight to Finish without touching any files.
    /// </summary>
    private void DevelopVersionSkipUpdate()
    {
        Debugger.Log("Skip UpdateGame");

        currStep = Step.Finish;
    }
    #endregion

    #region Error UI
    /// <summary>
    /// Acts on the parsed DownType. "1" opens DownUrl in the browser, "2" opens the store page for
    /// DownPackage, "3" closes the box and downloads the package in-app, and any other value
    /// behaves like "1".
    /// </summary>
    private void DownNewPackage(GameObject uiObject)
    {
        if (DownType == "1")
        {
            if (string.IsNullOrEmpty(DownUrl) == false)
            {
                Application.OpenURL(DownUrl);
            }
        }
        else if (DownType == "2")
        {
            if (string.IsNullOrEmpty(DownPackage) == false)
            {
                UpdateApp.ToMarketDetail(DownPackage);
            }
        }
        else if (DownType == "3")
        {
            ui.SetSliderValue(0);
            ui.SetWndType(UIDownload.WndType.DownNewPackage);
            DestroyImmediate(uiObject);
            if (string.IsNullOrEmpty(DownUrl) == false)
            {
                // Stops an earlier in-app download so a second press does not run two at once.
                if (InstallCoroutine != null)
                {
                    StopCoroutine(InstallCoroutine);
                    InstallCoroutine = null;
                }
                InstallCoroutine = StartCoroutine(InstallApk(DownUrl));
            }
        }
        else
        {
            if (string.IsNullOrEmpty(DownUrl) == false)
            {
                Application.OpenURL(DownUrl);
            }
        }
    }

    /// <summary>
    /// Handle of the running InstallApk coroutine, kept so DownNewPackage can stop it.
    /// </summary>
    private Coroutine InstallCoroutine = null;
    /// <summary>
    /// Polls the WWW request each frame and mirrors its progress on the bar. On error it stops with
    /// the window still showing. Otherwise it writes the bytes to persistentDataPath/down.apk and
    /// passes that path to UpdateApp.InstallApk.
    /// </summary>
    public IEnumerator InstallApk(string url)
    {
        WWW www = new WWW(url);
        while (true)
        {
            ui.SetSliderValue(www.progress);
            ui.SetWndType(UIDownload.WndType.DownNewPackage);
            if (www.isDone)
            {
                break;
            }
            else
            {
                yield return null;
            }
        }

        if (string.IsNullOrEmpty(www.error) == false)
        {
            yield break;
        }

        string path = Application.persistentDataPath + "/down.apk";
        File.WriteAllBytes(path, www.bytes);
        UpdateApp.InstallApk(path);
    }

    /// <summary>
    /// Fills the loaded message box for the failed step. For DownNewPackage it first parses
    /// newDown, a comma-separated list of key=value pairs such as "type=3,url=U,package=P". Unknown
    /// keys are ignored, and a pair that does not split into exactly two parts on '=' is dropped,
    /// including one whose value contains '='.
    /// </summary>
    private void ErrorUI(Step step, GameObject uiObject)
    {
        Debugger.Log("Error {0}", step);
        UIErrorMsgBox script = uiObject.GetComponent<UIErrorMsgBox>();
        if (step == Step.DownNewPackage)
        {
            string targetVersion = newDown;

            string[] datas = targetVersion.Split(',');

            for (int i = 0; i < datas.Length; ++i)
            {
                string[] fields = datas[i].Split('=');
                if (fields.Length == 2)
                {
                    string name = fields[0];
                    string data = fields[1];
                    if (name == "type")
                    {
                        DownType = data;
                    }
                    else if (name == "url")
                    {
                        DownUrl = data;
                    }
                    else if (name == "package")
                    {
                        DownPackage = data;
                    }
                }
            }

            // Types "1" and "2" get a single confirm button. Every other type gets a Down button
            // and a second Browser button that opens DownUrl.
            if (DownType == "1")
            {
                script.SetMessageEnum(UIErrorMsgBox.MsgEnum.DownNewPackage, _ =>
                {
                    DownNewPackage(uiObject);
                });
            }
            else if (DownType == "2")
            {
                script.SetMessageEnum(UIErrorMsgBox.MsgEnum.DownNewPackage, _ =>
                {
                    DownNewPackage(uiObject);
                });
            }
            else
            {
                script.SetMessageEnum(UIErrorMsgBox.MsgEnum.DownNewPackage, _ =>
                {
                    DownNewPackage(uiObject);
                }, _ =>
                {
                    if (string.IsNullOrEmpty(DownUrl) == false)
                    {
                        Application.OpenURL(DownUrl);
                    }
                });
                script.SetYesButtonName(UIErrorMsgBox.MsgEnum.Down);
                script.SetNoButtonName(UIErrorMsgBox.MsgEnum.Browser);
            }
        }
        else if (step == Step.InternetConnectError)
        {
            // A network failure offers only quitting.
            script.SetMessageEnum(UIErrorMsgBox.MsgEnum.InternetConnectError, _ =>
            {
                Application.Quit();
            });
        }
        else
        {
            script.SetMessageEnum(UIErrorMsgBox.MsgEnum.Error, _ =>
            {
                Application.Quit();
            }, () =>
            {
                // Other errors show the numeric step value; for example, GetVersionFormatError
                // shows 2003.
                return Convert.ToInt32(step).ToString();
            });
        }
    }

    /// <summary>
    /// Copies the failing step before clearing currStep, because the UI load callback runs later,
    /// when currStep is already None. Clearing it also stops Update from loading the box again
    /// every frame.
    /// </summary>
    private void Error()
    {
        Step CurrError = currStep;

        currStep = Step.None;
        MonoSingleton<UIManager>.Instance.LoadUI(errorUIPath, (uiObject) => { ErrorUI(CurrError, uiObject); });
    }
    #endregion

    /// <summary>
    /// Runs at most one step per frame. While currStep is None nothing happens, which is how
    /// pending async work holds the flow. A full GC.Collect runs on every frame that has an active
    /// step.
    /// </summary>
    private void Update()
    {
        // 当前流程不为空时垃圾回收
        if (currStep != Step.None)
        {
            GC.Collect();
        }

        switch (currStep)
        {
            case Step.None:
                break;
            case Step.ReadyStart:
                ReadyStart();
                break;
            case Step.CheckInternetConnect:
                CheckInternetConnect();
                break;
            case Step.GetVersion:
                GetVersion();
                break;
            case Step.GetVerionWait:
                GetVerionWait();
                break;
            case Step.CheckVersion:
                CheckVersion();
                break;
            case Step.CheckLocalFile:
                CheckLocalFile();
                break;
            case Step.GetFileList:
                GetFileList();
                break;
            case Step.DownFileList:
                DownFileList();
                break;
            case Step.CheckUpdateSize:
                CheckUpdateSize();
                break;
            case Step.StartDown:
                StartDown();
                break;
            case Step.StartCheck:
                StartCheck();
                break;
            case Step.Copy:
                Copy();
                break;
            case Step.Delete:
                Delete();
                break;
            case Step.CheckUploadLog:
                CheckUploadLog();
                break;
            case Step.UploadingLog:
                UploadingLog();
                break;
            case Step.DeleteLogFile:
                DeleteLogFile();
                break;
            case Step.ReadyFinish:
                ReadyFinish();
                break;
            case Step.Finish:
                Finish();
                break;
            case Step.AllFinish:
                AllFinish();
                break;
            case Step.UploadingWait:
                UploadingWait();
                break;
            case Step.DevelopVersionSkipUpdate:
                DevelopVersionSkipUpdate();
                break;
            #region Error
            // Every error step, including the new-package prompt, goes to Error, which shows the
            // message box for the current step.
            case Step.DownNewPackage:
                Error();
                break;
            case Step.InternetConnectError:
                Error();
                break;
            case Step.GetVersionError:
                Error();
                break;
            case Step.GetVersionFormatError:
                Error();
                break;
            case Step.VersionChannelError:
                Error();
                break;
            case Step.DownFileListError:
                Error();
                break;
            case Step.DownFileError:
                Error();
                break;
            case Step.CopyFileError:
                Error();
                break;
            #endregion
        }
    }
}
