using UnityEngine;

/// <summary>
/// Scales a 3D child of a canvas by referencePixelsPerUnit so one world unit maps to that many
/// canvas units.
/// </summary>
public class UI3DObject : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        Canvas tParent = transform.GetComponentInParent<Canvas>();
        if (tParent)
        {
            transform.localScale = new Vector3(tParent.referencePixelsPerUnit, tParent.referencePixelsPerUnit, transform.localScale.z);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
