using System;

/// <summary>
/// One file of an update list. A class, so that the delete flag and List.Remove act on the
/// caller's own entry.
/// </summary>
[Serializable]
public class UpdateFileUnit
{
    public string name;
    public string hash;
    public int size;
    public bool delete;
}
