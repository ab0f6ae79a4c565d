/*
 * Rescales this object once at Start by the ratio of the UI height implied by the screen's aspect
 * to the canvas reference height, keeping x and y in proportion and z unchanged.
 */
using UnityEngine;

public class AnimationAdaption : MonoBehaviour
{
    void Start()
    {
        Adapte();
    }

    void Adapte()
    {
        RectTransform rectTransform = transform as RectTransform;        
        Canvas uiCanvas=UIManager.uiCanvas;
        Vector2 uiSize = uiCanvas.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution;
        float uiWidth=uiSize.x;
        // Height the reference width would need at this aspect; e.g. reference 1080x1920 on a
        // 1080x2400 screen gives 2400, so the scale is 1.25.
        float uiHeight=uiWidth*Screen.height/Screen.width;
        Vector3 oldScale = transform.localScale;
        float scale=uiHeight/uiSize.y;
        transform.localScale = new Vector3(oldScale.x*scale,oldScale.y*scale,oldScale.z);
    }
}
