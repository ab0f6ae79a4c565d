using UnityEngine;

public class PointEvent : MapEventBase
{
    [HideInInspector]
    public MapPoint point;
    public MapPoint.PointState state;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Without a point only the nil id is written and the state is dropped; otherwise the state is
    /// prefixed "PointState.".
    /// </summary>
    public override string ToString()
    {
        if (point == null)
            return ",pointID = nil";
        return ",pointID = " + point.id + ",pointState = PointState." + state;
    }
}
