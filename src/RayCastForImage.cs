/*
 * Makes an Image accept raycasts only where its current sprite's texture is not fully transparent,
 * by acting as a canvas raycast filter. OnEnable caches the Image, which RequireComponent keeps
 * present.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[DisallowMultipleComponent]
public class RayCastForImage : MonoBehaviour, ICanvasRaycastFilter
{
    private Image image;

    private void OnEnable()
    {
        image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        if (!enabled) return false;
        //把屏幕坐标转为图片内部坐标
        Sprite subSprite = image.overrideSprite;
        if (subSprite == null)
            return false;
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(image.rectTransform, screenPoint, eventCamera,
            out localPos);
        var realRect = image.rectTransform.rect;
        // The pivot offset moves the point's origin to the rect's lower-left corner, and the
        // division then gives 0-1 texture coordinates. For example, a 200x100 rect with pivot
        // (0.5, 0.5) and local point (-50, 0) becomes (50, 50), so x = 0.25 and y = 0.5.
        localPos.x += image.rectTransform.pivot.x * realRect.width;
        localPos.y += image.rectTransform.pivot.y * realRect.height;
        float x = localPos.x / realRect.width;
        float y = localPos.y / realRect.height;

        return subSprite.texture.GetPixelBilinear(x, y).a != 0;
    }
}
