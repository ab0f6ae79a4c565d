/*
 * Describes the pieces of a rich-text line as item objects and turns each one back into tag
 * markup. RichItem holds the shared Type, Index and One values, plus the setStringValue helpers
 * that each subclass's ToString uses to append name="value" attributes. RichItemText writes a
 * <richText> tag whose attribute groups appear only for features that were switched on.
 * RichItemImage and RichItemDynamicImage write <richImage> tags, RichItemNewLine writes a bare
 * newline, and RichItemCustom only carries a GameObject. GetContent and GetCount report the
 * visible text and how many units an item counts for: text length, 1 per image, 0 otherwise.
 */
using UnityEngine;
using System.Text;
namespace MyRichText
{
    /// <summary>
    /// Base type of all items. Every subclass sets Type in its constructor. The image, newline and
    /// custom items also set One to true, while text items leave it false.
    /// </summary>
    public class RichItem
    {
        private RichItemType _type;
        private int _index;
        private bool bOne;

        public RichItemType Type { get { return _type; } set { _type = value; } }
        public int Index { get { return _index; } set { _index = value; } }
        public bool One { get { return bOne; } set { bOne = value; } }

        /// <summary>
        /// Base items serialize to an empty string, and RichItemCustom keeps this, so a custom item
        /// adds no markup.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
        /// <summary>
        /// Only RichItemText returns real content here; every other item returns an empty string.
        /// </summary>
        public virtual string GetContent()
        {
            return string.Empty;
        }
        /// <summary>
        /// The base count of 0 is inherited by RichItemNewLine and RichItemCustom. Text overrides
        /// it with its length, and images override it with 1.
        /// </summary>
        public virtual int GetCount()
        {
            return 0;
        }

        /// <summary>
        /// Each overload appends a leading space and then name="value", so successive calls build
        /// an attribute list such as ` One="True" scale="1"`.
        /// </summary>
        protected void setStringValue(ref StringBuilder sb, string name, string value)
        {
            sb.AppendFormat(" {0}=\"{1}\"", name, value);
        }

        protected void setStringValue(ref StringBuilder sb, string name, int value)
        {
            sb.AppendFormat(" {0}=\"{1}\"", name, value);
        }

        protected void setStringValue(ref StringBuilder sb, string name, float value)
        {
            sb.AppendFormat(" {0}=\"{1}\"", name, value);
        }

        /// <summary>
        /// Bools are written through bool.ToString, so they appear as "True" or "False".
        /// </summary>
        protected void setStringValue(ref StringBuilder sb, string name, bool value)
        {
            sb.AppendFormat(" {0}=\"{1}\"", name, value.ToString());
        }

        /// <summary>
        /// Each channel is scaled to 0-255 and truncated, not rounded: a color of (1, 0.5, 0, 1) is
        /// written as "255,127,0,255".
        /// </summary>
        protected void setStringValue(ref StringBuilder sb, string name, Color value)
        {
            sb.AppendFormat(" {0}=\"{1},{2},{3},{4}\"", name, (int)(value.r * 255), (int)(value.g * 255), (int)(value.b * 255), (int)(value.a * 255));
        }
    }

    public class RichItemNewLine : RichItem
    {
        public RichItemNewLine()
        {
            Type = RichItemType.RICH_ITEM_NEWLINE;
            One = true;
        }

        /// <summary>
        /// A line break is emitted as a raw newline character rather than as a tag. It also keeps
        /// the base GetCount of 0.
        /// </summary>
        public override string ToString()
        {
            return "\n";
        }

        public override string GetContent()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Flags such as _bOutLine, _bShadow, _bGradient, _bLink and _bUnderLine decide which attribute
    /// groups ToString writes. The values stored next to a flag are ignored while that flag is
    /// false.
    /// </summary>
    public class RichItemText : RichItem
    {
        private string _text; //文本

        private string _fontName; //字体
        private float _fontSize; //字体大小
        private FontStyle _fontStyle; //字体格式
        private Color _fontColor; //文本颜色

        private bool _bOutLine; //是否有底色
        private Color _outlineColor; //背景颜色
        private float _outlineDistanceX; //背景距离
        private float _outlineDistanceY; //背景距离
        private bool _outlineUseGraphicAlpha; //是否使用背景图透明度

        private bool _bShadow; //是否有影子
        private Color _shadowColor; //影子颜色
        private float _shadowDistanceX; //影子距离
        private float _shadowDistanceY; //影子距离
        private bool _shadowUseGraphicAlpha; //是否使用背景图透明度

        private bool _bGradient; //是否是渐变色
        private Color _gradientTopColor; //渐变色头部
        private Color _gradientBottomColor; //渐变色尾部

        private bool _bLink; //是否是链接
        private int _linkId; //链接ID
        private string _linkContext; //链接目标

        private bool _bUnderLine; //是否需要下划线
        private Color _underLineColor; //下划线颜色

        /// <summary>
        /// These become true only through the FontName, FontSize, FontStyle and FontColor setters.
        /// While a flag is false, ToString omits that attribute, so a fresh item writes no font
        /// attributes at all.
        /// </summary>
        private bool bFontName; //使用默认模式
        private bool bFontSize; //使用默认模式
        private bool bFontStyle; //使用默认模式
        private bool bFontColor; //使用默认模式 
        /// <summary>
        /// Leaves One at its default of false, so the tag carries One="False" unless One is set
        /// later.
        /// </summary>
        public RichItemText()
        {
            Type = RichItemType.RICH_ITEM_TEXT;
        }

        /// <summary>
        /// Copies through the public getters; fields are assigned directly, so the bFont flags are
        /// copied from the source as well and the copy writes the same font attributes in ToString.
        /// One and Index are not copied.
        /// </summary>
        public RichItemText(RichItemText obj)
        {
            this._text = obj.Text;

            this._fontName = obj.FontName;
            this._fontSize = obj.FontSize;
            this._fontStyle = obj.FontStyle;
            this._fontColor = obj.FontColor;
            this.bFontName = obj.bFontName;
            this.bFontSize = obj.bFontSize;
            this.bFontStyle = obj.bFontStyle;
            this.bFontColor = obj.bFontColor;

            this._bOutLine = obj.OutLine;
            this._outlineColor = obj.OutlineColor;
            this._outlineDistanceX = obj.OutlineDistanceX;
            this._outlineDistanceY = obj.OutlineDistanceY;
            this._outlineUseGraphicAlpha = obj.OutlineUseGraphicAlpha;

            this._bShadow = obj.Shadow;
            this._shadowColor = obj.ShadowColor;
            this._shadowDistanceX = obj.ShadowDistanceX;
            this._shadowDistanceY = obj.ShadowDistanceY;
            this._shadowUseGraphicAlpha = obj.ShadowUseGraphicAlpha;

            this._bGradient = obj.Gradient;
            this._gradientTopColor = obj.GradientTopColor;
            this._gradientBottomColor = obj.GradientBottomColor;

            this._bLink = obj.Link;
            this._linkId = obj.LinkId;
            this._linkContext = obj.LinkContext;

            this._bUnderLine = obj.UnderLine;
            this._underLineColor = obj.UnderLineColor;

            Type = RichItemType.RICH_ITEM_TEXT;
        }

        public string Text { get { return _text; } set { _text = value; } } //文本

        /// <summary>
        /// Assigning through any of these four setters marks the value as explicit, even when the
        /// assigned value equals the old one.
        /// </summary>
        public string FontName { get { return _fontName; } set { _fontName = value; bFontName = true; } } //字体
        public float FontSize { get { return _fontSize; } set { _fontSize = value; bFontSize = true; } } //字体大小
        public FontStyle FontStyle { get { return _fontStyle; } set { _fontStyle = value; bFontStyle = true; } } //字体格式
        public Color FontColor { get { return _fontColor; } set { _fontColor = value; bFontColor = true; } } //文本颜色

        public bool OutLine { get { return _bOutLine; } set { _bOutLine = value; } } //是否有底色
        public Color OutlineColor { get { return _outlineColor; } set { _outlineColor = value; } } //背景颜色
        public float OutlineDistanceX { get { return _outlineDistanceX; } set { _outlineDistanceX = value; } } //背景距离
        public float OutlineDistanceY { get { return _outlineDistanceY; } set { _outlineDistanceY = value; } } //背景距离
        public bool OutlineUseGraphicAlpha { get { return _outlineUseGraphicAlpha; } set { _outlineUseGraphicAlpha = value; } } //是否使用背景图透明度

        public bool Shadow { get { return _bShadow; } set { _bShadow = value; } } //是否有影子
        public Color ShadowColor { get { return _shadowColor; } set { _shadowColor = value; } } //影子颜色
        public float ShadowDistanceX { get { return _shadowDistanceX; } set { _shadowDistanceX = value; } } //影子距离
        public float ShadowDistanceY { get { return _shadowDistanceY; } set { _shadowDistanceY = value; } } //影子距离
        public bool ShadowUseGraphicAlpha { get { return _shadowUseGraphicAlpha; } set { _shadowUseGraphicAlpha = value; } } //是否使用背景图透明度

        public bool Gradient { get { return _bGradient; } set { _bGradient = value; } } //是否是渐变色
        public Color GradientTopColor { get { return _gradientTopColor; } set { _gradientTopColor = value; } } //渐变色头部
        public Color GradientBottomColor { get { return _gradientBottomColor; } set { _gradientBottomColor = value; } } //渐变色尾部

        public bool Link { get { return _bLink; } set { _bLink = value; } } //是否是链接
        public string LinkContext { get { return _linkContext; } set { _linkContext = value; } } //链接目标
        public int LinkId { get { return _linkId; } set { _linkId = value; } } //链接ID

        public bool UnderLine { get { return _bUnderLine; } set { _bUnderLine = value; } } //是否需要下划线
        public Color UnderLineColor { get { return _underLineColor; } set { _underLineColor = value; } } //下划线颜色

        /// <summary>
        /// Goes through the properties, so fontName and size are both flagged and written by
        /// ToString. A null fontName is written as an empty value.
        /// </summary>
        public void setText(string text, string fontName, float fontSize)
        {
            Text = text;
            FontName = fontName;
            FontSize = fontSize;
        }

        /// <summary>
        /// Turns the outline on and records its settings; the defaults give an offset of (1, -1)
        /// that uses the graphic's alpha. Setting only the Outline value properties without OutLine
        /// = true leaves them out of ToString.
        /// </summary>
        public void setOutline(Color color, float distanceX = 1f, float distanceY = -1f, bool useGraphicAlpha = true)
        {
            OutLine = true;
            OutlineColor = color;
            OutlineDistanceX = distanceX;
            OutlineDistanceY = distanceY;
            OutlineUseGraphicAlpha = useGraphicAlpha;
        }

        /// <summary>
        /// Follows the same pattern and defaults as setOutline, for the shadow group.
        /// </summary>
        public void setShadow(Color color, float distanceX = 1f, float distanceY = -1f, bool useGraphicAlpha = true)
        {
            Shadow = true;
            ShadowColor = color;
            ShadowDistanceX = distanceX;
            ShadowDistanceY = distanceY;
            ShadowUseGraphicAlpha = useGraphicAlpha;
        }

        public void setGradient(Color topColor, Color bottomCOlor)
        {
            Gradient = true;
            GradientTopColor = topColor;
            GradientBottomColor = bottomCOlor;
        }

        /// <summary>
        /// With the default linkContext, the tag still carries linkContext="", because the whole
        /// link group is written whenever Link is true.
        /// </summary>
        public void setLink(int linkId, string linkContext = "")
        {
            Link = true;
            LinkId = linkId;
            LinkContext = linkContext;
        }

        public void setUnderLine(Color color)
        {
            UnderLine = true;
            UnderLineColor = color;
        }

        /// <summary>
        /// Attributes are written in a fixed order: One, then font, outline, shadow, gradient, link
        /// and underline. For example, text "Hi" with only FontSize 20 and a red FontColor gives
        /// &lt;richText One="False" size="20" color="255,0,0,255"&gt;Hi&lt;/richText&gt;.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<richText");
            setStringValue(ref sb, "One", One.ToString());

            if (bFontName)
            {
                setStringValue(ref sb, "fontName", _fontName);
            }

            if (bFontSize)
            {
                setStringValue(ref sb, "size", _fontSize);
            }

            if (bFontStyle)
            {
                // Style is written by enum name, for example Bold or BoldAndItalic, not by number.
                setStringValue(ref sb, "style", _fontStyle.ToString());
            }

            if (bFontColor)
            {
                setStringValue(ref sb, "color", _fontColor);
            }

            if (_bOutLine)
            {
                setStringValue(ref sb, "outlineColor", _outlineColor);
                setStringValue(ref sb, "outlineDistanceX", _outlineDistanceX);
                setStringValue(ref sb, "outlineDistanceY", _outlineDistanceY);
                setStringValue(ref sb, "outlineUseGraphicAlpha", _outlineUseGraphicAlpha);
            }

            if (_bShadow)
            {
                setStringValue(ref sb, "shadowColor", _shadowColor);
                setStringValue(ref sb, "shadowDistanceX", _shadowDistanceX);
                setStringValue(ref sb, "shadowDistanceY", _shadowDistanceY);
                setStringValue(ref sb, "shadowUseGraphicAlpha", _shadowUseGraphicAlpha);
            }

            if (_bGradient)
            {
                setStringValue(ref sb, "gradientTopColor", _gradientTopColor);
                setStringValue(ref sb, "gradientBottomColor", _gradientBottomColor);
            }

            if (_bLink)
            {
                setStringValue(ref sb, "linkId", _linkId);
                setStringValue(ref sb, "linkContext", _linkContext);
            }

            if (_bUnderLine)
            {
                setStringValue(ref sb, "underLineColor", _underLineColor);
            }

            sb.Append(">");
            // The text is placed between the tags unchanged; a null text adds nothing.
            sb.Append(_text);
            sb.Append("</richText>");

            return sb.ToString();
        }
        public override string GetContent()
        {
            return _text;
        }
        /// <summary>
        /// Text must be set before this is called; with a null text this throws
        /// NullReferenceException.
        /// </summary>
        public override int GetCount()
        {
            return _text.Length;
        }
    }

    /// <summary>
    /// _filePath and _scale are protected so RichItemDynamicImage can reuse the scale in its own
    /// tag. Scale starts at 1.
    /// </summary>
    public class RichItemImage : RichItem
    {
        protected string _filePath;
        protected float _scale = 1.0f;

        public RichItemImage()
        {
            Type = RichItemType.RICH_ITEM_IMAGE;
            One = true;
        }

        public string FilePath { get { return _filePath; } set { _filePath = value; } }
        public float Scale { get { return _scale; } set { _scale = value; } }

        /// <summary>
        /// With the default scale, a path "icons/a" gives &lt;richImage One="True"
        /// scale="1"&gt;icons/a&lt;/richImage&gt;.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<richImage");
            setStringValue(ref sb, "One", One.ToString());
            setStringValue(ref sb, "scale", _scale);
            sb.Append(">");
            sb.Append(_filePath);
            sb.Append("</richImage>");
            return sb.ToString();
        }
        public override string GetContent()
        {
            return string.Empty;
        }
        /// <summary>
        /// An image counts as one unit however long its path is, whereas text counts its
        /// characters.
        /// </summary>
        public override int GetCount()
        {
            return 1;
        }
    }

    /// <summary>
    /// Frames are listed in _filePaths, and _deltaTime starts at 0.2. The inherited FilePath is not
    /// written by this class's ToString.
    /// </summary>
    public class RichItemDynamicImage : RichItemImage
    {
        private System.Collections.Generic.List<string> _filePaths = new System.Collections.Generic.List<string>();
        private float _deltaTime = 0.2f;

        /// <summary>
        /// The base constructor runs first and sets RICH_ITEM_IMAGE; this constructor then replaces
        /// it with RICH_ITEM_DYNAMICIMAGE.
        /// </summary>
        public RichItemDynamicImage()
        {
            Type = RichItemType.RICH_ITEM_DYNAMICIMAGE;
            One = true;
        }

        public System.Collections.Generic.List<string> FilePaths { get { return _filePaths; } set { _filePaths = value; } }
        public float DeltaTime { get { return _deltaTime; } set { _deltaTime = value; } }

        /// <summary>
        /// Uses the same &lt;richImage&gt; tag name as static images and adds a deltaTime attribute
        /// and a comma-joined body. For example, paths a, b and c give &lt;richImage One="True"
        /// scale="1" deltaTime="0.2"&gt;a,b,c&lt;/richImage&gt;.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<richImage");
            setStringValue(ref sb, "One", One.ToString());
            setStringValue(ref sb, "scale", _scale);
            setStringValue(ref sb, "deltaTime", _deltaTime);

            sb.Append(">");
            for (int i = 0; i < _filePaths.Count; i++)
            {
                // The separator goes before every path except the first, so there is no trailing
                // comma. An empty list gives an empty body.
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(_filePaths[i]);
            }
            sb.Append("</richImage>");

            return sb.ToString();
        }
        public override string GetContent()
        {
            return string.Empty;
        }
        public override int GetCount()
        {
            return 1;
        }
    }

    /// <summary>
    /// 自定义对象占位
    /// </summary>
    public class RichItemCustom : RichItem
    {
        private GameObject _node;// 节点对象
        /// <summary>
        /// Does not override ToString, GetContent or GetCount, so it contributes no markup, no text
        /// and a count of 0. Only the Node reference travels with it.
        /// </summary>
        public RichItemCustom()
        {
            Type = RichItemType.RICH_ITEM_CUSTOM;
            One = true;
        }
        public GameObject Node
        {
            get { return _node; }
            set { _node = value; }
        }
    }
}
