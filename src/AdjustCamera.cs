/*
 * Every frame, sets the attached camera's vertical field of view so the horizontal view of a
 * 30-degree 16:9 frame is kept at any aspect ratio, then clamps it at 30 degrees from below
 * (Expand) or above (Crop).
 */
using UnityEngine;  

public class AdjustCamera : MonoBehaviour  
{  
    public enum AdjustMode
    {
        Expand,
        Crop,
    }
    public AdjustMode type;
    private Camera _camera;

    void Start()
    {
        _camera = GetComponent<Camera>();
    } 
    void Update() {  
        float factorH = _camera.pixelWidth / (float) _camera.pixelHeight;
        // At 16:9 this gives 2 × 15 = 30°; at 4:3 it gives about 39.3°.
        _camera.fieldOfView = Mathf.Atan2(  
            16.0f / 9.0f / factorH,  
            1.0f / Mathf.Tan(15.0f * Mathf.Deg2Rad)) * Mathf.Rad2Deg * 2;

        if (AdjustMode.Expand == type)
        {
            if (_camera.fieldOfView < 30)
            {
                _camera.fieldOfView = 30;            
            }            
        }
        else if (AdjustMode.Crop == type)
        {
            if (_camera.fieldOfView > 30)
            {
                _camera.fieldOfView = 30;            
            }
        }
        else
        {
            
        }
    }  
    void OnGUI() {  
    }  
}
