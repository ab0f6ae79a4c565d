// Stand-in for TextMeshPro's TMP_InputField: holds and reports its text, caret, selection and focus,
// takes typed characters through ProcessEvent, and calls its events; a press or click focuses it; nothing is drawn.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_InputField : Selectable, IPointerDownHandler, IPointerClickHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Digit, Integer, Decimal, Alphanumeric, Name, Regex, EmailAddress, CustomValidator }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public class SubmitEvent : UnityEvent<string> { }
        public class SelectionEvent : UnityEvent<string> { }
        public class TextSelectionEvent : UnityEvent<string, int, int> { }
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = string.Empty;
        int m_Anchor, m_Focus;

        public SubmitEvent onEndEdit = new SubmitEvent();
        public SubmitEvent onSubmit = new SubmitEvent();
        public SelectionEvent onSelect = new SelectionEvent();
        public SelectionEvent onDeselect = new SelectionEvent();
        public TextSelectionEvent onTextSelection = new TextSelectionEvent();
        public TextSelectionEvent onEndTextSelection = new TextSelectionEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnValidateInput onValidateInput;

        public RectTransform textViewport;
        public TMP_Text textComponent;
        public Graphic placeholder;
        public Scrollbar verticalScrollbar;
        public TMP_FontAsset fontAsset;
        public TMP_InputValidator inputValidator;
        public ContentType contentType;
        public LineType lineType;
        public InputType inputType;
        public TouchScreenKeyboardType keyboardType;
        public CharacterValidation characterValidation;
        public Color caretColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        public Color selectionColor = new Color(168f / 255f, 206f / 255f, 255f / 255f, 192f / 255f);
        public bool shouldHideMobileInput, customCaretColor, onFocusSelectAll = true, resetOnDeActivation = true;
        public bool restoreOriginalTextOnEscape = true, isRichTextEditingAllowed, readOnly, richText = true;
        public float caretBlinkRate = 0.85f, scrollSensitivity = 1f, pointSize;
        public int caretWidth = 1;
        public char asteriskChar = '*';
        int m_CharacterLimit;

        public bool isFocused { get; private set; }
        public bool wasCanceled { get; private set; }
        public bool multiLine => lineType != LineType.SingleLine;

        /// <summary>Setting the text keeps the caret and selection inside it and reports a change.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
                if (value == m_Text) return;
                m_Text = value;
                m_Anchor = Mathf.Clamp(m_Anchor, 0, m_Text.Length);
                m_Focus = Mathf.Clamp(m_Focus, 0, m_Text.Length);
                ForceLabelUpdate();
                onValueChanged.Invoke(m_Text);
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = Mathf.Max(0, value); text = m_Text; }
        }

        public int caretPosition
        {
            get { return m_Focus; }
            set { selectionAnchorPosition = value; selectionFocusPosition = value; }
        }

        public int selectionAnchorPosition
        {
            get { return m_Anchor; }
            set { m_Anchor = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public int selectionFocusPosition
        {
            get { return m_Focus; }
            set { m_Focus = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        // No rich-text tags are hidden here, so string positions are the caret positions.
        public int stringPosition { get { return caretPosition; } set { caretPosition = value; } }
        public int selectionStringAnchorPosition { get { return selectionAnchorPosition; } set { selectionAnchorPosition = value; } }
        public int selectionStringFocusPosition { get { return selectionFocusPosition; } set { selectionFocusPosition = value; } }

        void MoveCaret(int position, bool shift)
        {
            selectionFocusPosition = position;
            if (!shift) selectionAnchorPosition = position;
        }

        public void MoveTextEnd(bool shift) => MoveCaret(m_Text.Length, shift);
        public void MoveTextStart(bool shift) => MoveCaret(0, shift);

        public void MoveToEndOfLine(bool shift, bool ctrl)
        {
            int end = m_Text.IndexOf('\n', m_Focus);
            MoveCaret(ctrl || end < 0 ? m_Text.Length : end, shift);
        }

        public void MoveToStartOfLine(bool shift, bool ctrl)
        {
            int start = m_Focus == 0 ? -1 : m_Text.LastIndexOf('\n', m_Focus - 1);
            MoveCaret(ctrl ? 0 : start + 1, shift);
        }

        public void ActivateInputField()
        {
            // Focus is taken at once here, while TextMeshPro sets it during the next frame's
            // update after this call.
            if (isFocused || !IsInteractable()) return;
            isFocused = true;
            wasCanceled = false;
            if (onFocusSelectAll)
            {
                selectionAnchorPosition = 0;
                selectionFocusPosition = m_Text.Length;
            }
        }

        public void DeactivateInputField()
        {
            if (!isFocused) return;
            isFocused = false;
            onEndEdit.Invoke(m_Text);
        }

        /// <summary>Typing: a character replaces the selection (after onValidateInput, which may refuse it
        /// with '\0'); Backspace deletes the selection or the character before the caret; Return submits a
        /// single-line field.</summary>
        public void ProcessEvent(Event e)
        {
            if (!isFocused || readOnly) return;
            int from = Mathf.Min(m_Anchor, m_Focus), to = Mathf.Max(m_Anchor, m_Focus);
            if (e.keyCode == KeyCode.Backspace)
            {
                if (from == to && from > 0) from--;
                Replace(from, to, string.Empty);
            }
            else if (e.keyCode == KeyCode.Return && !multiLine)
            {
                onSubmit.Invoke(m_Text);
                DeactivateInputField();
            }
            else if (e.character != 0)
            {
                char c = onValidateInput != null ? onValidateInput(m_Text, from, e.character) : e.character;
                if (c != 0 && (m_CharacterLimit == 0 || m_Text.Length - (to - from) < m_CharacterLimit))
                {
                    Replace(from, to, c.ToString());
                }
            }
        }

        void Replace(int from, int to, string s)
        {
            text = m_Text.Substring(0, from) + s + m_Text.Substring(to);
            caretPosition = from + s.Length;
        }

        public void ForceLabelUpdate()
        {
            if (textComponent != null) textComponent.text = m_Text;
            if (placeholder != null) placeholder.enabled = m_Text.Length == 0;
        }

        public void SetGlobalPointSize(float pointSize)
        {
            this.pointSize = pointSize;
            if (textComponent != null) textComponent.fontSize = pointSize;
        }

        /// <summary>
        /// This only stores the asset; TextMeshPro also gives the font to its text component.
        /// </summary>
        public void SetGlobalFontAsset(TMP_FontAsset fontAsset) => this.fontAsset = fontAsset;

        public virtual void OnSelect(BaseEventData eventData)
        {
            ActivateInputField();
            onSelect.Invoke(m_Text);
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            onDeselect.Invoke(m_Text);
        }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (isFocused)
            {
                onSubmit.Invoke(m_Text);
                DeactivateInputField();
            }
            else
            {
                ActivateInputField();
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData) => ActivateInputField();
        public virtual void OnPointerClick(PointerEventData eventData) => ActivateInputField();
        /// <summary>
        /// The drag and scroll handlers do nothing here. In TextMeshPro, dragging extends the
        /// selection and scrolling moves the text.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData eventData) { }
        public void OnControlClick() { }

        // Canvas rebuild callbacks: no canvas is rebuilt here.
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
    }
}
