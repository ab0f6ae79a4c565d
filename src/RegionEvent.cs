using UnityEngine;

public class RegionEvent : MapEventBase
{
    [HideInInspector]
    public MapRegion region;
    public bool setActive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The active flag is always written, even when the region is unset; ToLower turns "True" into
    /// the script literal "true".
    /// </summary>
    public override string ToString()
    {
        string txt = string.Empty;
        if (region == null)
            txt += ",regionID = nil ";
        else
        {
            txt += ",regionID = " + region.id;
        }
        txt += ", active = " + setActive.ToString().ToLower();
        return txt;
    }
}
