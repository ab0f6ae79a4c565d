// Stand-in for Unity's UnityEngine.UI.Image: the filled amount (0..1) of a filled image.
namespace UnityEngine.UI
{
    public partial class Image
    {
        float m_FillAmount = 1f;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }
}
