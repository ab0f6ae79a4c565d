/*
 * Keeps resource and script versions in PlayerPrefs as ints packing four 8-bit fields, decodes
 * them into Code1–Code4 and ScriptCode1–ScriptCode4, and grades a remote version as a package,
 * resource, optional or no update. It also saves the downloaded-file list through a temporary file
 * plus a backup under RootPath, and compares two file lists by name, size and hash to find files
 * to fetch or delete.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnitySolution;

public class UpdateManager : MonoNewSingleton<UpdateManager>
{
    /// <summary>
    /// Only RootPath is read here and nothing in this class assigns it; file names are appended by
    /// plain concatenation, so it must be set, with a trailing separator, before the downed-list
    /// methods run.
    /// </summary>
    public static string BundlePath = null;
    public static string RootPath;
    public static string LuaPath;
    public static string CurrentFilePath;
    public static string UpdateResFilePath;
    public static string UpdateScripFilePath;
    public static int ErrorCount;
    private const string ResCodeKey = "ResCode";
    private const string ScriptCodeKey = "ScriptCode";
    public int ResVersionCode;
    public int Code1 = 1;
    public int Code2;
    public int Code3;
    public int Code4;
    public int ScriptVersionCode;
    public int ScriptCode1 = 1;
    public int ScriptCode2;
    public int ScriptCode3;
    public int ScriptCode4;
    public int BuildCode;
    void Start()
    {

    }

    /// <summary>
    /// Call before GetUpdateType, since it fills Code1–Code4 from the stored resource version.
    /// </summary>
    public void InitVersion()
    {
        ResVersionCode = PlayerPrefs.GetInt(ResCodeKey, 0);
        // 0 means nothing stored yet, so the published build version is used and written back.
        if (ResVersionCode == 0)
        {
            ResVersionCode = MakeVerCode(EngineGlobal.PublishCode1, EngineGlobal.PublishCode2, EngineGlobal.PublishCode3 , EngineGlobal.PublishCode4);
        }

        SetResVersion(ResVersionCode);
        ScriptVersionCode = PlayerPrefs.GetInt(ScriptCodeKey, 0);
        if (ScriptVersionCode == 0)
        {
            ScriptVersionCode = MakeVerCode(EngineGlobal.PublishCode1, EngineGlobal.PublishCode2, EngineGlobal.PublishCode3, EngineGlobal.PublishCode4);
        }

        SetScripVersion(ScriptVersionCode);
    }

    private const string downloadFileName = "downedlist";
    private const string downloadBakFileName = "downedBaklist";
    private const string tmpDownloadFileName = "tmpdownedlist";
    /// <summary>
    /// Falls back to the backup file only when reading the main file gives null.
    /// </summary>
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
    /// Writes the temp file, copies the current list to the backup, then copies the temp over the
    /// current list, so the previous list survives in the backup; returns false at the first failed
    /// step.
    /// </summary>
    public bool SaveDownedList(UpdateFileList list)
    {
        var str = list.ToString();

        string tmpFile = RootPath + tmpDownloadFileName;
        string file = RootPath + downloadFileName;
        string fileBak = RootPath + downloadBakFileName;

        // A non-null result from WriteFile is treated as failure.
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
    /// Removes temp, current and backup in that order, stopping at the first failed delete; absent
    /// files are skipped, so an already-empty set returns true.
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


    public void SetResVersion(int version)
    {
        PlayerPrefs.SetInt(ResCodeKey, version);
        PlayerPrefs.Save();
        ResVersionCode = PlayerPrefs.GetInt(ResCodeKey, 0);
        ParseVerCode(ResVersionCode, out Code1, out Code2,out Code3, out Code4);
    }

    public void SetScripVersion(int version)
    {
        PlayerPrefs.SetInt(ScriptCodeKey, version);
        PlayerPrefs.Save();
        ScriptVersionCode = PlayerPrefs.GetInt(ScriptCodeKey, 0);
        ParseVerCode(ScriptVersionCode, out ScriptCode1, out ScriptCode2,out ScriptCode3, out ScriptCode4);
    }
    void Update()
    {


    }
    public UpdateType GetUpdateType(int ver)
    {
        int c1, c2, c3, c4;
        ParseVerCode(ver, out c1, out c2,out c3, out c4);
        if (c1 > Code1 || c2 > Code2)
        {
            return UpdateType.Package;
        }
        if (c3 > Code3)
        {
            return UpdateType.Resource;
        }
        if (c4 > Code4)
        {
            return UpdateType.Optional;
        }
        return UpdateType.None;
    }

    /// <summary>
    /// Codes are shifted without masking, so each round-trips through ParseVerCode only within
    /// 0–255; e.g. 1, 2, 3, 4 gives 0x01020304 = 16909060.
    /// </summary>
    public static int MakeVerCode(int code1, int code2,int code3, int code4)
    {
        return (code1 << 24) | (code2 << 16) | (code3 << 8) | code4;
    }

    public static void ParseVerCode(int verCode, out int code1, out int code2,out int code3, out int code4)
    {
        // Masking with 0xff recovers each byte even when code1 ≥ 128 made the int negative,
        // because the sign bits from the arithmetic shift are masked off.
        code4 = verCode & 0xff;
        code3 = (verCode >> 8) & 0xff;
        code2 = (verCode >> 16) & 0xff;
        code1 = (verCode >> 24) & 0xff;
    }


    public static UpdateFileList GetShouldUpdateFileList(string srcUpdateFile, string newUpdateFile)
    {
        var newFileList = ReadUpdateList(newUpdateFile);
        // A missing source list is replaced by an empty one, so every new entry becomes a
        // download.
        var srcFileList = ReadUpdateList(srcUpdateFile) ?? new UpdateFileList();

        return GetShouldUpdateFileList(srcFileList, newFileList);
    }

    /// <summary>
    /// Returns deletions first, then new or changed files; a source unit absent from the new list
    /// is flagged delete in place, so the caller's source list changes too.
    /// </summary>
    public static UpdateFileList GetShouldUpdateFileList(UpdateFileList srcFileList, UpdateFileList newFileList)
    {
        //对比出应该更新的的列表，
        var retList = new UpdateFileList();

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
                // Size is checked before hash and either difference queues the new unit; e.g. src
                // a(10, h1) and new a(10, h2) give [a].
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
    /// A missing or empty file passes null to UpdateFileList.Create; callers treat a null result as
    /// no list.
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
