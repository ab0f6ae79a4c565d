using UnityEngine;

/// <summary>
/// This component has no behaviour of its own. Start and Update are empty.
/// </summary>
public class AnimationRoot : MonoBehaviour
{
    
    // Use this for initialization
    void Start ()
    {
		    
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
