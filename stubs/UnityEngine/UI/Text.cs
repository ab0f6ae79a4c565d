// Stand-in for Unity's UnityEngine.UI.Text: holds its text and style and measures it with its font's
// plain metrics (the default font's when none is set); a line is fontSize * lineSpacing high. Rich-text
// tags take no room when supportRichText is on.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public partial class Text : MaskableGraphic
    {
        static readonly Font s_DefaultFont = new Font();
        static readonly Regex s_Tags = new Regex("</?(color|size|b|i|material|quad)(=[^>]*)?>");

        [SerializeField] protected string m_Text = string.Empty;
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle = FontStyle.Normal;
        public bool supportRichText = true;
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Wrap;
        public float lineSpacing = 1;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        string[] VisibleLines()
        {
            var s = supportRichText ? s_Tags.Replace(m_Text, string.Empty) : m_Text;
            return s.Split('\n');
        }

        public virtual float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (var line in VisibleLines())
                {
                    float w = 0;
                    foreach (char c in line)
                    {
                        CharacterInfo info;
                        (font != null ? font : s_DefaultFont).GetCharacterInfo(c, out info, fontSize, fontStyle);
                        w += info.advance;
                    }
                    max = Mathf.Max(max, w);
                }
                return max;
            }
        }

        public virtual float preferredHeight
        {
            get { return m_Text.Length == 0 ? 0 : VisibleLines().Length * fontSize * lineSpacing; }
        }
    }
}
