// Stand-in for UnityEngine.UI.Text (Unity engine): a text element's text and font settings; nothing is drawn.
namespace UnityEngine.UI
{
    public partial class Text : Graphic
    {
        public virtual string text { get; set; } = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
    }
}
