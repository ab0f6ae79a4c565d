using UnityEngine;

public class PathEvent : MapEventBase
{
    [HideInInspector]
    public MapPath path;
    public MapPath.PathType type;
    public MapPath.PathState state;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Without a path only the nil id is written, so type and state are dropped; otherwise enum
    /// names are prefixed, e.g. "PathType.X".
    /// </summary>
    public override string ToString()
    {
        if (path == null)
            return ",pathID = nil";
        return ",pathID = " + path.id + ",pathType = PathType." + type + ",pathState = PathState." + state;
    }
}
