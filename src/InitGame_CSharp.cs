/*
 * Unpacks archives shipped in streaming assets into the update folders when the published version
 * differs from the recorded one. LuaPack_<platform>.7z is probed first, then
 * BundlePack_<platform>_1, _2 and so on until the first missing name; each found archive is copied
 * under the root path, decompressed and deleted in turn, then one or two file lists are copied and
 * the version is recorded. Update drives a Step state machine: a handler sets currStep to None
 * while its asynchronous work runs, and that work's callback sets the next step. A failure shows
 * an error box that quits; success calls InitFinished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


public class InitGame_CSharp : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before Start runs, since Start calls it directly when no unpacking is
    /// needed.
    /// </summary>
    public Action InitFinished;
    private const string uiPath = "Origin/Download/DownLoad.prefab";
    private const string errorUIPath = "Origin/ErrorMsgBox/ErrorMsgBox.prefab";
    UIDownload ui;

    enum Step
    {
        None = 0,
        CheckList = 1,
        StartCopy  = 2,
        StartDecompress = 3,
        StartDelete = 4,
        CheckCopyFileList = 5,
        StartCopyFileList = 6,
        Finish = 7,
        CopyError = 1001,
        DecompressError = 1002,
        DeleteError = 1003,
        CopyListError = 1004,
    }

    /// <summary>
    /// checkIndex counts probed archive names, fileList holds found names (later the file-list
    /// names), fileIndex is the entry in progress and iprogress the count of decompressed files.
    /// </summary>
    Step currStep = Step.None;
    int checkIndex = 0;
    List<string> fileList = new List<string>();
    int fileIndex = 0;
    int iprogress = 0;
    
    void Start()
    {
        Debugger.Log("InitGame Start");

        UpdateManager_CSharp.Instance.InitVersion();
        // Limits loading to Resources during unpacking; GameMain_CSharp.StartGame sets it back to
        // false.
        ResLoader.UseResourceOnly = true;

        if (NeedInitGame())
        {
            CreateUI();
        }
        else
        {
            Debugger.Log("Skip InitGame");
            InitFinished();
        }
    }

    bool NeedInitGame()
    {
        // Unpacking is needed only in Lua pack mode or bundle mode, and only when Code1 or Code2
        // differs from PublishCode1 or PublishCode2; the third and fourth codes do not count here.
        if (EngineGlobal.luaMode == EngineGlobal.LuaMode.PackMode || EngineGlobal.BundleMode)
        {
            if (UpdateManager_CSharp.Instance.Code1 != EngineGlobal.PublishCode1 || UpdateManager_CSharp.Instance.Code2 != EngineGlobal.PublishCode2)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    void CreateUI()
    {
        // The state machine starts only once the download UI has loaded, since later steps write
        // to ui.
        MonoSingleton<UIManager>.Instance.LoadUI(uiPath, (GameObject uiObject) =>
        {
            ui = uiObject.GetComponent<UIDownload>();
            ui.SetSliderTextActivie(false);
            ui.SetWndType(UIDownload.WndType.CheckList);
            currStep = Step.CheckList;

            checkIndex = 0;
        });
    }

    // src is relative path
    void checkExists(string src,Action<string, bool> exist)
    {
        string path = DFileUtil.GetStreamingPath(src);
        // Passes no destination, so WWWFileExists only reports existence and writes nothing.
        MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(WWWFileExists(path, src, null, null, null, exist));
    }

    // src and dest are relative path
    void copyFile(string src, string dest, Action<float> progress, Action<string> end)
    {
        string path = DFileUtil.GetStreamingPath(src);
        MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(WWWFileExists(path, src, dest, progress, end, null));
    }

    /// <summary>
    /// Shared by the exists-check and the copy. On a load error, exist and end are notified. The bytes
    /// are written only when dest is given.
    /// </summary>
    static IEnumerator WWWFileExists(string path, string src, string dest, Action<float> progress, Action<string> end,Action<string,bool> exist)
    {
        // Progress is reported at each frame end while loading, then 1 once done.
        WWW www = new WWW(path);
        while(!www.isDone)
        {
            if (progress != null)
                progress(www.progress);
            yield return new WaitForEndOfFrame();
        }
        if (progress != null)
            progress(1);
        // This extra frame means callbacks always arrive at least one frame after the coroutine
        // starts, after the caller's code following StartCoroutine has run.
        yield return 0;
        if(!string.IsNullOrEmpty(www.error))
        {
            if (exist != null)
                exist(src, false);
            if (end != null)
                end(www.error);
            yield break;
        }

        if (exist != null)
            exist(src,true);
        // The write result goes to end: null means success, and CopyEnd treats any non-null string
        // as a copy error.
        if (dest != null)
        {
            string err = DFileUtil.WriteFile(www.bytes, dest);           
            if (end != null)
                end(err);
        }
        yield return 0;
    }

    string getPlatformName()
    {
        if (EngineGlobal.platform == RuntimePlatform.WindowsPlayer)
            return "Windows";

        if (EngineGlobal.platform == RuntimePlatform.Android)
            return "Android";

        if (EngineGlobal.platform == RuntimePlatform.IPhonePlayer)
            return "iOS";

        // Other platforms get this literal in archive and file-list names.
        return "unkown";
    }

    void DoCheck(string fileName, bool exists)
    {
        // CheckList increments checkIndex before this callback can run, so checkIndex is at least
        // 1 here and the first missing name ends the scan. Example: LuaPack and BundlePack_1
        // found, BundlePack_2 missing, gives a two-entry list and moves to copying.
        if (checkIndex > 0 && !exists)
        {
            // 最后一个包不存在，停止了
            currStep = Step.StartCopy;
            
            return;
        }

        if (exists)
        {
            fileList.Add(fileName);
            Debugger.Log("InitGame File:{0}", fileName);
        }
        currStep = Step.CheckList;
    }

    void CheckList()
    {
        string fileName;

        // Probe 0 is the Lua archive; probe n of 1 or more is bundle archive n.
        if(checkIndex == 0)
        {
            fileName = string.Format("LuaPack_{0}.7z", getPlatformName());
            checkExists(fileName, DoCheck);
        }
        else
        {
            fileName = string.Format("BundlePack_{0}_{1}.7z", getPlatformName(), checkIndex);
            checkExists(fileName, DoCheck);
        }

        checkIndex += 1;
        // Waits at None until DoCheck sets the next step.
        currStep = Step.None;
    }

    void CopyProcess(float percent)
    {
        // Each archive takes two equal halves of the bar, copy then decompress. With 3 archives,
        // fileIndex 1 and percent 0.5: (2 + 0.5) / 6 ≈ 0.42.
        float total = fileIndex * 2 + percent; // (fileIndex * 1/2 + percent*1/2)*2
        float progress = total / (fileList.Count * 2);
        ui.SetSliderValue(progress);
    }

    void CopyEnd(string error)
    {
        if(error != null)
        {
            currStep = Step.CopyError;
        }
        else
        {
            currStep = Step.StartDecompress;
        }
    }

    void StartCopy()
    {
        // Once every archive has been copied, decompressed and deleted, moves on to the file
        // lists.
        if(fileIndex >= fileList.Count)
        {
            currStep = Step.CheckCopyFileList; 
            return;
        }
        // move update
        string src = fileList[fileIndex];
        string dest = UpdateManager_CSharp.RootPath + src;
        Debugger.Log("Start Copy File {0}", src);

        copyFile(fileList[fileIndex], dest, CopyProcess, CopyEnd);

        currStep = Step.None;
        ui.SetWndType(UIDownload.WndType.StartCopy);
        // The label counts half-steps: copying archive 2 of 3 (fileIndex 1) shows 3 of 6.
        ui.SetSliderText(fileIndex * 2 + 1, fileList.Count * 2); // 给进度条传递文案
        ui.SetSliderTextActivie(true);//重设文案激活
    }

    void DoDecompress(string src, string decompressDir, Action<float> progress, Action<string> end)
    {
        string path = DFileUtil.GetStreamingPath(src);
        
        // Reads the archive header; lzma.trueTotalFiles then gives the file count used as the
        // progress denominator.
        lzma.get7zInfo(src, null);
        int totalFiles = lzma.trueTotalFiles;

        AsyncTask task = new AsyncTask();
        // Progress is the decompressed-file counter over the total, e.g. 40 of 160 gives 0.25.
        task.Update = () => { progress(iprogress * 1.0f / totalFiles); };
        task.Go = z_args => {};
        // Exceptions are caught and returned as the message; on success the one-element array
        // holds null, so Post calls end with null, which DecompressEnd treats as success.
        task.Do = (args, pro) => {
            try
            {
                iprogress = 0;
                lzma.doDecompress7zip(src, decompressDir, ref iprogress, true, true, null);
                return new object[1];
            }
            catch (Exception e)
            {
                return new object[] { e.Message };
            }};
        task.Post = result => end(result[0] as string);
        task.Execute();
    }

    void DecompressProcess(float percent)
    {
        // Offset by one half for the finished copy: 3 archives, fileIndex 1, percent 0.5 gives (2
        // + 1 + 0.5) / 6 ≈ 0.58.
        float total = fileIndex * 2 + 1 + percent;  // 1/2 + fileIndex*2 + 1/2 percnet*2
        float progress = total / (fileList.Count*2);
        ui.SetSliderValue(progress);
    }

    void DecompressEnd(string error)
    {
        if (error != null)
        {
            currStep = Step.DecompressError;
        }
        else
        {
            currStep = Step.StartDelete;
        }
    }

    void StartDecompress()
    {
        // Decompresses the copy under RootPath; archive 0 goes to LuaPath and every later one to
        // BundlePath, so the list order built by CheckList matters.
        string src = fileList[fileIndex];       
        string dest = UpdateManager_CSharp.RootPath + src;

        string decompressDir = string.Empty;
        if(fileIndex == 0)
        {
            decompressDir = UpdateManager_CSharp.LuaPath;
        }
        else
        {
            decompressDir = UpdateManager_CSharp.BundlePath;
        }
        Debugger.Log("Start Decompress File {0}", src);
        DoDecompress(dest, decompressDir, DecompressProcess, DecompressEnd);

        currStep = Step.None;
        ui.SetSliderText((fileIndex+ 1) * 2, fileList.Count*2);// 给进度条注入文案
        ui.SetWndType(UIDownload.WndType.StartDecompress);
    }

    void StartDelete()
    {
        string src = fileList[fileIndex];
        string dest = UpdateManager_CSharp.RootPath + src;

        Debugger.Log("Start Delete File {0}", src);
        // Only a successful delete advances fileIndex; StartCopy then takes the next archive or
        // moves on.
        if(DFileUtil.DeleteFile(dest))
        {
            fileIndex++;
            currStep = Step.StartCopy;
        }
        else
        {
            currStep = Step.DeleteError;
        }
    }

    /// <summary>
    /// Replaces the archive list with file-list names: the script list always, the resource list
    /// only when more than one archive was found, i.e. at least one bundle pack besides the Lua
    /// pack.
    /// </summary>
    void CheckCopyFileList()
    {
        int count = fileList.Count;
        fileList.Clear();

        fileList.Add(string.Format("FileList_Script_{0}.txt", getPlatformName()));
        if(count > 1)
        {
            fileList.Add(string.Format("FileList_Res_{0}.txt", getPlatformName()));
        }

        fileIndex = 0;
        currStep = Step.StartCopyFileList; 
    }

    /// <summary>
    /// Copies synchronously, one file per frame: index 0 goes to the script list path, index 1 to
    /// the resource list path.
    /// </summary>
    void StartCopyFileList()
    {
        if (fileIndex >= fileList.Count)
        {
            currStep = Step.Finish;
            return;
        }
        // move update
        string src = fileList[fileIndex];
        string dest = string.Empty;
        if(fileIndex == 0)
        {
            dest = UpdateManager_CSharp.UpdateScripFilePath;
        }
        else
        {
            dest = UpdateManager_CSharp.UpdateResFilePath;
        }

        Debugger.Log("Start Copy File {0}", src);
        string error = DFileUtil.WWWCopyStreamingAssetsFile(src, dest); 

        if(error == null)
        {
            fileIndex++;
            currStep = Step.StartCopyFileList;
        }
        else
        {
            currStep = Step.CopyListError;
        }
    }


    void Finish()
    {
        Debugger.Log("InitGame Finish");
        // Builds one version code from the four publish codes and records it as both resource and
        // script version.
        string verCode = UpdateManager_CSharp.MakeVerCode(EngineGlobal.PublishCode1, EngineGlobal.PublishCode2, EngineGlobal.PublishCode3, EngineGlobal.PublishCode4);
        UpdateManager_CSharp.Instance.SetResVersion(verCode);
        UpdateManager_CSharp.Instance.SetScripVersion(verCode);
        MonoSingleton<UIManager>.Instance.clearAllUI();
                
        currStep = Step.None;
        ui.SetWndType(UIDownload.WndType.Finish);

        InitFinished();
    }

    void ErrorUI(Step step, GameObject uiObject)
    {
        Debugger.Log("Error {0}", step);
        UIErrorMsgBox errorMsg = uiObject.GetComponent<UIErrorMsgBox>();
        errorMsg.SetMessageEnum(UIErrorMsgBox.MsgEnum.Error, _ =>
        {
            // Any response quits the application.
            Application.Quit();
        },
        () =>
        {
            // The shown code is the numeric Step value, e.g. 1002 for a decompression failure.
            return Convert.ToInt32(step).ToString();
        });
    }

    void Error()
    {
        // Saves the failing step before the reset, because the load callback runs later, when
        // currStep is already None.
        Step CurrError = currStep;
        currStep = Step.None;

        MonoSingleton<UIManager>.Instance.LoadUI(errorUIPath, (GameObject uiObject) =>
        {
            ErrorUI(CurrError, uiObject);
        });
    }

    // Update is called once per frame
    void Update()
    {
        // Forces a collection on every frame a step runs; while waiting at None no collection
        // happens.
        if (currStep != Step.None)
            GC.Collect();

        switch (currStep)
        {            
            case Step.None:
                break;           
            case Step.CheckList:
                CheckList();
                break;
            case Step.StartCopy:
                StartCopy();                
                break;
            case Step.StartDecompress:
                StartDecompress();
                break;
            case Step.StartDelete:
                StartDelete();
                break;
            case Step.CheckCopyFileList:
                CheckCopyFileList();
                break;
            case Step.StartCopyFileList:
                StartCopyFileList();
                break;
            case Step.Finish:
                Finish();
                break;
            case Step.CopyError:
            case Step.DecompressError:
            case Step.DeleteError:
            case Step.CopyListError:
                Error();
                break;

            default:
                break;
        }
    }
}
