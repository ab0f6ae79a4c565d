// Stand-in for Unity's UnityEngine.UI.Image: holds its sprite; SetNativeSize sizes the rect to it.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;

        public virtual void SetNativeSize()
        {
            var s = overrideSprite != null ? overrideSprite : sprite;
            if (s != null)
            {
                rectTransform.sizeDelta = s.rect.size;
            }
        }
    }
}
