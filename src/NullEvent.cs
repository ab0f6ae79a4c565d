using UnityEngine;

/// <summary>
/// Event with no settings of its own; writes nothing extra.
/// </summary>
public class NullEvent : MapEventBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
