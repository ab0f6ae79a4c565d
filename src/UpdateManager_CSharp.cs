/*
 * Keeps resource and script versions as dotted strings in PlayerPrefs, parses them into four
 * integer fields, and sets up the persistent-data folder layout for Lua scripts, bundles, file
 * lists and logs. InitVersion must run first because it assigns RootPath and the other paths that
 * the downloaded-list methods append file names to. The downloaded-file list is saved through a
 * temporary file with a backup copy, and two file lists are compared by name, size and hash to get
 * the files to fetch or delete.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnitySolution;
using System;
public class UpdateManager_CSharp : MonoNewSingleton<UpdateManager_CSharp>
{

    public static string BundlePath = null;
    public static string RootPath;
    public static string LuaPath;
    public static string CurrentFilePath;
    public static string UpdateResFilePath;
    public static string UpdateScripFilePath;
    public static int ErrorCount;
    public static string LogDirPath;
    private const string ResCodeKey = "__ResCode__";
    private const string ScriptCodeKey = "__ScriptCode__";
    public string ResVersionCode;
    /// <summary>
    /// -1 marks fields not yet parsed; they stay -1 until a version is stored or set.
    /// </summary>
    public int Code1 = -1;
    public int Code2 = -1;
    public int Code3 = -1;
    public int Code4 = -1;
    public string ScriptVersionCode;
    private int ScriptCode1 = -1;
    private int ScriptCode2 = -1;
    private int ScriptCode3 = -1;
    private int ScriptCode4 = -1;

    public bool UploadLog = false;
    public string VersionData = string.Empty;
    public string Notify = string.Empty;
    public string ServerList = string.Empty;
    public string GameNotify = string.Empty;

    public bool WriteLog = true;

    void Start()
    {
        
    }

    public void InitVersion()
    {
        // Paths that get file names appended end with '/'.
        RootPath = Application.persistentDataPath + "/R/";
        LuaPath = RootPath + "Lua/";
        BundlePath = RootPath + "Bundle/";
        UpdateResFilePath = RootPath + "FileList_Res.txt";
        UpdateScripFilePath = RootPath + "FileList_Script.txt";
        LogDirPath = RootPath + "Clover_LOG";
        DFileUtil.CreateDir(RootPath);
        DFileUtil.CreateDir(LuaPath);
        DFileUtil.CreateDir(BundlePath);
        DFileUtil.CreateDir(LogDirPath);
        // An empty string means no version was saved, so the Code fields keep -1.
        ResVersionCode = PlayerPrefs.GetString(ResCodeKey,string.Empty);
        if (ResVersionCode.Length  > 0 )
        {
            SetResVersion(ResVersionCode);
        }

        ScriptVersionCode = PlayerPrefs.GetString(ScriptCodeKey,string.Empty);
        if (ScriptVersionCode.Length > 0)
        {
            SetScripVersion(ScriptVersionCode);
        }
        ErrorCount = 0;
    }

    public void SetVersionData(string versionData)
    {
        VersionData = versionData;
    }

    private const string downloadFileName = "downedlist";
    private const string downloadBakFileName = "downedBaklist";
    private const string tmpDownloadFileName = "tmpdownedlist";
    public UpdateFileList loadDownedList()
    {
        var file = RootPath + downloadFileName;
        var updateFileList = ReadUpdateList(file);
        if (updateFileList != null)
        {
            return updateFileList;
        }

        var fileBak = RootPath + downloadBakFileName;
        return ReadUpdateList(fileBak);
    }


    /// <summary>
    /// Backs up the current list before overwriting it from the temp copy; returns false at the
    /// first step that fails.
    /// </summary>
    public bool SaveDownedList(UpdateFileList list)
    {
        var str = list.ToString();

        string tmpFile = RootPath + tmpDownloadFileName;
        string file = RootPath + downloadFileName;
        string fileBak = RootPath + downloadBakFileName;

        // A non-null result from WriteFile counts as failure.
        if (DFileUtil.WriteFile(tmpFile, str, false) != null)
        {
            return false;
        }

        if (DFileUtil.FileExists(file) && !DFileUtil.CopyFile(file, fileBak, true))
        {
            return false;
        }

        if (!DFileUtil.CopyFile(tmpFile, file, true))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Absent files count as deleted; the first failed delete stops the sequence and returns false.
    /// </summary>
    public bool deleteDownedList()
    {
        string tmpFile = RootPath + tmpDownloadFileName;
        string file = RootPath + downloadFileName;
        string fileBak = RootPath + downloadBakFileName;

        if (DFileUtil.FileExists(tmpFile) && !DFileUtil.DeleteFile(tmpFile))
        {
            return false;
        }
        if (DFileUtil.FileExists(file) && !DFileUtil.DeleteFile(file))
        {
            return false;
        }
        if (DFileUtil.FileExists(fileBak) && !DFileUtil.DeleteFile(fileBak))
        {
            return false;
        }
        return true;
    }


    public void SetResVersion(string version)
    {
        PlayerPrefs.SetString(ResCodeKey, version);
        PlayerPrefs.Save();
        ResVersionCode = version;
        // Parsing does not gate storage: a string that isn't four dot-separated integers, such as
        // "1.2", is still stored while Code1–Code4 become 0.
        ParseVerCode(ResVersionCode, out Code1, out Code2,out Code3, out Code4);
    }

    public void SetScripVersion(string version)
    {
        PlayerPrefs.SetString(ScriptCodeKey, version);
        PlayerPrefs.Save();
        ScriptVersionCode = version;
        ParseVerCode(ScriptVersionCode, out ScriptCode1, out ScriptCode2,out ScriptCode3, out ScriptCode4);
    }
    void Update()
    {


    }

    public static string MakeVerCode(int code1, int code2,int code3, int code4)
    {
        return string.Format("{0}.{1}.{2}.{3}", code1, code2,code3, code4);
    }

    public static bool ParseVerCode(string verCode, out int code1, out int code2,out int code3, out int code4)
    {
        code1 = 0;
        code2 = 0;
        code3 = 0;
        code4 = 0;
        // Exactly four parts are needed: "1.2.3" and "1.2.3.4.5" both return false.
        string[] strArray = verCode.Split('.');
        if (strArray.Length != 4)
        {
            return false;
        }
        if (!int.TryParse(strArray[0], out code1))
        {
            return false;
        }
        if (!int.TryParse(strArray[1], out code2))
        {
            return false;
        }
        if (!int.TryParse(strArray[2], out code3))
        {
            return false;
        }
        if (!int.TryParse(strArray[3], out code4))
        {
            return false;
        }
        code3 = EngineGlobal.PublishCode3;
        return true;
    }


    public static UpdateFileList GetShouldUpdateFileList(string srcUpdateFile, string newUpdateFile)
    {
        var newFileList = ReadUpdateList(newUpdateFile);
        // A missing source list counts as empty, so everything in the new list is queued.
        var srcFileList = ReadUpdateList(srcUpdateFile) ?? new UpdateFileList();

        return GetShouldUpdateFileList(srcFileList, newFileList);
    }

    /// <summary>
    /// Result order: source units missing from the new list (flagged delete on the source object
    /// itself), then new units absent from the source or differing in size or hash.
    /// </summary>
    public static UpdateFileList GetShouldUpdateFileList(UpdateFileList srcFileList, UpdateFileList newFileList)
    {
        //对比出应该更新的的列表，
        var retList = new UpdateFileList();

        // Duplicate names keep the last unit in each lookup, while the loops below still visit
        // every list entry.
        Dictionary<string, UpdateFileUnit> srcFileDic = new Dictionary<string, UpdateFileUnit>();
        for (int i = 0, imax = srcFileList.UpdateList.Count; i < imax; i++)
        {
            var update = srcFileList.UpdateList[i];
            srcFileDic[update.name] = update;
        }
        Dictionary<string, UpdateFileUnit> newFileDic = new Dictionary<string, UpdateFileUnit>();
        for (int i = 0, imax = newFileList.UpdateList.Count; i < imax; i++)
        {
            var update = newFileList.UpdateList[i];
            newFileDic[update.name] = update;
        }

        for (int i = 0, imax = srcFileList.UpdateList.Count; i < imax; i++)
        {
            var srcUnit = srcFileList.UpdateList[i];
            UpdateFileUnit newUnit;
            if (!newFileDic.TryGetValue(srcUnit.name, out newUnit))
            {
                srcUnit.delete = true;
                retList.UpdateList.Add(srcUnit);
            }
        }
        for (int i = 0, imax = newFileList.UpdateList.Count; i < imax; i++)
        {
            var newUnit = newFileList.UpdateList[i];
            UpdateFileUnit srcUnit;
            if (srcFileDic.TryGetValue(newUnit.name, out srcUnit))
            {
                // Size is compared before hash; e.g. equal sizes with hashes h1 and h2 still queue
                // the file.
                if (newUnit.size != srcUnit.size)
                {
                    retList.UpdateList.Add(newUnit);
                }
                else if (newUnit.hash != srcUnit.hash)
                {
                    retList.UpdateList.Add(newUnit);
                }
            }
            else
            {
                retList.UpdateList.Add(newUnit);
            }
        }
        return retList;
    }

    /// <summary>
    /// Missing or zero-length files give Create a null string; the list loaders fall back or
    /// substitute an empty list when the result is null.
    /// </summary>
    public static UpdateFileList ReadUpdateList(string path)
    {
        string jsonStr = null;

        FileInfo file = new FileInfo(path);
        if (file.Exists && file.Length > 0)
        {
            jsonStr = File.ReadAllText(path);
            
        }
       

        return UpdateFileList.Create(jsonStr);
    }

}
