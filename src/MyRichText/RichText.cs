/*
 * Lays out a mix of plain text, tagged text runs and images as child UI objects of this
 * RectTransform, with optional wrapping, a sliding window of kept rows, frame-animated images,
 * clickable links and a step-by-step reveal. Strings passed to setText/addText are split by format
 * into RichItem objects and queued. The next Update turns queued items into GameObjects grouped
 * into RichTextLine rows, measures the rows, trims them to the height or width limits and
 * positions everything from the bottom-left corner. Rows carry consecutive line numbers that keep
 * rising as text is appended, and CurrMinLine..CurrMaxLine names the window that _elementRenders
 * holds in order. _leftSpaceWidth carries the free width of the last row from one item to the
 * next, which is why deletions at the back recompute it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace MyRichText
{
    [RequireComponent(typeof(RectTransform))]
    public partial class RichText : MonoBehaviour
    {
        /// <summary>
        /// Tag pair that wraps a styled text run: attributes sit between RICHTEXT_START and the
        /// first '&gt;', and the run ends at RICHTEXT_END, as in &lt;richText
        /// size="30"&gt;Hi&lt;/richText&gt;.
        /// </summary>
        public const string RICHTEXT_START = "<richText";
        public const string RICHTEXT_END = "</richText>";
        /// <summary>
        /// Tag pair for an image: the body is one sprite path, or several comma-separated paths for
        /// a frame animation.
        /// </summary>
        public const string RICHIMAGE_START = "<richImage";
        public const string RICHIMAGE_END = "</richImage>";

        /// <summary>
        /// Attribute names looked up in a richText tag head, each matched as name="value" by the
        /// formatHTML_ helpers, so names are case-sensitive and values must be quoted. One marks a
        /// run that deleteFront/deleteBack remove whole, together with every piece it was split
        /// into.
        /// </summary>
        public const string RICHTEXT_ONE = "One";
        public const string RICHTEXT_FONTNAME = "fontName";
        public const string RICHTEXT_SIZE = "size";
        public const string RICHTEXT_STYLE = "style";
        public const string RICHTEXT_COLOR = "color";

        /// <summary>
        /// outlineColor turns on an outline with distance (1, -1) and graphic alpha on; the
        /// distance and alpha attributes then replace those defaults.
        /// </summary>
        public const string RICHTEXT_OUTLINECOLOR = "outlineColor";
        public const string RICHTEXT_OUTLINEDISTANCEX = "outlineDistanceX";
        public const string RICHTEXT_OUTLINEDISTANCEY = "outlineDistanceY";
        public const string RICHTEXT_OUTLINEUSEGRAPHICALPHA = "outlineUseGraphicAlpha";

        /// <summary>
        /// shadowColor turns on a shadow with distance (1, -1) and graphic alpha on; the distance
        /// and alpha attributes then replace those defaults.
        /// </summary>
        public const string RICHTEXT_SHADOWCOLOR = "shadowColor";
        public const string RICHTEXT_SHADOWDISTANCEX = "shadowDistanceX";
        public const string RICHTEXT_SHADOWDISTANCEY = "shadowDistanceY";
        public const string RICHTEXT_SHADOWUSEGRAPHICALPHA = "shadowUseGraphicAlpha";

        /// <summary>
        /// The gradient is applied only when both of these colours parse.
        /// </summary>
        public const string RICHTEXT_GRADIENTTOPCOLOR = "gradientTopColor";
        public const string RICHTEXT_GRADIENTBOTTOMCOLOR = "gradientBottomColor";

        /// <summary>
        /// linkId makes the run clickable; linkContext is the string passed with the id to
        /// OnLinkClick.
        /// </summary>
        public const string RICHTEXT_LINKID = "linkId";
        public const string RICHTEXT_LINKCONTEXT = "linkContext";

        public const string RICHTEXT_UNDERLINECOLOR = "underLineColor";

        /// <summary>
        /// Attributes read from a richImage tag head: scale is applied to all three localScale
        /// axes, and deltaTime is the number of seconds between frames of a multi-path image.
        /// </summary>
        public const string RICHIMG_SCALE = "scale";
        public const string RICHIMG_DELTATIME = "deltaTime";

        /// <summary>
        /// Name of the child Image that draws a text run's underline; handleUnderLine looks it up
        /// by this name so a re-measured run reuses its line.
        /// </summary>
        private const string UNDERLINE_NAME = "UnderLine";

        /// <summary>
        /// Raised with the run's LinkId and LinkContext when a linked text object gets a pointer
        /// click; clear() detaches it.
        /// </summary>
        public Action<int, string> OnLinkClick = null;
        /// <summary>
        /// Raised at the end of an Update in which the layout was rebuilt.
        /// </summary>
        public Action OnUpdate = null;

        /// <summary>
        /// Which end of a text run deleteText removes one character from.
        /// </summary>
        private enum DeleteRicheText
        {
            Front,
            Back,
        }
        /// <summary>
        /// Placement of each row inside ContentWidth: Left, Middle and Right map to the factors 0,
        /// 0.5 and 1 in formarRenderers.
        /// </summary>
        public enum AligmentH
        {
            Left,
            Middle,
            Right,
        }
        /// <summary>
        /// Placement of an object within its row's height: Lower, Middle and Upper map to the
        /// factors 0, 0.5 and 1; the rows themselves are stacked from the bottom whatever this is
        /// set to.
        /// </summary>
        public enum AligmentV
        {
            Upper,
            Middle,
            Lower,
        }

        /// <summary>
        /// State shared by rows and laid-out objects: the parsed item, the created transform and
        /// component, the row number, the measured size and the reveal state. The subclasses use
        /// CurSubtitleTime differently: RichTextObj stores a realtime start stamp in it,
        /// RichDynamicObj adds up frame time in it.
        /// </summary>
        private class RichObjBase
        {
            public RichItem item;
            public RectTransform rectTranfrom;
            public Component component;

            private int line;
            private float width;
            private float height;

            /// <summary>
            /// Reveal state: subtitleIndex is the number of reveal steps of all objects added
            /// earlier, so this object waits subtitleIndex * subtitleStepTime before starting;
            /// curSubtitleShowIndex counts the steps already shown.
            /// </summary>
            private float curSubtitleTime = 0F;
            private int curSubtitleShowIndex = 0;
            private int subtitleIndex = 0;
            private bool useSubtitle = false;
            private float subtitleStepTime = 1.0F;

            public int Line { get { return line; } set { line = value; } }
            public float Width { get { return width; } set { width = value; } }
            public float Height { get { return height; } set { height = value; } }

            protected float CurSubtitleTime { get { return curSubtitleTime; } set { curSubtitleTime = value; } }
            protected int CurSubtitleShowIndex { get { return curSubtitleShowIndex; } set { curSubtitleShowIndex = value; } }
            protected int SubtitleIndex { get { return subtitleIndex; } set { subtitleIndex = value; } }
            public bool UseSubittle { get { return useSubtitle; } }
            public float SubtitleStepTime { get { return subtitleStepTime; } }

            /// <summary>
            /// Set by MoveSubtitleIndex when the object is attached, after SetUseSubtitle has reset
            /// the per-object timer.
            /// </summary>
            public void SetSubtitleIndex(int index)
            {
                subtitleIndex = index;
            }

            public virtual void OnUpdate()
            {

            }

            public virtual void SetUseSubtitle(bool use)
            {
                useSubtitle = use;
            }

            public virtual void SetSubtitleStepTime(float time)
            {
                subtitleStepTime = time;
            }
        }

        /// <summary>
        /// One row of laid-out objects; its Line number places it in the window and its Width and
        /// Height come from setWidthHeight. Reveal calls made on the row are passed on to every
        /// object in it.
        /// </summary>
        private class RichTextLine : RichObjBase
        {
            private List<RichTextObj> objs = new List<RichTextObj>();

            public int Count { get { return objs.Count; } }

            public RichTextLine()
            {
 
            }

            public override void OnUpdate()
            {
                base.OnUpdate();
                for (int i = 0; i < objs.Count; ++i)
                {
                    objs[i].OnUpdate();
                }
            }

            public override void SetUseSubtitle(bool use)
            {
                base.SetUseSubtitle(use);
                for (int i = 0; i < objs.Count; ++i)
                {
                    objs[i].SetUseSubtitle(use);
                }
            }

            public override void SetSubtitleStepTime(float time)
            {
                base.SetSubtitleStepTime(time);
                for (int i = 0; i < objs.Count; ++i)
                {
                    objs[i].SetSubtitleStepTime(time);
                }
            }

            public RichTextObj GetAt(int index)
            {
                return objs[index];
            }

            public void Add(RichTextObj obj)
            {
                objs.Add(obj);
            }

            public void RemoveAt(int index)
            {
                objs.RemoveAt(index);
            }

            /// <summary>
            /// Measures each object, summing widths and taking the tallest height, starting from
            /// newLineHeight so an empty row, or one of short items, is still that tall. Example:
            /// newLineHeight 20, a text of preferred height 23 and an image 32 high give Height 32.
            /// Images use sizeDelta times localScale, the same size handleItemImg took from the
            /// free width.
            /// </summary>
            public void setWidthHeight(float newLineHeight)
            {
                float allW = 0;
                float allH = newLineHeight;
                for (int i = 0; i < Count; ++i)
                {
                    RichTextObj rtObj = GetAt(i);
                    float newW = 0;
                    float newH = 0;
                    switch (rtObj.item.Type)
                    {
                        case RichItemType.RICH_ITEM_NONE:
                            {

                            }
                            break;
                        case RichItemType.RICH_ITEM_TEXT:
                            {
                                Text text = rtObj.component as Text;
                                if (text)
                                {
                                    newW = text.preferredWidth;
                                    newH = text.preferredHeight;
                                }
                            }
                            break;
                        // A newline placeholder has no visible object but still makes the row at
                        // least newLineHeight tall.
                        case RichItemType.RICH_ITEM_NEWLINE:
                            newW = 0;
                            newH = newLineHeight;
                            break;
                        case RichItemType.RICH_ITEM_IMAGE:
                            {
                                RectTransform trans = rtObj.component as RectTransform;
                                if (trans)
                                {
                                    newW = trans.sizeDelta.x * trans.localScale.x;
                                    newH = trans.sizeDelta.y * trans.localScale.y;
                                }
                            }
                            break;
                        case RichItemType.RICH_ITEM_DYNAMICIMAGE:
                            {
                                RectTransform trans = rtObj.component as RectTransform;
                                if (trans)
                                {
                                    newW = trans.sizeDelta.x * trans.localScale.x;
                                    newH = trans.sizeDelta.y * trans.localScale.y;
                                }
                            }
                            break;
                        case RichItemType.RICH_ITEM_CUSTOM:
                            {

                            }
                            break;
                    }
                    rtObj.Width = newW;
                    rtObj.Height = newH;
                    allW += rtObj.Width;
                    allH = Math.Max(allH, rtObj.Height);
                }

                Width = allW;
                Height = allH;
            }
        }

        /// <summary>
        /// A laid-out text run, image or newline placeholder. For text, component is the Text; for
        /// images, component is the RectTransform; for newlines both component and rectTranfrom are
        /// null.
        /// </summary>
        private class RichTextObj : RichObjBase
        {
            public Text text;

            /// <summary>
            /// While reveal is on, shows the object step by step: one character per step for text,
            /// the whole GameObject in one step for images. Reveal turns itself off once
            /// CurSubtitleShowIndex reaches item.GetCount(), and at once for other types or empty
            /// text.
            /// </summary>
            public override void OnUpdate()
            {
                base.OnUpdate();
                if (UseSubittle)
                {
                    if (item.Type != RichItemType.RICH_ITEM_TEXT && item.Type != RichItemType.RICH_ITEM_IMAGE && item.Type != RichItemType.RICH_ITEM_DYNAMICIMAGE)
                    {
                        SetUseSubtitle(false);
                        return;
                    }

                    string content = item.GetContent();
                    if (item.Type == RichItemType.RICH_ITEM_TEXT && string.IsNullOrEmpty(content))
                    {
                        SetUseSubtitle(false);
                        return;
                    }

                    if (CurSubtitleShowIndex >= item.GetCount())
                    {
                        SetUseSubtitle(false);
                        return;
                    }

                    // Waits until the steps of all earlier objects have passed. Example:
                    // SubtitleIndex 3 with a 1.0 s step shows nothing during the first 3 s after
                    // SetUseSubtitle(true).
                    if ((Time.realtimeSinceStartup - CurSubtitleTime) <= (SubtitleIndex * SubtitleStepTime))
                    {
                        return;
                    }

                    // Step n is due once n step times have passed after that offset; in the
                    // example above character 0 shows just after 3 s and character 1 at 4 s. At
                    // most one step is shown per call, so a long frame delays the rest.
                    if ((Time.realtimeSinceStartup - CurSubtitleTime - SubtitleIndex * SubtitleStepTime) >= SubtitleStepTime * CurSubtitleShowIndex)
                    {
                        if (item.Type == RichItemType.RICH_ITEM_TEXT)
                        {
                            // The first step replaces the transparent full text with the first
                            // visible character; later steps append one character each.
                            if (CurSubtitleShowIndex == 0)
                            {
                                text.text = string.Empty;
                            }
                            text.text = text.text + content[CurSubtitleShowIndex];
                        }
                        else if (item.Type == RichItemType.RICH_ITEM_IMAGE || item.Type == RichItemType.RICH_ITEM_DYNAMICIMAGE)
                        {
                            this.component.gameObject.SetActive(true);
                        }

                        CurSubtitleShowIndex++;
                    }
                }
            }

            /// <summary>
            /// Turning reveal off shows the full content at once. Turning it on stamps the start
            /// time, resets the step count and keeps the full text in place but drawn in a fully
            /// transparent colour tag, so preferredWidth and wrapping are the same as for the
            /// visible text.
            /// </summary>
            public override void SetUseSubtitle(bool use)
            {
                base.SetUseSubtitle(use);

                // For image objects component is a RectTransform, so text stays null and the image
                // branch below is taken.
                if (text == null)
                {
                    text = this.component as Text;
                }

                if (!use)
                {
                    if (text != null)
                    {
                        text.text = item.GetContent();
                    }
                    else if (this.component != null)
                    {
                        this.component.gameObject.SetActive(true);
                    }
                }
                else
                {
                    CurSubtitleTime = Time.realtimeSinceStartup;
                    CurSubtitleShowIndex = 0;
                    if (text != null)
                    {
                        text.text = "<color=#00000000>" + item.GetContent() + "</color>";
                    }
                }
            }

            /// <summary>
            /// Names the GameObject line_index, e.g. 2_7 for item 7 on row 2; pieces of a split
            /// item share the index.
            /// </summary>
            public void setName()
            {
                if (rectTranfrom != null)
                {
                    rectTranfrom.gameObject.name = string.Format("{0}_{1}", Line, item.Index);
                }
            }
        }

        /// <summary>
        /// Frame-animation state for a multi-path image: index is the current frame in FilePaths,
        /// img is the Image whose sprite frushRenderers swaps, and time counts down to the next
        /// frame. It also has its own one-step reveal that hides the object and shows it after
        /// SubtitleStepTime seconds of frame time, once SetUseSubtitle(true) has been called on it.
        /// </summary>
        private class RichDynamicObj : RichObjBase
        {
            public int index = 0;
            public Image img;
            public float time = -1.0F;

            public override void OnUpdate()
            {
                base.OnUpdate();
                if (UseSubittle)
                {
                    if (item.Type != RichItemType.RICH_ITEM_TEXT && item.Type != RichItemType.RICH_ITEM_IMAGE && item.Type != RichItemType.RICH_ITEM_DYNAMICIMAGE)
                    {
                        SetUseSubtitle(false);
                        return;
                    }

                    // The reveal here is a single step, so it ends once the object has been shown.
                    if (CurSubtitleShowIndex >= 1)
                    {
                        SetUseSubtitle(false);
                        return;
                    }

                    // Here CurSubtitleTime adds up Time.deltaTime instead of holding a start
                    // timestamp as in RichTextObj.
                    CurSubtitleTime += Time.deltaTime;

                    if (CurSubtitleTime >= this.SubtitleStepTime)
                    {
                        rectTranfrom.gameObject.SetActive(true);
                        CurSubtitleShowIndex++;
                        CurSubtitleTime = 0.0F;
                    }
                }
            }

            /// <summary>
            /// Turning reveal on hides the object and restarts the timer; turning it off shows it.
            /// </summary>
            public override void SetUseSubtitle(bool use)
            {
                base.SetUseSubtitle(use);
                if (!use)
                {
                    rectTranfrom.gameObject.SetActive(true);
                }
                else
                {
                    CurSubtitleTime = 0F;
                    CurSubtitleShowIndex = 0;
                    rectTranfrom.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// _content holds the plain GetContent text of every laid-out item and _text the tag markup
        /// from ToString; setContextAndSize rebuilds both on each relayout.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private string _content;
        [HideInInspector]
        [SerializeField]
        private string _text;

        /// <summary>
        /// Default style for runs; tag attributes override it per run. _fontName is also the
        /// fallback when a run's path-like fontName fails to load.
        /// </summary>
        private string _fontName = "Font/Arial.ttf";
        private FontStyle _fontStyle;
        private float _fontSize = 20f;
        private Color _fontColor = Color.black;
        /// <summary>
        /// _maxline caps how many rows stay in the window before the oldest is dropped; _lineSpace
        /// is added between rows.
        /// </summary>
        private int _maxline = 200;
        private int _lineSpace = 5;
        private bool isWrap = true;
        /// <summary>
        /// A maxWidth of 0 is replaced from the rect in Initialize; a maxHeight of -1 means no
        /// height limit in wrap mode.
        /// </summary>
        private float maxWidth;
        private float maxHeight = -1;
        /// <summary>
        /// Free width on the last row: each placed item subtracts its width and a new row resets it
        /// to MaxWidth.
        /// </summary>
        private float _leftSpaceWidth;
        /// <summary>
        /// _elementQueue holds parsed items waiting for the next Update, _elementRenders the rows
        /// of the window in line order, and _dynamicRenders the frame animators.
        /// </summary>
        private List<RichItem> _elementQueue = new List<RichItem>();
        private List<RichTextLine> _elementRenders = new List<RichTextLine>();
        private List<RichDynamicObj> _dynamicRenders = new List<RichDynamicObj>();
        /// <summary>
        /// Set when items are queued or removed; Update relayouts only while it is set and then
        /// clears it.
        /// </summary>
        private bool _formatTextDirty;
        private float _contentWidth;
        private float _contentHeight;
        private float totalWidth = 0;
        /// <summary>
        /// Line numbers of the first and last row in _elementRenders.
        /// </summary>
        private int _currMinLine = 1;
        private int _currMaxLine = 0;
        private AligmentH _aligmentHorizontal = AligmentH.Left;
        private AligmentV _aligmentVertical = AligmentV.Lower;
        /// <summary>
        /// Next item index; clearAll does not reset it, so indexes keep rising across setText
        /// calls.
        /// </summary>
        private int _index = 0;

        /// <summary>
        /// Reveal settings: SubtitleStepTime is the number of seconds per step, and _subtitleIndex
        /// is the running total of steps handed out to the objects added so far.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private bool _useSubtitle;
        [HideInInspector]
        [SerializeField]
        private float _subtitleStepTime = 1.0F;
        private int _subtitleIndex = 0;

        #region member func

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public string FontName
        {
            get
            {
                return this._fontName;
            }
            set
            {
                this._fontName = value;
            }
        }

        public FontStyle FontStyle
        {
            get
            {
                return this._fontStyle;
            }
            set
            {
                this._fontStyle = value;
            }
        }

        public float FontSize
        {
            get
            {
                return this._fontSize;
            }
            set
            {
                this._fontSize = value;
            }
        }

        public Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                this._fontColor = value;
            }
        }

        public int Maxline
        {
            get
            {
                return this._maxline;
            }
            set
            {
                this._maxline = value;
            }
        }

        public int LineSpace
        {
            get
            {
                return this._lineSpace;
            }
            set
            {
                this._lineSpace = value;
            }
        }

        /// <summary>
        /// Changing Wrap, MaxWidth or MaxHeight calls Initialize, which resolves the limits against
        /// the rect and resizes the rect to them.
        /// </summary>
        public bool Wrap
        {
            get
            {
                return isWrap;
            }
            set
            {
                this.isWrap = value;
                Initialize();
            }
        }

        public int CurrMinLine
        {
            get
            {
                return this._currMinLine;
            }
            set
            {
                this._currMinLine = value;
            }
        }

        public int CurrMaxLine
        {
            get
            {
                return this._currMaxLine;
            }
            set
            {
                this._currMaxLine = value;
            }
        }

        public float MaxWidth
        {
            get
            {
                return maxWidth;
            }
            set
            {
                maxWidth = value;
                Initialize();
            }
        }

        public float MaxHeight
        {
            get
            {
                return maxHeight;
            }
            set
            {
                maxHeight = value;
                Initialize();
            }
        }

        public float ContentWidth
        {
            get
            {
                return _contentWidth;
            }
            set
            {
                _contentWidth = value;
            }
        }

        public float ContentHeight
        {
            get
            {
                return _contentHeight;
            }
            set
            {
                _contentHeight = value;
            }
        }

        /// <summary>
        /// Setting false finishes every pending reveal at once; setting true only reaches objects
        /// added afterwards, since addRichObj reads it when attaching them.
        /// </summary>
        public bool UseSubtitle
        {
            get
            {
                return _useSubtitle;
            }
            set
            {
                _useSubtitle = value;
                if (!this._useSubtitle)
                {
                    QuickFinishSubtitle();
                }
            }
        }

        public float SubtitleStepTime
        {
            get
            {
                return _subtitleStepTime;
            }
            set
            {
                _subtitleStepTime = value;
            }
        }

        public AligmentH AligmentHorizontal
        {
            get
            {
                return this._aligmentHorizontal;
            }
            set
            {
                this._aligmentHorizontal = value;
            }
        }

        public AligmentV AligmentVertical
        {
            get
            {
                return this._aligmentVertical;
            }
            set
            {
                this._aligmentVertical = value;
            }
        }

        /// <summary>
        /// Only detaches the callbacks; the laid-out content stays.
        /// </summary>
        public void clear()
        {
            OnLinkClick = null;
            OnUpdate = null;
        }

        #endregion

        private void Awake()
        {
            init();
        }

        /// <summary>
        /// Sets up an empty state: the rect sized to the limits, the full width free, and a window
        /// holding one empty row numbered 1. clearAll calls it again after wiping everything.
        /// </summary>
        private void init()
        {
            Initialize();
            _leftSpaceWidth = MaxWidth;

            CurrMinLine = 1;
            CurrMaxLine = 1;
            RichTextLine newLine = new RichTextLine();
            newLine.Line = CurrMaxLine;
            _elementRenders.Add(newLine);
        }

        /// <summary>
        /// Resolves the limits against the current rect and resizes the rect to them. A zero limit
        /// takes the rect's size. In wrap mode a negative width also takes it while a non-positive
        /// height is kept, so -1 stays meaning unlimited height; in no-wrap mode it is the other
        /// way round for width and height.
        /// </summary>
        public void Initialize()
        {
            RectTransform self = this.GetComponent<RectTransform>();
            if (MaxWidth == 0)
            {
                this.maxWidth = self.rect.size.x;
            }

            if (MaxHeight == 0)
            {
                this.maxHeight = self.rect.size.y;
            }

            if (Wrap)
            {
                Vector2 wrapSize = self.rect.size;
                if (MaxWidth <= 0)
                {
                    this.maxWidth = self.rect.size.x;
                }
                else
                {
                    wrapSize.x = MaxWidth;
                }
                if (MaxHeight <= 0)
                {

                }
                else
                {
                    wrapSize.y = MaxHeight;
                }
                // changeRectTransformSize keeps the pivot point in place while changing the size.
                changeRectTransformSize(self, wrapSize);
            }
            else
            {
                Vector2 unWrapSize = self.rect.size;
                if (MaxWidth <= 0)
                {

                }
                else
                {
                    unWrapSize.x = MaxWidth;
                }
                if (MaxHeight <= 0)
                {
                    this.maxHeight = self.rect.size.y;
                }
                else
                {
                    unWrapSize.y = MaxHeight;
                }
                changeRectTransformSize(self, unWrapSize);
            }
        }

        /// <summary>
        /// Drops all items, rows and animators, destroys every child object and restarts with one
        /// empty row. Reading child 0 in a loop works because DestroyImmediate removes the child at
        /// once, so childCount drops on each pass.
        /// </summary>
        public void clearAll()
        {
            _elementQueue.Clear();
            _elementRenders.Clear();
            _dynamicRenders.Clear();
            Text = string.Empty;
            while (this.transform.childCount > 0)
            {
                Transform child = this.transform.GetChild(0);
                if (child)
                {
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }
            _formatTextDirty = true;
            _subtitleIndex = 0;
            init();
        }

        /// <summary>
        /// Replaces everything with the new content; the new items are laid out on the next Update.
        /// </summary>
        public void setText(RichItem item)
        {
            clearAll();
            addText(item);
        }

        public void setText(string text)
        {
            clearAll();
            addText(text);
        }

        /// <summary>
        /// Goes through the item's ToString markup so it is parsed like any other string.
        /// </summary>
        public void addText(RichItem item)
        {
            addText(item.ToString());
        }

        /// <summary>
        /// With reveal on, earlier reveals are finished first and the step count restarts at 0, so
        /// the appended text starts revealing at once rather than after the older content.
        /// </summary>
        public void addText(string text)
        {
            if (this.UseSubtitle)
            {
                QuickFinishSubtitle();
                format(text);
            }
            else
            {
                format(text);
            }
        }

        /// <summary>
        /// Drops the first row of the window and destroys its objects; when only one row is left,
        /// everything is cleared instead.
        /// </summary>
        public void deleteFrontLine()
        {
            if (CurrMinLine == CurrMaxLine)
            {
                clearAll();
            }
            else
            {
                setNewMinLine(CurrMinLine + 1);
            }
            _formatTextDirty = true;
        }

        /// <summary>
        /// Drops the last row and recomputes the free width from the new last row's measured Width,
        /// so later text continues on it. Example: MaxWidth 300 and a last row 120 wide leave 180
        /// free. Pending queued items are discarded.
        /// </summary>
        public void deleteBackLine()
        {
            _elementQueue.Clear();
            if (CurrMinLine == CurrMaxLine)
            {
                clearAll();
            }
            else
            {
                CurrMaxLine -= 1;
                checkElementRenders();

                _leftSpaceWidth = 0;
                if (_elementRenders.Count > 0)
                {
                    _leftSpaceWidth = MaxWidth - _elementRenders[_elementRenders.Count - 1].Width;
                }
            }
            _formatTextDirty = true;
        }

        /// <summary>
        /// Removes the first piece of content. For an item flagged One, every consecutive object
        /// with the same Index goes, which covers all the pieces handleItemText split it into
        /// across rows; otherwise a text run loses its first character and any other object goes
        /// whole. Rows emptied on the way are dropped with deleteFrontLine.
        /// </summary>
        public void deleteFront()
        {
            if (_elementRenders.Count > 0)
            {
                RichTextLine line = _elementRenders[0];
                if (line.Count > 0)
                {
                    bool bOne = line.GetAt(0).item.One;
                    if (bOne)
                    {
                        int removeIndex = line.GetAt(0).item.Index;
                        while (true)
                        {
                            if (line != null && line.Count > 0 && line.GetAt(0).item.Index == removeIndex)
                            {
                                removeRichObj(line.Line, line.GetAt(0));
                                line.RemoveAt(0);
                                if (line.Count == 0)
                                {
                                    // deleteFrontLine may call clearAll, which leaves a fresh
                                    // empty row; its Count of 0 then ends the loop.
                                    deleteFrontLine();

                                    if (_elementRenders.Count > 0)
                                    {
                                        line = _elementRenders[0];
                                    }
                                    else
                                    {
                                        line = null;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // True only when the object itself has to go: its text became empty, it is
                        // flagged One, or it is not text.
                        bool remove = removeRichObj(line.Line, line.GetAt(0), DeleteRicheText.Front);
                        if (remove)
                        {
                            line.RemoveAt(0);
                        }

                        if (line.Count == 0)
                        {
                            deleteFrontLine();
                        }
                    }
                }
                _formatTextDirty = true;
            }
        }

        /// <summary>
        /// Mirror of deleteFront working from the end of the last row; pending queued items are
        /// discarded first.
        /// </summary>
        public void deleteBack()
        {
            _elementQueue.Clear();
            if (_elementRenders.Count > 0)
            {
                RichTextLine line = _elementRenders[_elementRenders.Count - 1];
                if (line.Count > 0)
                {
                    bool bOne = line.GetAt(line.Count - 1).item.One;
                    if (bOne)
                    {
                        int removeIndex = line.GetAt(line.Count - 1).item.Index;
                        while (true)
                        {
                            if (line != null && line.Count > 0 && line.GetAt(line.Count - 1).item.Index == removeIndex)
                            {
                                removeRichObj(line.Line, line.GetAt(line.Count - 1));
                                line.RemoveAt(line.Count - 1);
                                if (line.Count == 0)
                                {
                                    deleteBackLine();
                                    if (_elementRenders.Count > 0)
                                    {
                                        line = _elementRenders[_elementRenders.Count - 1];
                                    }
                                    else
                                    {
                                        line = null;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        bool remove = removeRichObj(line.Line, line.GetAt(line.Count - 1), DeleteRicheText.Back);
                        if (remove)
                        {
                            line.RemoveAt(line.Count - 1);
                        }

                        if (line.Count == 0)
                        {
                            deleteBackLine();
                        }
                    }

                    // Re-measures the new last row and resets the free width so appended content
                    // continues after what is left.
                    if (_elementRenders.Count > 0)
                    {
                        float fontSize = this.FontSize;
                        _elementRenders[_elementRenders.Count - 1].setWidthHeight(fontSize);
                        _leftSpaceWidth = MaxWidth - _elementRenders[_elementRenders.Count - 1].Width;
                    }
                }
                _formatTextDirty = true;
            }
        }

        /// <summary>
        /// Calls formatStr until it reports the string consumed; each round queues the items before
        /// and inside the next tag pair.
        /// </summary>
        private void format(string content)
        {
            while (!formatStr(ref content)) { }
        }

        /// <summary>
        /// Finds the earliest complete richText or richImage pair, queues any plain text before it
        /// and then the tagged item, and cuts content down to what follows. Returns true when no
        /// complete pair is left (the rest is queued as plain text) or the pair ends the string.
        /// Example: ab&lt;richText size="30"&gt;cd&lt;/richText&gt;ef queues ab and the sized cd,
        /// and the next round queues ef and returns true.
        /// </summary>
        private bool formatStr(ref string content)
        {
            int iRicheTextStart = content.IndexOf(RICHTEXT_START);
            // End tags are searched from their start tag, so an end tag placed before it is not
            // paired with it.
            int iRicheTextEnd = content.IndexOf(RICHTEXT_END, iRicheTextStart == -1 ? 0 : iRicheTextStart);

            int iRicheImageStart = content.IndexOf(RICHIMAGE_START);
            int iRicheImageEnd = content.IndexOf(RICHIMAGE_END, iRicheImageStart == -1 ? 0 : iRicheImageStart);

            bool bBreak = false;
            int itemStart = -1;
            int itemEnd = -1;
            RichItemType type = RichItemType.RICH_ITEM_NONE;
            // When both pairs are complete, the one that starts first is taken.
            if (iRicheTextStart != -1 && iRicheTextEnd != -1)
            {
                if (iRicheImageStart != -1 && iRicheImageEnd != -1 && iRicheTextStart > iRicheImageStart)
                {
                    itemStart = iRicheImageStart;
                    itemEnd = iRicheImageEnd + RICHIMAGE_END.Length;
                    type = RichItemType.RICH_ITEM_IMAGE;
                }
                else
                {
                    itemStart = iRicheTextStart;
                    itemEnd = iRicheTextEnd + RICHTEXT_END.Length;
                    type = RichItemType.RICH_ITEM_TEXT;
                }
            }
            else
            {
                if (iRicheImageStart != -1 && iRicheImageEnd != -1)
                {
                    if (iRicheTextStart != -1 && iRicheTextEnd != -1 && iRicheTextStart < iRicheImageStart)
                    {
                        itemStart = iRicheTextStart;
                        itemEnd = iRicheTextEnd + RICHTEXT_END.Length;
                        type = RichItemType.RICH_ITEM_TEXT;
                    }
                    else
                    {
                        itemStart = iRicheImageStart;
                        itemEnd = iRicheImageEnd + RICHIMAGE_END.Length;
                        type = RichItemType.RICH_ITEM_IMAGE;
                    }
                }
                else
                {
                    bBreak = true;
                }
            }


            if (bBreak)
            {
                formatToRitchItemText(content, false);
            }
            else
            {
                if (itemStart > 0)
                {
                    formatToRitchItemText(content.Substring(0, itemStart), false);
                }

                if (type == RichItemType.RICH_ITEM_TEXT)
                {
                    formatToRitchItemText(content.Substring(itemStart, itemEnd - itemStart));
                }
                else if (type == RichItemType.RICH_ITEM_IMAGE)
                {
                    formatToRitchItemImage(content.Substring(itemStart, itemEnd - itemStart));
                }

                // Characters left after the tag; content is passed by ref, so format's next round
                // sees only the remainder.
                int figNum = content.Length - itemEnd;
                if (figNum > 0)
                {
                    content = content.Substring(itemEnd, figNum);
                }
                else
                {
                    bBreak = true;
                }
            }

            return bBreak;
        }

        /// <summary>
        /// Builds a text item from the component defaults, overridden by tag attributes when bRich
        /// is set, then splits its text on '\n' into separate items with a newline item between
        /// them. Example: a\n\nb queues a, newline, newline, b; an empty piece adds no text item
        /// but its newline still goes in.
        /// </summary>
        private void formatToRitchItemText(string content, bool bRich = true)
        {
            RichItemText item = new RichItemText();
            item.FontName = this.FontName;
            item.FontSize = this.FontSize;
            item.FontStyle = this.FontStyle;
            item.FontColor = this.FontColor;

            if (bRich)
            {
                // The head ends at the first '>' in the tag, so attribute values can't contain
                // '>'; an empty body queues nothing.
                string head = content.Substring(RICHTEXT_START.Length, content.IndexOf(">") - RICHTEXT_START.Length);
                string body = content.Substring(content.IndexOf(">") + 1, content.IndexOf(RICHTEXT_END) - content.IndexOf(">") - 1);
                if (body == string.Empty)
                    return;
                item.Text = body;

                bool one;
                if (formatHTML_Bool(head, RICHTEXT_ONE, out one))
                    item.One = one;

                string value;
                if (formatHTML_String(head, RICHTEXT_FONTNAME, out value))
                    item.FontName = value;
                float valueFloat;
                if (formatHTML_Float(head, RICHTEXT_SIZE, out valueFloat))
                    item.FontSize = valueFloat;
                FontStyle style;
                if (formatHTML_FontStyle(head, RICHTEXT_STYLE, out style))
                    item.FontStyle = style;
                Color value2;
                if (formatHTML_Color(head, RICHTEXT_COLOR, out value2))
                    item.FontColor = value2;

                Color outlineColor;
                if (formatHTML_Color(head, RICHTEXT_OUTLINECOLOR, out outlineColor))
                    item.setOutline(outlineColor, 1F, -1F, true);
                float outlineDistanceX;
                if (formatHTML_Float(head, RICHTEXT_OUTLINEDISTANCEX, out outlineDistanceX))
                    item.OutlineDistanceX = outlineDistanceX;
                float outlineDistanceY;
                if (formatHTML_Float(head, RICHTEXT_OUTLINEDISTANCEY, out outlineDistanceY))
                    item.OutlineDistanceY = outlineDistanceY;
                bool outlineUseGraphicAlpha;
                if (formatHTML_Bool(head, RICHTEXT_OUTLINEUSEGRAPHICALPHA, out outlineUseGraphicAlpha))
                    item.OutlineUseGraphicAlpha = outlineUseGraphicAlpha;

                Color shadowColor;
                if (formatHTML_Color(head, RICHTEXT_SHADOWCOLOR, out shadowColor))
                    item.setShadow(shadowColor, 1F, -1F, true);
                float shadowDistanceX;
                if (formatHTML_Float(head, RICHTEXT_SHADOWDISTANCEX, out shadowDistanceX))
                    item.ShadowDistanceX = shadowDistanceX;
                float shadowDistanceY;
                if (formatHTML_Float(head, RICHTEXT_SHADOWDISTANCEY, out shadowDistanceY))
                    item.ShadowDistanceY = shadowDistanceY;
                bool shadowUseGraphicAlpha;
                if (formatHTML_Bool(head, RICHTEXT_SHADOWUSEGRAPHICALPHA, out shadowUseGraphicAlpha))
                    item.ShadowUseGraphicAlpha = shadowUseGraphicAlpha;

                Color tColor;
                Color bColor;
                if (formatHTML_Color(head, RICHTEXT_GRADIENTTOPCOLOR, out tColor) && formatHTML_Color(head, RICHTEXT_GRADIENTBOTTOMCOLOR, out bColor))
                {
                    item.setGradient(tColor, bColor);
                }

                int linkId;
                // The link starts with an empty context, which a linkContext attribute then
                // replaces.
                if (formatHTML_Int(head, RICHTEXT_LINKID, out linkId))
                    item.setLink(linkId, string.Empty);

                string linkContext;
                if (formatHTML_String(head, RICHTEXT_LINKCONTEXT, out linkContext))
                    item.LinkContext = linkContext;

                Color underLineColor;
                if (formatHTML_Color(head, RICHTEXT_UNDERLINECOLOR, out underLineColor))
                {
                    item.setUnderLine(underLineColor);
                }
            }
            else
            {
                item.Text = content;
            }

            string bodyContent = item.Text;
            int returnIndex = bodyContent.IndexOf("\n");
            while (returnIndex != -1)
            {
                string c = bodyContent.Substring(0, returnIndex);
                if (c != string.Empty)
                {
                    // Each piece before a newline gets its own item built from the styled item, so
                    // every piece keeps the run's attributes; the last piece reuses item itself.
                    RichItemText newItem = new RichItemText(item);
                    newItem.Text = c;
                    insertElement(newItem);
                }
                insertNewLine();
                if (bodyContent.Length - returnIndex - 1 > 0)
                {
                    bodyContent = bodyContent.Substring(returnIndex + 1, bodyContent.Length - returnIndex - 1);
                }
                else
                {
                    bodyContent = string.Empty;
                }
                returnIndex = bodyContent.IndexOf("\n");
            }
            if (bodyContent != string.Empty)
            {
                item.Text = bodyContent;
                insertElement(item);
            }
        }

        /// <summary>
        /// Queues a static image for one path, or a dynamic image for several comma-separated
        /// paths. For a,b,c FilePath is a and FilePaths is [a, b, c], so the first frame appears in
        /// both.
        /// </summary>
        private void formatToRitchItemImage(string content)
        {
            string head = content.Substring(RICHIMAGE_START.Length, content.IndexOf(">") - RICHIMAGE_START.Length);
            string body = content.Substring(content.IndexOf(">") + 1, content.IndexOf(RICHIMAGE_END) - content.IndexOf(">") - 1);
            if (body == string.Empty)
                return;
            string[] values = body.Split(',');

            RichItem item = null;
            if (values.Length == 1)
            {
                item = new RichItemImage();
                RichItemImage tItem = item as RichItemImage;
                tItem.FilePath = values[0];

                float value;
                if (formatHTML_Float(head, RICHIMG_SCALE, out value))
                    tItem.Scale = value;

                insertElement(tItem);
            }
            else if (values.Length > 1)
            {
                item = new RichItemDynamicImage();
                RichItemDynamicImage tItem = item as RichItemDynamicImage;

                float value;
                if (formatHTML_Float(head, RICHIMG_SCALE, out value))
                    tItem.Scale = value;

                tItem.FilePath = values[0];
                for (int i = 0; i < values.Length; ++i)
                {
                    tItem.FilePaths.Add(values[i]);
                }

                float deltaTime;
                if (formatHTML_Float(head, RICHIMG_DELTATIME, out deltaTime))
                    tItem.DeltaTime = deltaTime;
                insertElement(tItem);
            }
        }


        /// <summary>
        /// The formatHTML_ helpers find the first name=" in the tag head and read up to the next
        /// quote. They return false and leave the default in value when the attribute is absent,
        /// has no closing quote or does not parse; here the default is 0.
        /// </summary>
        private bool formatHTML_Int(string content, string head, out int value)
        {
            bool retBool = false;
            value = 0;
            string headStr = head + "=\"";
            int start = content.IndexOf(headStr);
            if (start != -1)
            {
                int end = content.IndexOf("\"", start + headStr.Length);
                if (end != -1)
                {
                    string valueStr = content.Substring(start + headStr.Length, end - (start + headStr.Length));
                    int valueI = 0;
                    if (int.TryParse(valueStr, out valueI))
                    {
                        retBool = true;
                        value = valueI;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// Parsed with float.TryParse; the default 0 is left when it fails.
        /// </summary>
        private bool formatHTML_Float(string content, string head, out float value)
        {
            bool retBool = false;
            value = 0;
            string headStr = head + "=\"";
            int start = content.IndexOf(headStr);
            if (start != -1)
            {
                int end = content.IndexOf("\"", start + headStr.Length);
                if (end != -1)
                {
                    string valueStr = content.Substring(start + headStr.Length, end - (start + headStr.Length));

                    float valueF = 0.0F;
                    if (float.TryParse(valueStr, out valueF))
                    {
                        retBool = true;
                        value = valueF;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// Accepts what bool.TryParse does, true or false in any letter case; value defaults to
        /// true even when false is returned.
        /// </summary>
        private bool formatHTML_Bool(string content, string head, out bool value)
        {
            bool retBool = false;
            value = true;
            string headStr = head + "=\"";
            int start = content.IndexOf(headStr);
            if (start != -1)
            {
                int end = content.IndexOf("\"", start + headStr.Length);
                if (end != -1)
                {
                    string valueStr = content.Substring(start + headStr.Length, end - (start + headStr.Length));
                    bool valueBool = true;
                    if (bool.TryParse(valueStr, out valueBool))
                    {
                        retBool = true;
                        value = valueBool;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// An empty value counts as missing.
        /// </summary>
        private bool formatHTML_String(string content, string head, out string value)
        {
            bool retBool = false;
            value = string.Empty;
            string headStr = head + "=\"";
            int start = content.IndexOf(headStr);
            if (start != -1)
            {
                int end = content.IndexOf("\"", start + headStr.Length);
                if (end != -1)
                {
                    string valueStr = content.Substring(start + headStr.Length, end - (start + headStr.Length));
                    if (valueStr != string.Empty)
                    {
                        retBool = true;
                        value = valueStr;
                    }
                }
            }

            return retBool;
        }

        /// <summary>
        /// Compares the value with the FontStyle names exactly, such as Bold or BoldAndItalic;
        /// without a match the component's current style is left in value.
        /// </summary>
        private bool formatHTML_FontStyle(string content, string head, out FontStyle value)
        {
            bool retBool = false;
            value = this._fontStyle;
            string headStr = head + "=\"";
            int start = content.IndexOf(headStr);
            if (start != -1)
            {
                int end = content.IndexOf("\"", start + headStr.Length);
                if (end != -1)
                {
                    string valueStr = content.Substring(start + headStr.Length, end - (start + headStr.Length));
                    var lst = System.Enum.GetValues(typeof(FontStyle));
                    foreach (FontStyle type in lst)
                    {
                        if (valueStr == type.ToString())
                        {
                            retBool = true;
                            value = type;
                        }
                    }
                }
            }
            return retBool;
        }

        private void insertNewLine()
        {
            RichItemNewLine item = new RichItemNewLine();
            insertElement(item);
        }

        /// <summary>
        /// Gives the item the next index, queues it and marks the layout dirty so the next Update
        /// lays it out.
        /// </summary>
        private void insertElement(RichItem element)
        {
            element.Index = _index++;
            _elementQueue.Add(element);
            _formatTextDirty = true;
        }

        /// <summary>
        /// Runs each frame in this order: lay out queued items into rows; if anything changed,
        /// measure the rows, trim them to the limits and position them; advance frame animations
        /// and reveals; raise OnUpdate after a relayout. Measuring comes before trimming because
        /// checkMaxWidthHeight reads row sizes, and trimming before positioning so removed rows
        /// take no space.
        /// </summary>
        public void Update()
        {
            if (_formatTextDirty)
            {
                for (int i = 0; i < _elementQueue.Count; i++)
                {
                    handleRichItem(_elementQueue[i]);
                }
                _elementQueue.Clear();
            }

            if (_formatTextDirty)
            {
                setLineWidthHeight();
                checkMaxWidthHeight();
                formarRenderers();
            }

            // Frame animation runs on every Update, whether or not the layout changed.
            frushRenderers();

            // Reveals advance only while UseSubtitle is on; turning it off finishes them through
            // QuickFinishSubtitle.
            if (UseSubtitle)
            {
                for (int i = 0; i < _elementRenders.Count; i++)
                {
                    _elementRenders[i].OnUpdate();
                }

                for (int i = 0; i < _dynamicRenders.Count; ++i)
                {
                    _dynamicRenders[i].OnUpdate();
                }
            }

            if (_formatTextDirty)
            {
                if (OnUpdate != null)
                {
                    OnUpdate();
                }
            }

            _formatTextDirty = false;
        }

        /// <summary>
        /// Opens a new row in wrap mode: full free width, one more line number and, when the window
        /// grows past Maxline, the oldest rows dropped. Example: Maxline 3 with rows 1..3 gives
        /// rows 2..4 and destroys row 1's objects. In no-wrap mode it does nothing, so all content
        /// stays on one row.
        /// </summary>
        private void changeNewLine()
        {
            if (Wrap)
            {
                _leftSpaceWidth = MaxWidth;
                CurrMaxLine += 1;
                while (CurrMaxLine - CurrMinLine + 1 > Maxline)
                {
                    CurrMinLine += 1;
                }
                checkElementRenders();
            }
            else
            {

            }
        }

        /// <summary>
        /// Moves the start of the window in wrap mode; checkElementRenders then destroys the rows
        /// now outside it.
        /// </summary>
        private void setNewMinLine(int line)
        {
            if (Wrap)
            {
                CurrMinLine = line;
                checkElementRenders();
            }
            else
            {

            }
        }

        /// <summary>
        /// Brings _elementRenders in line with the window: rows numbered below CurrMinLine are
        /// taken off the front and rows above CurrMaxLine off the back, destroying their objects,
        /// then empty rows numbered after the last one are appended until the count equals
        /// CurrMaxLine - CurrMinLine + 1.
        /// </summary>
        private void checkElementRenders()
        {
            if (Wrap)
            {
                while (_elementRenders.Count > 0 && _elementRenders[0].Line < CurrMinLine)
                {
                    RichTextLine line = _elementRenders[0];
                    for (int i = 0; i < line.Count; i++)
                    {
                        removeRichObj(line.Line, line.GetAt(i));
                    }
                    _elementRenders.RemoveAt(0);
                }
                while (_elementRenders.Count > 0 && _elementRenders[_elementRenders.Count - 1].Line > CurrMaxLine)
                {
                    RichTextLine line = _elementRenders[_elementRenders.Count - 1];
                    for (int i = 0; i < line.Count; i++)
                    {
                        removeRichObj(line.Line, line.GetAt(i));
                    }
                    _elementRenders.RemoveAt(_elementRenders.Count - 1);
                }
                int currIndex = CurrMinLine;
                if (_elementRenders.Count == 0)
                {
                    currIndex = CurrMinLine;
                }
                else
                {
                    currIndex = _elementRenders[_elementRenders.Count - 1].Line;
                    currIndex++;
                }

                while (_elementRenders.Count != CurrMaxLine - CurrMinLine + 1)
                {
                    RichTextLine newLine = new RichTextLine();
                    newLine.Line = currIndex;
                    _elementRenders.Add(newLine);
                    currIndex++;
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// Dispatches a queued item to the handler for its type; NONE and CUSTOM items add nothing.
        /// </summary>
        private void handleRichItem(RichItem item)
        {
            if (item != null)
            {
                switch (item.Type)
                {
                    case RichItemType.RICH_ITEM_NONE:
                        {

                        }
                        break;
                    case RichItemType.RICH_ITEM_TEXT:
                        {
                            handleItemText(item as RichItemText);
                        }
                        break;
                    case RichItemType.RICH_ITEM_NEWLINE:
                        {
                            handleItemNewLine(item as RichItemNewLine);
                        }
                        break;
                    case RichItemType.RICH_ITEM_IMAGE:
                        {
                            handleItemImg(item as RichItemImage);
                        }
                        break;
                    case RichItemType.RICH_ITEM_DYNAMICIMAGE:
                        {
                            handleItemDynamicImg(item as RichItemDynamicImage);
                        }
                        break;
                    case RichItemType.RICH_ITEM_CUSTOM:
                        {
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// True while the last row still has more than MaxWidth - 1 free, i.e. nothing wider than 1
        /// has been placed on it. Used to keep an item on an empty row rather than wrap it again,
        /// since a new row would give it no more room.
        /// </summary>
        private bool isNewLeftSpace()
        {
            return _leftSpaceWidth + 1 > MaxWidth;
        }

        /// <summary>
        /// Places a text run on the last row, splitting it across rows when wrapping. t and o hand
        /// an already created object back in when the whole run moves to a fresh row. A split keeps
        /// the longest prefix that fits; the rest becomes a new item with the same Index and One
        /// flag and is placed recursively, so one item can span several rows.
        /// </summary>
        private void handleItemText(RichItemText item, RichTextObj t = null, Text o = null)
        {
            RichTextObj rtObj = null;
            Text text = null;
            if (t == null)
            {
                rtObj = createText(item, out text);
            }
            else
            {
                rtObj = t;
                text = o;
            }

            if (rtObj != null)
            {
                float width = text.preferredWidth;
                if (Wrap)
                {
                    if (_leftSpaceWidth - width < 0)
                    {

                        string old = item.Text;
                        // First guess at how many characters fit, from the share of the width that
                        // is free. Example: 100 free, a run 250 wide with 20 characters gives 0.4
                        // * 20 = 8, and the loop then tries 8, 7, ... until the prefix's
                        // preferredWidth is at most 100.
                        float canUseP = _leftSpaceWidth / width;
                        int canUseP2 = (int)(canUseP * item.Text.Length);
                        if (canUseP2 > 0)
                        {
                            while (canUseP2 > 0)
                            {
                                string cc = item.Text.Substring(0, canUseP2);
                                text.text = cc;
                                if (text.preferredWidth <= _leftSpaceWidth)
                                {
                                    break;
                                }
                                --canUseP2;
                            }
                        }
                        // canUseP2 goes negative only when _leftSpaceWidth is negative, which
                        // moves the whole item to the next line.
                        if (canUseP2 < 0)
                        {
                            canUseP2 = 0;
                        }
                        else if (canUseP2 == 0 && isNewLeftSpace())
                        {
                            // On an empty row at least one character is placed, so a character
                            // wider than the row can't cause endless wrapping.
                            canUseP2 = 1;
                        }
                        if (canUseP2 != 0)
                        {
                            string goodText = item.Text.Substring(0, canUseP2);
                            text.text = goodText;
                            item.Text = goodText;
                            // addRichObj re-applies the reveal state, which hides the shortened
                            // text again when reveal is on.
                            addRichObj(rtObj);
                        }
                        changeNewLine();
                        // Nothing fit on a partly used row: the same object is tried again on the
                        // new row with its full text.
                        if (canUseP2 == 0)
                        {
                            text.text = item.Text;
                            handleItemText(item, rtObj, text);
                        }
                        else
                        {
                            string notgood = old.Substring(canUseP2, old.Length - canUseP2);
                            RichItemText notGoodItem = new RichItemText(item);
                            notGoodItem.Index = item.Index;
                            notGoodItem.One = item.One;
                            notGoodItem.Text = notgood;
                            handleItemText(notGoodItem);
                        }
                    }
                    else
                    {
                        addRichObj(rtObj);
                        _leftSpaceWidth -= width;
                    }
                }
                else
                {
                    totalWidth += width;
                    addRichObj(rtObj);
                }
            }
        }

        /// <summary>
        /// Creates the GameObject for a text run as a child of this component: pivot and anchors at
        /// the bottom-left so anchoredPosition is an offset from this rect's bottom-left corner, a
        /// ContentSizeFitter so the rect follows the text, and horizontal overflow so the Text does
        /// not wrap by itself, since handleItemText does the wrapping. Outline, Shadow, gradient
        /// and link components are added from the item's flags.
        /// </summary>
        private RichTextObj createText(RichItemText item, out Text text)
        {
            text = null;
            if (item != null)
            {
                GameObject obj = new GameObject();
                RectTransform tf = obj.AddComponent<RectTransform>();
                tf.pivot = Vector2.zero;
                tf.anchorMin = Vector2.zero;
                tf.anchorMax = Vector2.zero;
                text = obj.AddComponent<Text>();
                ContentSizeFitter fitter = obj.AddComponent<ContentSizeFitter>();
                fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
                text.horizontalOverflow = HorizontalWrapMode.Overflow;
                if (!UseSubtitle)
                {
                    text.text = item.Text;
                }
                else
                {
                    text.text = "<color=#00000000>" + item.Text + "</color>";
                }

                // A fontName containing a path separator is loaded with a fallback to the
                // component's _fontName when that fails; a plain name is loaded without a
                // fallback.
                if (item.FontName.Contains("/") || item.FontName.Contains("\\"))
                {
                    Font font = FontResMgr.loadFont(item.FontName, 20);
                    if (font)
                        text.font = font;
                    else
                        text.font = FontResMgr.loadFont(this._fontName, 20);
                }
                else
                {
                    text.font = FontResMgr.loadFont(item.FontName, 20);
                }
                // FontSize is truncated, e.g. 20.7 becomes 20.
                text.fontSize = (int)item.FontSize;
                text.fontStyle = item.FontStyle;
                text.color = item.FontColor;
                if (item.OutLine)
                {
                    var com = obj.AddComponent<Outline>();
                    com.effectColor = item.OutlineColor;
                    com.effectDistance = new Vector2(item.OutlineDistanceX, item.OutlineDistanceY);
                    com.useGraphicAlpha = item.OutlineUseGraphicAlpha;
                }
                if (item.Shadow)
                {
                    var com = obj.AddComponent<Shadow>();
                    com.effectColor = item.ShadowColor;
                    com.effectDistance = new Vector2(item.ShadowDistanceX, item.ShadowDistanceY);
                    com.useGraphicAlpha = item.ShadowUseGraphicAlpha;
                }
                if (item.Gradient)
                {
                    var com = obj.AddComponent<RichTextGradient>();
                    com.topColor = item.GradientTopColor;
                    com.bottomColor = item.GradientBottomColor;
                }
                if (item.Link)
                {
                    EventTrigger com = obj.GetComponent<EventTrigger>();
                    if (com == null)
                    {
                        com = obj.AddComponent<EventTrigger>();
                    }
                    // The closure captures this run's item, so a click reports that item's LinkId
                    // and LinkContext and reads OnLinkClick at click time.
                    com.triggers = new List<EventTrigger.Entry>();
                    EventTrigger.Entry entry = new EventTrigger.Entry();
                    entry.eventID = EventTriggerType.PointerClick;
                    entry.callback = new EventTrigger.TriggerEvent();
                    UnityEngine.Events.UnityAction<BaseEventData> ac01 = delegate (BaseEventData data)
                    {
                        if (OnLinkClick != null)
                        {
                            OnLinkClick(item.LinkId, item.LinkContext);
                        }
                    };
                    entry.callback.AddListener(ac01);
                    com.triggers.Add(entry);
                }
                text.transform.SetParent(this.transform, false);
                return new RichTextObj() { item = item, rectTranfrom = tf, component = text };
            }
            return null;
        }

        /// <summary>
        /// Gives an underlined text run a child Image named UnderLine at its bottom-left, 1 unit
        /// high and as wide as the text's preferredWidth. An existing child is reused, so calling
        /// this again after the text changes, as deleteText does, resizes the line.
        /// </summary>
        private void handleUnderLine(RichTextObj obj)
        {
            if (obj.item.Type == RichItemType.RICH_ITEM_TEXT)
            {
                RichItemText item = obj.item as RichItemText;
                if (item != null)
                {
                    if (item.UnderLine)
                    {
                        Text textCompenent = obj.component as Text;
                        if (textCompenent)
                        {
                            GameObject lineGo = null;
                            RectTransform lineTf = null;
                            Image lineImg = null;
                            Transform tf = textCompenent.transform.Find(UNDERLINE_NAME);
                            if (tf)
                            {
                                lineGo = tf.gameObject;
                                lineTf = lineGo.GetComponent<RectTransform>();
                                lineImg = lineGo.GetComponent<Image>();
                            }
                            if (lineGo == null)
                            {
                                lineGo = new GameObject();
                                lineGo.name = UNDERLINE_NAME;
                                lineTf = lineGo.AddComponent<RectTransform>();
                                lineTf.pivot = Vector2.zero;
                                lineTf.anchorMin = Vector2.zero;
                                lineTf.anchorMax = Vector2.zero;
                                lineTf.anchoredPosition = Vector2.zero;
                                lineImg = lineGo.AddComponent<Image>();
                            }
                            lineImg.color = item.UnderLineColor;
                            lineImg.transform.SetParent(textCompenent.transform, false);
                            lineTf.sizeDelta = new Vector2(textCompenent.preferredWidth, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a new row, then adds a placeholder with no GameObject as its first entry; it adds
        /// no width and makes the row at least FontSize tall.
        /// </summary>
        private void handleItemNewLine(RichItemNewLine item)
        {
            if (item != null)
            {
                changeNewLine();
                RichTextObj rtObj = new RichTextObj();
                rtObj.item = item;
                rtObj.rectTranfrom = null;
                rtObj.component = null;
                addRichObj(rtObj);
            }
        }

        /// <summary>
        /// Creates the Image for a sprite, hidden while reveal is on, scales it, and moves to a new
        /// row when it is wider than the free space unless the row is still empty. When the sprite
        /// can't be loaded, the placeholder object is still added with no transform and zero width,
        /// so the item keeps its place and its index.
        /// </summary>
        private void handleItemImg(RichItemImage item)
        {
            if (item != null)
            {
                Sprite image = LoadSprite(item.FilePath);
                GameObject obj = null;
                Image img = null;
                RectTransform trans = null;
                float width = 0;
                if (image)
                {
                    obj = new GameObject();
                    trans = obj.AddComponent<RectTransform>();
                    trans.pivot = Vector2.zero;
                    trans.anchorMin = Vector2.zero;
                    trans.anchorMax = Vector2.zero;
                    img = obj.AddComponent<Image>();
                    img.transform.SetParent(this.transform, false);
                    img.sprite = image;
                    // SetNativeSize gives the unscaled sprite size; the wrapping check and
                    // free-space accounting below use size times scale, as line layout does.
                    img.SetNativeSize();

                    if (!this.UseSubtitle)
                    {
                        trans.gameObject.SetActive(true);
                    }
                    else
                    {
                        trans.gameObject.SetActive(false);
                    }

                    // Scale goes on all three axes, and the width taken is sizeDelta.x times it,
                    // e.g. a 64-wide sprite at scale 0.5 takes 32.
                    trans.localScale = new Vector3(item.Scale, item.Scale, item.Scale);
                    width = trans.sizeDelta.x * trans.localScale.x;
                    if (Wrap)
                    {
                        if (width > _leftSpaceWidth && !isNewLeftSpace())
                        {
                            changeNewLine();
                        }
                    }
                }
                RichTextObj rtObj = new RichTextObj();
                rtObj.item = item;
                rtObj.rectTranfrom = trans;
                rtObj.component = trans;
                addRichObj(rtObj);
                if (Wrap)
                {
                    _leftSpaceWidth -= width;
                }
            }
        }

        /// <summary>
        /// Placed like a static image from FilePath, its first frame; addRichObj then attaches the
        /// animator because the item's Type is RICH_ITEM_DYNAMICIMAGE.
        /// </summary>
        private void handleItemDynamicImg(RichItemDynamicImage item)
        {
            if (item != null)
            {
                handleItemImg(item);
            }
        }

        /// <summary>
        /// Attaches a created object to the last row. The reveal flag and step time are applied
        /// first because SetUseSubtitle resets the object's timer and step count; MoveSubtitleIndex
        /// then gives it its start offset.
        /// </summary>
        private void addRichObj(RichTextObj obj)
        {
            if (obj != null)
            {
                obj.SetUseSubtitle(this.UseSubtitle);
                obj.SetSubtitleStepTime(this.SubtitleStepTime);

                MoveSubtitleIndex(obj);

                if (_elementRenders.Count > 0)
                {
                    RichTextLine line = _elementRenders[_elementRenders.Count - 1];
                    obj.Line = line.Line;
                    obj.setName();
                    handleUnderLine(obj);

                    // Registers a frame animator for dynamic images before the object joins the
                    // row.
                    addDynamicRenderer(obj);
                    line.Add(obj);
                }
            }
        }

        /// <summary>
        /// Only an image whose sprite loaded has a transform to animate. The countdown starts at
        /// DeltaTime with frame 0 showing.
        /// </summary>
        private void addDynamicRenderer(RichTextObj obj)
        {
            if (obj.item.Type == RichItemType.RICH_ITEM_DYNAMICIMAGE)
            {
                RichItemDynamicImage item = obj.item as RichItemDynamicImage;
                if (item != null)
                {
                    if (obj.rectTranfrom != null)
                    {
                        RichDynamicObj dynamicObj = new RichDynamicObj();
                        dynamicObj.item = item;
                        dynamicObj.index = 0;
                        dynamicObj.img = obj.rectTranfrom.GetComponent<Image>();
                        dynamicObj.rectTranfrom = obj.rectTranfrom;
                        dynamicObj.time = item.DeltaTime;
                        _dynamicRenders.Add(dynamicObj);
                    }
                }
            }
        }

        /// <summary>
        /// Removes without conditions: stops any animation tied to the item and destroys the
        /// GameObject; the caller takes the object off its row.
        /// </summary>
        private void removeRichObj(int line, RichTextObj obj)
        {
            removeDynamicRenderer(obj);
            removeObj(obj);
        }

        /// <summary>
        /// Directional removal used by deleteFront and deleteBack: text loses one character and
        /// goes only when empty or flagged One, other types go whole. The result tells the caller
        /// whether to take the object off its row.
        /// </summary>
        private bool removeRichObj(int line, RichTextObj obj, DeleteRicheText type)
        {
            bool bRet = false;
            if (obj.item.Type == RichItemType.RICH_ITEM_TEXT)
            {
                bRet = deleteText(obj, type);
            }
            else
            {
                bRet = true;
            }

            if (bRet)
            {
                removeDynamicRenderer(obj);
                removeObj(obj);
            }

            return bRet;
        }

        /// <summary>
        /// Trims one character from the chosen end and refreshes the shown text and the underline.
        /// Returns true when the run has to be removed: it is flagged One, it is now empty, or it
        /// was already empty. Example: abc with Back becomes ab and returns false.
        /// </summary>
        private bool deleteText(RichTextObj obj, DeleteRicheText type)
        {
            RichItemText item = obj.item as RichItemText;
            if (item != null)
            {
                if (item.One)
                {
                    return true;
                }

                if (item.Text != string.Empty)
                {
                    float deltaW = obj.Width;
                    if (type == DeleteRicheText.Back)
                    {
                        item.Text = item.Text.Substring(0, item.Text.Length - 1);
                    }
                    else if (type == DeleteRicheText.Front)
                    {
                        item.Text = item.Text.Substring(1, item.Text.Length - 1);
                    }
                    Text text = obj.component as Text;
                    if (text)
                    {
                        if (!this.UseSubtitle)
                        {
                            text.text = item.Text;
                        }
                        else
                        {
                            text.text = "<color=#00000000>" + item.Text + "</color>";
                        }
                        float newWidth = text.preferredWidth;
                        deltaW -= newWidth;

                        handleUnderLine(obj);
                    }
                }
                return item.Text == string.Empty;
            }
            return true;
        }

        /// <summary>
        /// Newline placeholders have no transform and leave nothing to destroy. DestroyImmediate
        /// removes the object within this call, before the relayout in Update.
        /// </summary>
        private void removeObj(RichTextObj obj)
        {
            if (obj != null && obj.rectTranfrom != null)
            {
                UnityEngine.Object.DestroyImmediate(obj.rectTranfrom.gameObject);
            }
        }

        /// <summary>
        /// Matches by item reference and removes the first animator found.
        /// </summary>
        private void removeDynamicRenderer(RichTextObj obj)
        {
            if (obj.item.Type == RichItemType.RICH_ITEM_DYNAMICIMAGE)
            {
                for (int i = 0; i < _dynamicRenders.Count; ++i)
                {
                    if (_dynamicRenders[i].item == obj.item)
                    {
                        _dynamicRenders.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Counts each animator down by the frame time and, when it is due, moves to the next path
        /// in FilePaths, wrapping to 0, and loads its sprite. The interval is added to what is left
        /// rather than reset, so leftover time carries over, and at most one frame is advanced per
        /// call. Example: 3 paths show frames 0, 1, 2, 0, ... A DeltaTime of 0 or less advances on
        /// every call.
        /// </summary>
        private void frushRenderers()
        {
            for (int i = 0; i < _dynamicRenders.Count; i++)
            {
                RichDynamicObj richObj = _dynamicRenders[i];
                RichItemDynamicImage itemDynamic = richObj.item as RichItemDynamicImage;
                richObj.time -= Time.deltaTime;
                if (richObj.time <= 0)
                {
                    richObj.index++;
                    richObj.index = richObj.index % itemDynamic.FilePaths.Count;
                    string filePath = itemDynamic.FilePaths[richObj.index];
                    if (richObj.img != null)
                    {
                        // A path whose sprite does not load keeps the previous sprite.
                        Sprite sp = LoadSprite(filePath);
                        if (sp)
                        {
                            richObj.img.sprite = sp;
                        }
                    }
                    richObj.time += itemDynamic.DeltaTime;
                }
            }
        }

        /// <summary>
        /// Sizes the content, then positions rows from the last one upward starting at y 0, so the
        /// newest row sits on the bottom edge and any extra height from MaxHeight is left above the
        /// first row. Each row is offset by (ContentWidth - row Width) times the horizontal factor,
        /// and each object by (row Height - object Height) times the vertical factor. Example:
        /// ContentWidth 300, a row 200 wide and Middle give x 50.
        /// </summary>
        private void formarRenderers()
        {
            setContextAndSize();

            float startX = 0;
            float startY = 0;
            float cw = 0;
            if (AligmentHorizontal == AligmentH.Middle)
            {
                cw = 0.5F;
            }
            else if (AligmentHorizontal == AligmentH.Right)
            {
                cw = 1.0F;
            }

            float ch = 0;
            if (AligmentVertical == AligmentV.Middle)
            {
                ch = 0.5F;
            }
            else if (AligmentVertical == AligmentV.Upper)
            {
                ch = 1.0F;
            }

            for (int i = _elementRenders.Count - 1; i >= 0; i--)
            {
                RichTextLine line = _elementRenders[i];
                startX = (ContentWidth - line.Width) * cw;
                for (int j = 0; j < line.Count; j++)
                {
                    RichTextObj obj = line.GetAt(j);
                    if (obj.rectTranfrom)
                    {
                        obj.rectTranfrom.anchoredPosition = new Vector2(startX, startY + (line.Height - obj.Height) * ch);
                    }
                    startX += obj.Width;
                }
                startY += line.Height;
                startY += LineSpace;
            }
        }

        /// <summary>
        /// Adds up row heights with LineSpace between rows and takes the widest row, raises that
        /// size to the limits and rebuilds Text and Content from the row objects. Example: rows 20,
        /// 24 and 20 tall with LineSpace 5 give 74. In wrap mode the width is at least MaxWidth and
        /// the height at least MaxHeight unless that is -1; in no-wrap mode the width is at least
        /// MaxWidth unless that is -1, and the height at least MaxHeight.
        /// </summary>
        private void setContextAndSize()
        {
            StringBuilder textSb = new StringBuilder();
            StringBuilder contentSb = new StringBuilder();

            ContentWidth = 0;
            ContentHeight = 0;
            for (int i = 0; i < _elementRenders.Count; i++)
			{
                ContentHeight += _elementRenders[i].Height;
				if (i > 0)
				{
                    ContentHeight += LineSpace;
                }
                ContentWidth = Math.Max(ContentWidth, _elementRenders[i].Width);
                for (int j = 0; j < _elementRenders[i].Count; j++)
                {
                    textSb.Append(_elementRenders[i].GetAt(j).item.ToString());
                    contentSb.Append(_elementRenders[i].GetAt(j).item.GetContent());
                }
            }
            if (Wrap)
            {
                if (ContentWidth < MaxWidth)
                {
                    ContentWidth = MaxWidth;
                }
                if (MaxHeight == -1)
                {

                }
                else
                {
                    if (ContentHeight < MaxHeight)
                    {
                        ContentHeight = MaxHeight;
                    }
                }
            }
            else
            {
                if (MaxWidth == -1)
                {

                }
                else
                {
                    if (ContentWidth < MaxWidth)
                    {
                        ContentWidth = MaxWidth;
                    }
                }
                if (ContentHeight < MaxHeight)
                {
                    ContentHeight = MaxHeight;
                }
            }
            Text = textSb.ToString();
            Content = contentSb.ToString();

            changeRectTransformSize(this.transform.GetComponent<RectTransform>(), new Vector2(ContentWidth, ContentHeight));
        }

        /// <summary>
        /// Changes the size by moving offsetMin and offsetMax in proportion to the pivot, so the
        /// pivot stays in place. Example: width 100 to 160 with pivot.x 0.5 moves offsetMin.x by
        /// -30 and offsetMax.x by +30; with pivot.x 0 all 60 go to the right.
        /// </summary>
        void changeRectTransformSize(RectTransform trans, Vector2 newSize)
        {
            if (trans)
            {
                Vector2 oldSize = trans.rect.size;
                Vector2 deltaSize = newSize - oldSize;
                trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
                trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
            }
        }

        /// <summary>
        /// FontSize is passed as the minimum row height, so empty rows keep the height of a line.
        /// </summary>
        void setLineWidthHeight()
        {
            float fontSize = this.FontSize;
            for (int i = 0; i < _elementRenders.Count; i++)
            {
                RichTextLine line = _elementRenders[i];
                line.setWidthHeight(fontSize);
            }
        }

        /// <summary>
        /// Applies the limits that wrapping alone doesn't. In wrap mode with a positive MaxHeight,
        /// row heights plus LineSpace are summed from the bottom row upward; the first row at which
        /// the sum reaches MaxHeight becomes the new first row and all rows above it are dropped.
        /// Example: MaxHeight 50 and rows 20 tall with LineSpace 5 give sums 25 then 50, so the two
        /// bottom rows stay.
        /// </summary>
        private void checkMaxWidthHeight()
        {
            if (Wrap)
            {
                if (MaxHeight > 0)
                {
                    float newHeight = 0;
                    for (int i = _elementRenders.Count - 1; i >= 0; i--)
                    {
                        newHeight += _elementRenders[i].Height;
                        newHeight += LineSpace;
                        if (newHeight >= MaxHeight)
                        {
                            setNewMinLine(_elementRenders[i].Line);
                            break;
                        }
                    }
                }
            }
            else
            {
                // In no-wrap mode with a positive MaxWidth and a single row wider than it, content
                // is cut from the front so the latest content stays: object widths are summed from
                // the end and, once the sum reaches MaxWidth, every earlier object is removed.
                if (MaxWidth > 0)
                {
                    if (_elementRenders.Count == 1)
                    {
                        RichTextLine line0 = _elementRenders[0];
                        if (line0.Width > MaxWidth)
                        {
                            float newWidth = 0;
                            for (int i = line0.Count - 1; i >= 0; i--)
                            {
                                if (newWidth >= MaxWidth)
                                {
                                    removeRichObj(line0.Line, line0.GetAt(i));
                                    line0.RemoveAt(i);
                                }
                                else
                                {
                                    newWidth += line0.GetAt(i).Width;
                                }
                            }

                            // If the kept objects still overflow, the first one, when it is text,
                            // loses characters from its start. Example: sum 320, MaxWidth 300 and
                            // a first run 80 wide with 16 characters give 20 / 80 of 16 = 4
                            // characters as the first estimate.
                            if (newWidth > MaxWidth)
                            {
                                RichTextObj lastRo = line0.GetAt(0);
                                if (lastRo.item.Type == RichItemType.RICH_ITEM_TEXT)
                                {
                                    RichItemText lastText = lastRo.item as RichItemText;
                                    Text textComponent = lastRo.component as Text;
                                    if (textComponent)
                                    {
                                        float oldWidth = textComponent.preferredWidth;
                                        float canUseP = (newWidth - MaxWidth) / textComponent.preferredWidth;
                                        //删除的百分比换字的百分比
                                        int canUseP2 = (int)(textComponent.text.Length * canUseP);
                                        // From that estimate the count is lowered while the cut
                                        // row would fit within MaxWidth, stopping at the first
                                        // count that leaves it wider, or at 0.
                                        while (canUseP2 != 0)
                                        {
                                            string cc = lastText.Text.Substring(canUseP2, lastText.Text.Length - canUseP2);
                                            textComponent.text = cc;
                                            if (newWidth - (oldWidth - textComponent.preferredWidth) > MaxWidth)
                                            {
                                                break;
                                            }
                                            --canUseP2;
                                        }
                                        lastText.Text = lastText.Text.Substring(canUseP2, lastText.Text.Length - canUseP2);
                                        if (!this.UseSubtitle)
                                        {
                                            textComponent.text = lastText.Text;
                                        }
                                        else
                                        {
                                            textComponent.text = "<color=#00000000>" + lastText.Text + "</color>";
                                        }
                                        // The cut run is re-measured, then every row is measured
                                        // again before positioning.
                                        lastRo.Width = textComponent.preferredWidth;
                                        lastRo.Height = textComponent.preferredHeight;
                                    }
                                }
                            }
                            setLineWidthHeight();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A null path yields no sprite; other paths go through ResManager.Instance.LoadSpriteSync.
        /// </summary>
        private Sprite LoadSprite(string path)
        {
            if (path != null)
                return ResManager.Instance.LoadSpriteSync(path);

            return null;
        }

        /// <summary>
        /// Returns the queue itself of parsed items not yet laid out, so changes made through it
        /// affect the next Update; Update empties it after laying the items out, and deleteBack and
        /// deleteBackLine clear it.
        /// </summary>
        public List<RichItem> GetRichItemList()
        {
            return _elementQueue;
        }

        /// <summary>
        /// Ends every reveal at once, showing the full text and all images, and restarts the step
        /// count so objects added next start revealing without delay.
        /// </summary>
        private void QuickFinishSubtitle()
        {
            for (int i = 0; i < _elementRenders.Count; ++i)
            {
                _elementRenders[i].SetUseSubtitle(false);
            }
            for (int i = 0; i < _dynamicRenders.Count; ++i)
            {
                _dynamicRenders[i].SetUseSubtitle(false);
            }

            _subtitleIndex = 0;
        }

        /// <summary>
        /// Gives objects consecutive reveal offsets: each gets the total step count of the objects
        /// added before it. Example: runs with counts 3 and 2 get offsets 0 and 3, and the next
        /// object gets 5.
        /// </summary>
        private void MoveSubtitleIndex(RichObjBase obj)
        {
            obj.SetSubtitleIndex(_subtitleIndex);
            _subtitleIndex += obj.item.GetCount();
        }
    }
}
