using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A file list (FileList_*.txt, UpdateFile_*.txt, downedlist) as JSON:
/// {"UpdateList":[{"name":..,"hash":..,"size":..,"delete":false}]}.
/// </summary>
[Serializable]
public class UpdateFileList
{
    public List<UpdateFileUnit> UpdateList = new List<UpdateFileUnit>();

    /// <summary>
    /// Null or unreadable text gives null, so callers can fall back to another copy.
    /// </summary>
    public static UpdateFileList Create(string json)
    {
        if (string.IsNullOrEmpty(json))
            return null;
        try
        {
            UpdateFileList list = JsonUtility.FromJson<UpdateFileList>(json);
            if (list != null && list.UpdateList == null)
                list.UpdateList = new List<UpdateFileUnit>();
            return list;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public void Add(string name, string hash, int size, bool delete)
    {
        UpdateList.Add(new UpdateFileUnit { name = name, hash = hash, size = size, delete = delete });
    }

    public override string ToString()
    {
        return JsonUtility.ToJson(this);
    }
}
