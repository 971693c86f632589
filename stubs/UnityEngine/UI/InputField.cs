// Part of the stand-in for the Unity engine: UnityEngine.UI.InputField, a text field holding its text, caret and focus and raising its events.
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class EndEditEvent : UnityEvent<string> { }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        // Not filled like other references: a missing label or placeholder becomes a child Text of the field
        // (named as in Unity's default field) when first asked for.
        protected Text m_TextComponent;
        protected Graphic m_Placeholder;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private InputType m_InputType = InputType.Standard;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private bool m_ReadOnly;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        [NonSerialized] private bool m_AllowInput;
        [NonSerialized] private bool m_WasCanceled;
        [NonSerialized] private string m_OriginalText = string.Empty;
        [NonSerialized] private int m_CaretPosition;
        [NonSerialized] private int m_CaretSelectPosition;

        public OnValidateInput onValidateInput { get; set; }

        public SubmitEvent onSubmit { get { return m_OnSubmit ?? (m_OnSubmit = new SubmitEvent()); } set { m_OnSubmit = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit ?? (m_OnEndEdit = new SubmitEvent()); } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged ?? (m_OnValueChanged = new OnChangeEvent()); } set { m_OnValueChanged = value; } }

        public Text textComponent
        {
            get { if (m_TextComponent == null) { m_TextComponent = ChildText("Text"); UpdateLabel(); } return m_TextComponent; }
            set { m_TextComponent = value; UpdateLabel(); }
        }

        public Graphic placeholder
        {
            get { if (m_Placeholder == null) { m_Placeholder = ChildText("Placeholder"); UpdateLabel(); } return m_Placeholder; }
            set { m_Placeholder = value; UpdateLabel(); }
        }

        internal Text labelIfAny { get { return m_TextComponent; } }

        private Text ChildText(string childName)
        {
            var t = transform.Find(childName);
            var found = t != null ? t.GetComponent<Text>() : null;
            if (found != null) return found;
            var go = new GameObject(childName);
            go.transform.SetParent(transform, false);
            return go.AddComponent<Text>();
        }

        public string text { get { return m_Text; } set { SetText(value, true); } }
        public void SetTextWithoutNotify(string input) { SetText(input, false); }

        public bool isFocused { get { return m_AllowInput; } }
        public bool wasCanceled { get { return m_WasCanceled; } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public bool multiLine { get { return m_LineType != LineType.SingleLine; } }
        public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) SetText(m_Text.Substring(0, m_CharacterLimit), true);
            }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                switch (value)
                {
                    case ContentType.Standard: case ContentType.Autocorrected:
                        m_InputType = value == ContentType.Standard ? InputType.Standard : InputType.AutoCorrect;
                        m_CharacterValidation = CharacterValidation.None; break;
                    case ContentType.IntegerNumber: Enforce(CharacterValidation.Integer, InputType.Standard); break;
                    case ContentType.DecimalNumber: Enforce(CharacterValidation.Decimal, InputType.Standard); break;
                    case ContentType.Alphanumeric: Enforce(CharacterValidation.Alphanumeric, InputType.Standard); break;
                    case ContentType.Name: Enforce(CharacterValidation.Name, InputType.Standard); break;
                    case ContentType.EmailAddress: Enforce(CharacterValidation.EmailAddress, InputType.Standard); break;
                    case ContentType.Password: Enforce(CharacterValidation.None, InputType.Password); break;
                    case ContentType.Pin: Enforce(CharacterValidation.Integer, InputType.Password); break;
                }
                UpdateLabel();
            }
        }

        private void Enforce(CharacterValidation validation, InputType input)
        {
            m_LineType = LineType.SingleLine;
            m_CharacterValidation = validation;
            m_InputType = input;
        }

        public InputType inputType { get { return m_InputType; } set { m_InputType = value; m_ContentType = ContentType.Custom; UpdateLabel(); } }
        /// <summary>
        /// This stub keeps the content type when the line type changes. Unity turns the content
        /// type to Custom when the line type is set on a field that is neither Standard nor
        /// Autocorrected.
        /// </summary>
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        /// <summary>
        /// This stub leaves the content type as it is, while Unity sets it to Custom when the
        /// validation is changed.
        /// </summary>
        public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }

        // Anchor and focus of the selection; the caret is at the focus end.
        public int caretPosition
        {
            get { return m_CaretSelectPosition; }
            set { selectionAnchorPosition = value; selectionFocusPosition = value; }
        }
        public int selectionAnchorPosition { get { return m_CaretPosition; } set { m_CaretPosition = ClampPos(value); } }
        public int selectionFocusPosition { get { return m_CaretSelectPosition; } set { m_CaretSelectPosition = ClampPos(value); } }

        private int ClampPos(int pos) { return Math.Clamp(pos, 0, m_Text.Length); }

        public void MoveTextEnd(bool shift) { m_CaretSelectPosition = m_Text.Length; if (!shift) m_CaretPosition = m_CaretSelectPosition; }
        public void MoveTextStart(bool shift) { m_CaretSelectPosition = 0; if (!shift) m_CaretPosition = 0; }

        protected void OnEnable() { UpdateLabel(); }

        protected virtual void SetText(string value, bool sendCallback)
        {
            if (value == null) value = string.Empty;
            if (m_Text == value) return;
            value = value.Replace("\0", string.Empty);
            if (m_LineType == LineType.SingleLine) value = value.Replace("\n", string.Empty).Replace("\t", string.Empty);
            if (onValidateInput != null || m_CharacterValidation != CharacterValidation.None)
            {
                var sb = new StringBuilder(value.Length);
                foreach (char c in value)
                {
                    if (m_CharacterLimit > 0 && sb.Length >= m_CharacterLimit) break;
                    char ch = onValidateInput != null ? onValidateInput(sb.ToString(), sb.Length, c) : Validate(sb.ToString(), sb.Length, c);
                    if (ch != '\0') sb.Append(ch);
                }
                value = sb.ToString();
            }
            else if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            m_Text = value;
            m_CaretPosition = ClampPos(m_CaretPosition);
            m_CaretSelectPosition = ClampPos(m_CaretSelectPosition);
            UpdateLabel();
            if (sendCallback) onValueChanged.Invoke(m_Text);
        }

        protected char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Integer:
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && !text.Contains('-')) return ch;
                    if ((ch == '.' || ch == ',') && m_CharacterValidation == CharacterValidation.Decimal && !text.Contains('.') && !text.Contains(',')) return ch;
                    return '\0';
                case CharacterValidation.Alphanumeric:
                    return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') ? ch : '\0';
                // Accepted letters keep their case here. Unity's Name validation capitalizes the
                // first letter of each word, lowercases the rest and restricts where spaces and
                // apostrophes may go.
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : '\0';
                // Any letter or digit passes here, as do any number of '@' signs and dots in a
                // row. Unity's field takes only ASCII letters and digits, one '@', and no two dots
                // side by side.
                case CharacterValidation.EmailAddress:
                    return char.IsLetterOrDigit(ch) || "!#$%&'*+-/=?^_`{|}~.@".IndexOf(ch) >= 0 ? ch : '\0';
                default:
                    return ch;
            }
        }

        // Shows the text (or asterisks) in the label and the placeholder only while the text is empty.
        private void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }

        public void ForceLabelUpdate() { UpdateLabel(); }

        /// <summary>
        /// Focus comes at once here, while Unity's field sets a flag and takes the focus only on
        /// its next update.
        /// </summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_AllowInput) return;
            m_AllowInput = true;
            m_OriginalText = m_Text;
            m_WasCanceled = false;
            m_CaretPosition = m_Text.Length;
            m_CaretSelectPosition = 0;
            UpdateLabel();
        }

        // Ends the edit: sends onEndEdit with the text when the field had focus.
        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            if (m_WasCanceled) SetText(m_OriginalText, true);
            m_CaretPosition = m_CaretSelectPosition = 0;
            UpdateLabel();
            onEndEdit.Invoke(m_Text);
        }

        // The Enter key of the stand-in: onSubmit, then the end of the edit.
        internal void SubmitFromDriver()
        {
            onSubmit.Invoke(m_Text);
            if (m_AllowInput) DeactivateInputField();
            else onEndEdit.Invoke(m_Text);
        }

        public override void Select()
        {
            base.Select();
            ActivateInputField();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        // A pressed field takes the focus whatever its navigation, as Unity's does.
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            base.OnPointerDown(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (IsActive() && IsInteractable() && !m_AllowInput) ActivateInputField();
        }
    }
}
