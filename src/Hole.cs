/*
 * A Mask that accepts raycasts only outside its rect, letting clicks inside reach what lies
 * behind; while inactive or disabled it accepts them everywhere.
 */
using UnityEngine.UI;
using UnityEngine;

public class Hole : Mask
{

    Texture2D texture2D;
    
    
    protected override void Start()
    {
    }


    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (!isActiveAndEnabled)
            return true;

        return !RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
    }
}
