// Stand-in for Unity's UnityEngine.UI.Image: holds its sprite; SetNativeSize sizes the rect to it.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;

        [SerializeField] float m_FillAmount = 1;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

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
