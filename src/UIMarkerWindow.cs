/*
 * Edits one marker in the player's current factory, held in digitalSystem.markers.buffer at
 * markerId. Assigning a new markerId, or registering events, runs OnMarkerIdChange: it binds
 * factory and digitalSystem, raises the caret, toggle, input and selection flags, and calls
 * Refresh. _OnUpdate then calls Refresh every frame until the id falls outside markers.cursor,
 * which closes the window. User edits go the other way, through input-field, combo, icon-button
 * and colour handlers that write into the marker by ref. Icon choices go through the shared icon
 * panel: a click records the slot in icon_picking_idx, and the picker-return handlers read it
 * back. Three lock flags keep code-driven changes from feeding back into those handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIMarkerWindow : ManualBehaviour
{
    [SerializeField]
    public RectTransform contentRect;

    [SerializeField]
    public InputField headerInputField;

    [SerializeField]
    public Text headerNamePlaceholder;

    [SerializeField]
    public InputField tagsInputField;

    [SerializeField]
    public RectTransform contentInputFieldRect;
    [SerializeField]
    public InputField contentInputField;

    [SerializeField]
    public UIParseableText parseableText;

    [SerializeField]
    public UIButton addToggleButton;
    [SerializeField]
    public UIButton addImageButton;

    [SerializeField]
    public UIComboBox thumbLayoutCombo;
    [SerializeField]
    public Image thumbIconImage0;
    [SerializeField]
    public Image thumbIconImage1;
    [SerializeField]
    public Image thumbIconImage2;
    [SerializeField]
    public Image thumbIconImage3;
    [SerializeField]
    public UIButton thumbIconButton0;
    [SerializeField]
    public UIButton thumbIconButton1;
    [SerializeField]
    public UIButton thumbIconButton2;
    [SerializeField]
    public UIButton thumbIconButton3;

    [SerializeField]
    public Sprite iconNeededSprite;

    [SerializeField]
    public UIComboBox levelCombo;

    [SerializeField]
    public RectTransform colorBtnGroup;
    [SerializeField]
    public UIMarkerColorEntry colorEntryPrefab;
    [SerializeField]
    public UIMarkerColorEntry colorSelectBtn;
    /// <summary>
    /// One entry per preset colour, built in _OnCreate and rebuilt by the colour handlers.
    /// </summary>
    public List<UIMarkerColorEntry> colorEntries;

    [SerializeField]
    public UIButton controlPanelBtn;

    /// <summary>
    /// Caret captured while the user types. _OnLateUpdate restores it, clamped to the text length.
    /// </summary>
    public int caretPosition;
    public bool refreshCaret;
    public bool refreshToggle;

    [SerializeField]
    public int colorEntryPadding;
    [SerializeField]
    public Color colorEntrySelectedColor;
    /// <summary>
    /// Set in _OnCreate to one more than the number of preset colours.
    /// </summary>
    [SerializeField]
    public int maxColorBtnCount;

    public PlanetFactory factory;
    public DigitalSystem digitalSystem;
    public Player player;

    public int _markerId;

    public int lineLimit;

    public int characterLimit;

    public StringBuilder sb;

    /// <summary>
    /// While true, Refresh leaves the fields alone, and the content change handler skips caret
    /// capture and PatchString. ProcessInput sets it around its own write to the content field.
    /// </summary>
    public bool onContentInputFieldValueChangedCallbackLock;

    public bool needProcessInput;
    public bool needClearSelection;

    /// <summary>
    /// Which pick the icon panel is serving. 0 is the toggle signal, 1 the image signal, 2+n a left
    /// click on thumbnail n, -2-n a right click on thumbnail n (thumbnail 1 gives -3), and -1 the
    /// colour picker. The signal-return handlers act only on 0 and 1.
    /// </summary>
    public int icon_picking_idx;

    public bool thumbLayoutIndexChangeEventLock;
    public bool levelIndexChangeEventLock;

    /// <summary>
    /// The setter also resizes the whole content to 178 plus the field height; a height of 200
    /// gives 378.
    /// </summary>
    public float contentHeight
    {
        get
        {
            return contentInputFieldRect.sizeDelta.y;
        }
        set
        {
            contentInputFieldRect.sizeDelta = new Vector2(contentInputFieldRect.sizeDelta.x,value);
            contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, 178.0f + value);
        }
    }

    public int markerId
    {
        get
        {
            return _markerId;
        }
       // OnMarkerIdChange runs only when the id actually changes. _OnRegEvent calls it directly so
       // the flags are raised again when the window is reopened on the same marker.
       set
        {
            if(_markerId != value)
            {
                _markerId = value;
                OnMarkerIdChange();
            }
        }
    }

    /// <summary>
    /// The content field has two value listeners: one stores the comment in the marker, the other
    /// passes the text to parseableText. Colour entries are placed leftwards. The localPosition set
    /// after the pivot decides where each one ends up: x = -colorEntryPadding·i, so padding 24 puts
    /// entry 3 at -72. SetData(i) also puts i into the entry button's data.
    /// </summary>
    public override void _OnCreate()
    {
        player = GameMain.mainPlayer;
        factory = GameMain.mainPlayer.factory;
        headerInputField.onValueChanged.AddListener(OnHeaderInputFieldValueChanged);
        headerInputField.onEndEdit.AddListener(OnHeaderInputFieldEndEdit);
        tagsInputField.onEndEdit.AddListener(OnTagsInputFieldEndEdit);
        contentInputField.onValueChanged.AddListener(OnContentInputFieldValueChanged);
        contentInputField.onValueChanged.AddListener(parseableText.SetText);
        addToggleButton.onClick += OnAddToggleButtonClick;
        addImageButton.onClick += OnAddImageButtonClick;
        thumbLayoutCombo.WhenItemIndexChange = OnLayoutItemIndexChange;
        thumbIconButton0.onClick += OnThumbIconClick;
        thumbIconButton0.onRightClick += OnThumbIconRightClick;
        thumbIconButton1.onClick += OnThumbIconClick;
        thumbIconButton1.onRightClick += OnThumbIconRightClick;
        thumbIconButton2.onClick += OnThumbIconClick;
        thumbIconButton2.onRightClick += OnThumbIconRightClick;
        thumbIconButton3.onClick += OnThumbIconClick;
        thumbIconButton3.onRightClick += OnThumbIconRightClick;
        levelCombo.WhenItemIndexChange = OnLevelItemIndexChange;
        maxColorBtnCount = 1 + MarkerComponent.colors.Length;
        if(colorEntries == null)
        {
            colorEntries = new List<UIMarkerColorEntry>();
        }
        for (int i = 0; i < MarkerComponent.colors.Length; i++)
        {

            UIMarkerColorEntry entry = GameObject.Instantiate(colorEntryPrefab);
            (entry.transform as RectTransform).SetParent(colorBtnGroup, false);
            (entry.transform as RectTransform).anchoredPosition3D = new Vector3(-20.0f * i, 0, 0);
            entry.SetData(i);
            RectTransform rectTransform = entry.transform as RectTransform;
            rectTransform.pivot = new Vector2(0,0.5f);
            rectTransform.localPosition = new Vector3(-colorEntryPadding * i, 0, 0);
            entry.button.onClick += OnPresetColorBtnClick;
            entry.button.onRightClick += OnPresetColorBtnRightClick;
            entry.gameObject.SetActive(true);
            colorEntries.Add(entry);
        }
        controlPanelBtn.onClick += OnControlButtonClick;
        sb = new StringBuilder();
    }

    /// <summary>
    /// Unhooks every handler added in _OnCreate except those on the input fields, the add buttons
    /// and controlPanelBtn. It drops the colour-entry list without destroying the entries.
    /// </summary>
    public override void _OnDestroy()
    {
        if (thumbIconButton0 != null)
        {
            thumbIconButton0.onClick -= OnThumbIconClick;
            thumbIconButton0.onRightClick -= OnThumbIconRightClick;
        }
        if (thumbIconButton1 != null)
        {
            thumbIconButton1.onClick -= OnThumbIconClick;
            thumbIconButton1.onRightClick -= OnThumbIconRightClick;
        }
        if (thumbIconButton2 != null)
        {
            thumbIconButton2.onClick -= OnThumbIconClick;
            thumbIconButton2.onRightClick -= OnThumbIconRightClick;
        }
        if (thumbIconButton3 != null)
        {
            thumbIconButton3.onClick -= OnThumbIconClick;
            thumbIconButton3.onRightClick -= OnThumbIconRightClick;
        }
        if (thumbLayoutCombo != null)
        {
            thumbLayoutCombo.WhenItemIndexChange = null;
        }
        if (levelCombo != null)
        {
            levelCombo.WhenItemIndexChange = null;
        }
        if (colorEntries != null)
        {
            foreach (UIMarkerColorEntry colorEntry in colorEntries)
            {
                colorEntry.button.onClick -= OnPresetColorBtnClick;
                colorEntry.button.onRightClick -= OnPresetColorBtnRightClick;
            }
            colorEntries.Clear();
            colorEntries = null;
        }
    }

    public override void _OnRegEvent()
    {
        // The level combo is filled under the lock, so any index change while it fills is ignored
        // and does not overwrite the marker's level.
        levelIndexChangeEventLock = true;
        SetupLevelCompItems();
        levelIndexChangeEventLock = false;
        OnMarkerIdChange();
    }

    public override void _OnUnregEvent()
    {
        factory = null;
        digitalSystem = null;
    }

    public override void _OnOpen()
    {

    }

    public override void _OnClose()
    {

    }

    /// <summary>
    /// The factory is taken from the player again on each change. The window closes when there is
    /// no factory or the id is outside 0 ≤ id &lt; markers.cursor.
    /// </summary>
    public void OnMarkerIdChange()
    {
        factory = player.factory;
        if (factory == null || markerId < 0 || markerId >= factory.digitalSystem.markers.cursor)
        {
            _Close();
            return;
        }
        digitalSystem = factory.digitalSystem;

        refreshCaret = true;
        refreshToggle = true;
        needProcessInput = true;
        needClearSelection = true;

        Refresh();
    }

    public override void _OnUpdate()
    {
        // Uses the factory stored by OnMarkerIdChange and does not read it from the player again.
        if (factory == null || markerId < 0 || markerId >= factory.digitalSystem.markers.cursor)
        {
            _Close();
            return;
        }
        Refresh();
    }

    public override void _OnLateUpdate()
    {
        // When a marker change sets both flags, the field first gets its clamped caret and
        // selection, then is deactivated in the same frame. A caret of 40 on a 12-character text
        // goes to 12.
        if (active && contentInputField != null)
        {
            if (refreshCaret)
            {
                contentInputField.caretPosition = Math.Min(caretPosition, contentInputField.text.Length);
                contentInputField.Select();
                refreshCaret = false;
            }
            if (needClearSelection)
            {
                contentInputField.DeactivateInputField();
                needClearSelection = false;
            }
        }
    }

    public void SetupLevelCompItems()
    {
        levelCombo.Items.Clear();
        // Ten levels, 0 to 9. The combo index is cast straight to and from EMarkerLevel.
        for (int i = 0; i < 10; i++)
        {
            levelCombo.AddItem(i.ToString());
        }
    }

    public void Refresh()
    {
        // Closes when the slot is empty or holds a different id, as well as when the id is out of
        // range.
        if (markerId >= 0 && markerId < factory.digitalSystem.markers.cursor)
        {
            ref MarkerComponent markerPoolRef = ref factory.digitalSystem.markers.buffer[markerId];
            if (markerPoolRef == null || markerPoolRef.id != markerId)
            {
                _Close();
                return;
            }
        }
        else
        {
            _Close();
            return;
        }
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        // While ProcessInput is writing, the fields are not overwritten from the marker.
        if (!onContentInputFieldValueChangedCallbackLock)
        {
            headerInputField.text = markerComponent.name;
            tagsInputField.text = markerComponent.tags;
            contentInputField.text = markerComponent.comment;
            parseableText.SetText(markerComponent.comment);
            parseableText.SetToggleObjectsActive(markerComponent.toggleValue);
            if (refreshToggle)
            {
                if (markerComponent.anyToggle < 0)
                {
                    addToggleButton.highlighted = false;
                }
                else
                {
                    // In `1 << anyToggle - 1`, subtraction binds first, so anyToggle 3 tests bit 2
                    // (mask 4). Highlights are computed only while refreshToggle is set, which is
                    // once per marker change.
                    addToggleButton.highlighted = (markerComponent.toggleValue & (1 << markerComponent.anyToggle - 1)) != 0;
                }
                if (markerComponent.imageToggle1 < 0)
                {
                    addImageButton.highlighted = false;
                }
                else
                {
                    addImageButton.highlighted = (markerComponent.toggleValue & (1 << markerComponent.imageToggle1 - 1)) != 0;
                }
                refreshToggle = false;
            }
            // The lock makes OnLayoutItemIndexChange ignore any index change raised while Init
            // runs, so showing the mode does not write it back.
            thumbLayoutIndexChangeEventLock = true;
            int selectedIndex;
            // Modes 0 and 2 map to index 0, 8 to 1, 1 and 6 to 2, 9 to 3, and any other mode to 0.
            // OnLayoutItemIndexChange writes back 2, 8, 6 and 9, so those four keep their index
            // through a round trip.
            switch (markerComponent.layoutMode)
            {
                case 0: 
                case 2:
                    selectedIndex = 0; 
                    break;
                case 8:
                    selectedIndex = 1;
                    break;
                case 1: 
                case 6:
                    selectedIndex = 2;
                    break; 
                case 9:
                    selectedIndex = 3;
                    break;
                default: 
                    selectedIndex = 0;
                    break;
            }
            thumbLayoutCombo.Init(selectedIndex);
            thumbLayoutIndexChangeEventLock = false;
            thumbIconImage0.sprite = GameMain.iconSet.GetSprite(markerComponent.icon0);
            thumbIconImage1.sprite = GameMain.iconSet.GetSprite(markerComponent.icon1);
            thumbIconImage2.sprite = GameMain.iconSet.GetSprite(markerComponent.icon2);
            thumbIconImage3.sprite = GameMain.iconSet.GetSprite(markerComponent.icon3);
            levelCombo.CurItemIndex = (int)markerComponent.level;
        }
    }

    /// <summary>
    /// Text of one character or less is left as it is. Otherwise the four word conversions run in
    /// order. The field is rewritten only if they changed the text, with the callback lock and
    /// UIRoot.Locks held so the write is not treated as user input. needProcessInput is cleared on
    /// every path.
    /// </summary>
    public void ProcessInput()
    {
        if (contentInputField.text.Length <= 1)
        {
            needProcessInput = false;
            return;
        }
        string txt = contentInputField.text;
        UIComboBox.ConvertWords_Digital(ref txt, digitalSystem, 1);
        UIComboBox.ConvertWords_Pronounce(ref txt, true);
        UIComboBox.ConvertWords_Binary(ref txt, 2, 5);
        UIComboBox.ConvertWords_Hexadecimal(ref txt, 2, 5);
        bool hasChanged = !txt.Equals(contentInputField.text);
        if(hasChanged)
        {
            onContentInputFieldValueChangedCallbackLock = true;
            UIRoot.Locks++;
            contentInputField.text = txt;
            UIRoot.Locks--;
            onContentInputFieldValueChangedCallbackLock = false;
            parseableText.SetText(txt);
        }
        needProcessInput = false;
    }

    public void AjustContentSize()
    {

    }

    /// <summary>
    /// Returns true only when it rewrote the text. That happens when the content starts with the
    /// translated prefix and its first line (up to '\r') gives a non-negative index. The values
    /// filled in come from UnityEngine.Random, so the same input can give different text.
    /// </summary>
    public bool PatchString(ref string content)
    {
        bool result = false;
        if (content.StartsWith(190.VFTranslate(".")))
        {
            int star_num = content.Split('\r')[0].VFTranslateIndexOf("-");
            if (star_num >= 0)
            {
                content = string.Format(content, (1 + UnityEngine.Random.Range(0, 198 + Mathf.Abs(star_num % 128)) % 28).ToString(), star_num, UnityEngine.Random.Range(0, 29),
                    ((1 + UnityEngine.Random.Range(0, 27)).Translate()) +
                    (string.IsNullOrEmpty(1.VFTranslate()) ? "" : "-") +
                    10 * (1 + UnityEngine.Random.Range(0, (198 + Mathf.Abs(star_num % 128)) / 10)));
                result = true;
            }
        }
        return result;
    }

    public void OnHeaderInputFieldValueChanged(string header)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        // Every keystroke stores the converted name. Only end-of-edit writes the converted text
        // back into the field.
        markerComponent.name = factory.digitalSystem.ConvertWords(header);
    }

    public void OnHeaderInputFieldEndEdit(string header)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        markerComponent.name = factory.digitalSystem.ConvertWords(header);
        headerInputField.text = markerComponent.name;
    }
    public void OnTagsInputFieldEndEdit(string tags)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        markerComponent.tags = factory.digitalSystem.ConvertWords(tags);
        tagsInputField.text = markerComponent.tags;
    }

    /// <summary>
    /// Every change marks input for processing. Only changes made by the user record the caret,
    /// clamped to the text length, and go through PatchString. The stored comment is the text after
    /// any patching.
    /// </summary>
    public void OnContentInputFieldValueChanged(string content)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        needProcessInput = true;
        if(!onContentInputFieldValueChangedCallbackLock)
        {
            caretPosition = Math.Min(contentInputField.text.Length, contentInputField.caretPosition);
            PatchString(ref content);
        }
        markerComponent.comment = content;
    }

    public void OnAddToggleButtonClick(int data)
    {
        // The index is set before the panel opens so the signal returns know which toggle to fill.
        icon_picking_idx = 0;
        UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMarkerWindow;
        UIRoot.instance.uiGame.iconPanel._Open();
    }

    public void OnAddImageButtonClick(int data)
    {
        icon_picking_idx = 1;
        UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMarkerWindow;
        UIRoot.instance.uiGame.iconPanel._Open();
    }

    /// <summary>
    /// Choosing the signal already in place does nothing. Otherwise the old slot is freed when its
    /// signal is above 0, and the new signal is assigned. While no slot index is found, the slot is
    /// freed again and bit (signal - 1) of toggleValue is cleared; signal 4 clears mask 8. Any pick
    /// index other than 0 or 1 only closes the panel.
    /// </summary>
    public void OnInputFieldSignalPickerReturn(int signalId)
    {
        UIRoot.instance.uiGame.iconPanel._Close();
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        switch (icon_picking_idx)
        {
            case 0:
                {
                    if (markerComponent.anyToggle == signalId)
                    {
                        return;
                    }
                    if (markerComponent.anyToggle > 0)
                    {
                        markerComponent.FreeAnyToggle(factory, G_MarkerIconIdUIntType.S_MarkerAny, 5);
                    }
                    markerComponent.anyToggle = signalId;
                    while (!markerComponent.FindIndexForAnyToggles(factory, factory.entityTime - (uint)markerComponent.id, G_MarkerIconIdUIntType.S_MarkerAny, 5, out int result))
                    {
                        markerComponent.FreeAnyToggle(factory, G_MarkerIconIdUIntType.S_MarkerAny, 5);
                        markerComponent.toggleValue &= ~(1u << (markerComponent.anyToggle - 1));
                    }
                    markerComponent.anyToggle = signalId;
                    return;
                }
            case 1:
                {
                    if (markerComponent.imageToggle1 == signalId)
                    {
                        return;
                    }
                    if (markerComponent.imageToggle1 > 0)
                    {
                        markerComponent.FreeBitTogglesBackToFma1(factory, G_MarkerIconIdUIntType.UIntIcon2, 5);
                    }
                    markerComponent.imageToggle1 = signalId;
                    while (!markerComponent.FindIndexForBitTogglesIntoFmA1(factory, factory.entityTime - (uint)markerComponent.id, G_MarkerIconIdUIntType.UIntIcon2, 5, out int result))
                    {
                        markerComponent.FreeBitTogglesBackToFma1(factory, G_MarkerIconIdUIntType.UIntIcon2, 5);
                        markerComponent.toggleValue &= ~(1u << (markerComponent.imageToggle1 - 1));
                    }
                    markerComponent.imageToggle1 = signalId;
                    return;
                }
        }
    }

    public void OnThumbIconClick(int obj)
    {
        // Thumbnail n left-clicked is stored as 2+n, so n=1 gives 3.
        icon_picking_idx = 2 + obj;
        UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMarkerWindow;
        UIRoot.instance.uiGame.iconPanel._Open();
    }

    public void OnThumbIconRightClick(int data)
    {
        icon_picking_idx = -2 - data;
        UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMarkerWindow;
        UIRoot.instance.uiGame.iconPanel._Open();
    }

    /// <summary>
    /// Same steps as OnInputFieldSignalPickerReturn, for the same pick indices.
    /// </summary>
    public void OnSignalPickerReturn(int signalId)
    {
        UIRoot.instance.uiGame.iconPanel._Close();
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        switch (icon_picking_idx)
        {
            case 0:
                {
                    if (markerComponent.anyToggle == signalId)
                    {
                        return;
                    }
                    if (markerComponent.anyToggle > 0)
                    {
                        markerComponent.FreeAnyToggle(factory, G_MarkerIconIdUIntType.S_MarkerAny, 5);
                    }
                    markerComponent.anyToggle = signalId;
                    while (!markerComponent.FindIndexForAnyToggles(factory, factory.entityTime - (uint)markerComponent.id, G_MarkerIconIdUIntType.S_MarkerAny, 5, out int result))
                    {
                        markerComponent.FreeAnyToggle(factory, G_MarkerIconIdUIntType.S_MarkerAny, 5);
                        markerComponent.toggleValue &= ~(1u << (markerComponent.anyToggle - 1));
                    }
                    markerComponent.anyToggle = signalId;
                    return;
                }
            case 1:
                {
                    if (markerComponent.imageToggle1 == signalId)
                    {
                        return;
                    }
                    if (markerComponent.imageToggle1 > 0)
                    {
                        markerComponent.FreeBitTogglesBackToFma1(factory, G_MarkerIconIdUIntType.UIntIcon2, 5);
                    }
                    markerComponent.imageToggle1 = signalId;
                    while (!markerComponent.FindIndexForBitTogglesIntoFmA1(factory, factory.entityTime - (uint)markerComponent.id, G_MarkerIconIdUIntType.UIntIcon2, 5, out int result))
                    {
                        markerComponent.FreeBitTogglesBackToFma1(factory, G_MarkerIconIdUIntType.UIntIcon2, 5);
                        markerComponent.toggleValue &= ~(1u << (markerComponent.imageToggle1 - 1));
                    }
                    markerComponent.imageToggle1 = signalId;
                    return;
                }
        }
    }

    /// <summary>
    /// Modes 0 and 2 go through SetIconsLayout. Mode 8 shows thumbnail 0 alone, modes 1 and 6 show
    /// thumbnails 0 and 1, and mode 9 shows all four. Any other mode changes nothing.
    /// </summary>
    public void SetThumbnailLayout()
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        switch (markerComponent.layoutMode)
        {
            case 0: 
            case 2:
                SetIconsLayout();
                break;
            case 8:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                thumbIconButton1.gameObject.SetActive(false);
                thumbIconButton2.gameObject.SetActive(false);
                thumbIconButton3.gameObject.SetActive(false);
                break;
            case 1: 
            case 6:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                thumbIconButton1.gameObject.SetActive(true);
                RectTransform rct = thumbIconButton1.rectTransform();
                SetIconRect(rct, 0, 1, 1);
                thumbIconButton2.gameObject.SetActive(false);
                thumbIconButton3.gameObject.SetActive(false);
                break;
            case 9:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                thumbIconButton1.gameObject.SetActive(true);
                SetIconRect(thumbIconButton1.rectTransform(), 0, 1, 1);
                thumbIconButton2.gameObject.SetActive(true);
                SetIconRect(thumbIconButton2.rectTransform(), 1, 1, 1);
                thumbIconButton3.gameObject.SetActive(true);
                SetIconRect(thumbIconButton3.rectTransform(), 1, 0, 1);
                break;
        }
    }

    /// <summary>
    /// Mode 0 hides all four thumbnails. Whatever the mode, all four images are then set from icon0
    /// to icon3 through SetImageIcon.
    /// </summary>
    public void SetIconsLayout()
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        switch(markerComponent.layoutMode)
        {
            case 0:
                thumbIconButton0.gameObject.SetActive(false);
                thumbIconButton1.gameObject.SetActive(false);
                thumbIconButton2.gameObject.SetActive(false);
                thumbIconButton3.gameObject.SetActive(false);
                break;
            case 1:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                SetIconRect(thumbIconButton1.rectTransform(), 0, 1, 1);
                thumbIconButton2.gameObject.SetActive(false);
                thumbIconButton3.gameObject.SetActive(false);
                break;
            case 2:
            case 8:
                SetImageIcon(thumbIconImage0, markerComponent.icon0);
                thumbIconButton1.gameObject.SetActive(false);
                thumbIconButton2.gameObject.SetActive(false);
                thumbIconButton3.gameObject.SetActive(false);
                break;
            case 6:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                SetIconRect(thumbIconButton1.rectTransform(), 0, 1, 1);
                break;
            case 9:
                SetIconRect(thumbIconButton0.rectTransform(), 0, 0, 1);
                SetIconRect(thumbIconButton1.rectTransform(), 0, 1, 1);
                SetIconRect(thumbIconButton2.rectTransform(), 1, 1, 1);
                SetIconRect(thumbIconButton3.rectTransform(), 1, 0, 1);
                thumbIconButton2.gameObject.SetActive(true);
                thumbIconButton3.gameObject.SetActive(true);
                break;
        }
        SetImageIcon(thumbIconImage0, markerComponent.icon0);
        SetImageIcon(thumbIconImage1, markerComponent.icon1);
        SetImageIcon(thumbIconImage2, markerComponent.icon2);
        SetImageIcon(thumbIconImage3, markerComponent.icon3);
    }

    /// <summary>
    /// Pivot and position follow the cell: x=1, y=1, w=1 gives pivot (1,1), position (20,20) and
    /// size 20×20. The button is activated as well.
    /// </summary>
    public void SetIconRect(RectTransform rct, int x, int y, int w)
    {
        rct.pivot = new Vector2(x, y);
        rct.localPosition = new Vector3(x * 20, y * 20, 0);
        float size_num = 20 * w;
        rct.sizeDelta = new Vector2(size_num, size_num);
        rct.gameObject.SetActive(true);
    }

    public void SetImageIcon(UnityEngine.UI.Image image, int icon)
    {
        // Icons 32 to 34 inclusive show iconNeededSprite; all others use the toggle sprite from
        // the icon set.
        if(32 <= icon && icon <= 34)
        {
            image.sprite = iconNeededSprite;
        }
        else
        {
            image.sprite = GameMain.iconSet.GetToggleSprite(icon);
        }
    }

    public void OnLayoutItemIndexChange()
    {
        if(thumbLayoutIndexChangeEventLock)
        {
            return;
        }
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        // Combo index 0 gives mode 2, 1 gives 8, 2 gives 6 and 3 gives 9 (8|1). Any other index
        // leaves the mode as it is, and the thumbnails are laid out again afterwards.
        switch (thumbLayoutCombo.CurItemIndex)
        {
            case 0: //auto
                markerComponent.layoutMode = 2;
                break;
            case 1: //single icon
                markerComponent.layoutMode = 8;
                break;
            case 2: //two icons
                markerComponent.layoutMode = 6;
                break;
            case 3: //four icons
                markerComponent.layoutMode = 8 | 1;
                break;
        }
        SetThumbnailLayout();
    }

    public void OnLevelItemIndexChange()
    {
        if(levelIndexChangeEventLock)
        {
            return;
        }
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        markerComponent.level = (EMarkerLevel)levelCombo.CurItemIndex;
        // A signal-driven visibility on icon3 is kept only if its signal appears in
        // UIComboBox.signalsLayout; otherwise both fields go back to 0.
        if(markerComponent.icon3VisibleBehavior != 0)
        {
            bool signalNotFound = true;
            for (int i = 0; i < UIComboBox.signalsLayout.Length; i++)
            {
                if (UIComboBox.signalsLayout[i].signalIndex == markerComponent.icon3SignalId)
                {
                    signalNotFound = false;
                    break;
                }
            }
            if (signalNotFound)
            {
                markerComponent.icon3VisibleBehavior = 0;
                markerComponent.icon3SignalId = 0;
            }
        }
    }

    public void OnPresetColorBtnClick(int _color)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        // The cast keeps the low 8 bits, so 300 would be stored as 44.
        markerComponent.color = (byte)_color;
    }

    /// <summary>
    /// Changes the colour table shared by every marker. Walking down from Length-2 and skipping
    /// _color, each slot takes the next slot's colour, then _color takes slot 0's. For example,
    /// [A,B,C,D] with _color 1 ends as [B,B,D,D]. The marker falls back to colour 0 and every entry
    /// reloads its colour.
    /// </summary>
    public void OnPresetColorBtnRightClick(int _color)
    {
        for (int i = MarkerComponent.colors.Length - 2; 0 <= i; i--)
        {
            if (i == _color)
            {
                continue;
            }
            MarkerComponent.colors[i] = MarkerComponent.colors[i + 1];
        }
        MarkerComponent.colors[_color] = MarkerComponent.colors[0];
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        markerComponent.color = 0;
        for (int i = 0; i < colorEntries.Count; ++i)
        {
            UIMarkerColorEntry colorEntry = colorEntries[i];
            colorEntry.SetData(i);
        }
    }

    /// <summary>
    /// -1 tells the picker returns that the colour picker is open; neither signal return acts on
    /// it.
    /// </summary>
    public void OnColorSelectBtnClick(int obj)
    {
        icon_picking_idx = -1;
        UIRoot.instance.uiGame.iconPanel.popupMode = UIIconPanel.PopupMode.onMarkerWindow;
        UIRoot.instance.uiGame.iconPanel._Open();
    }

    /// <summary>
    /// Only a non-default colour is removed. Its entry is destroyed, its slot is cleared and the
    /// table shrinks by one. Array.Resize drops the last element, so with 5 colours and index 1 the
    /// cleared slot 1 remains and the old slot 4 is gone. A marker using that index falls back to
    /// 0. A new entry with index prevLength is then added at x = -20·prevLength.
    /// </summary>
    public void OnColorPanelPickerReturn(int colorIndex)
    {
        ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
        UIRoot.instance.uiGame.iconPanel._Close();
        int prevLength = 0;
        if (MarkerComponent.colors[colorIndex] != default)
        {
            GameObject.Destroy(colorEntries[colorIndex].gameObject);
            colorEntries.RemoveAt(colorIndex);
            prevLength = MarkerComponent.colors.Length;
            MarkerComponent.colors[colorIndex] = default;
            Array.Resize(ref MarkerComponent.colors, prevLength - 1);
        }
        if(markerComponent.color == colorIndex)
        {
            markerComponent.color = 0;
        }
        for (int i = 0; i < colorEntries.Count; ++i)
        {
            UIMarkerColorEntry colorEntry = colorEntries[i];
            colorEntry.SetData(i);
        }
        if(prevLength <= 0)
        {
            return;
        }
        UIMarkerColorEntry entry = GameObject.Instantiate(colorEntryPrefab);
        (entry.transform as RectTransform).SetParent(colorBtnGroup, false);
        (entry.transform as RectTransform).anchoredPosition3D = new Vector3(-20.0f * prevLength, 0, 0);
        entry.SetData(prevLength);
        colorEntries.Add(entry);
        entry.button.onClick += OnPresetColorBtnClick;
        entry.button.onRightClick += OnPresetColorBtnRightClick;
        entry.gameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the found slot index in anyToggle when the search succeeds. The entity's need slots
    /// start at entityId·number_of_vec_star. If any of toggleValue's low six bits is set, slots 0
    /// to 5 get toggleValue and later slots get 63; toggleValue 5 puts 5 in slot 2 and 63 in slot
    /// 7. Otherwise every slot gets 0. The marker update is then sent and the construction module
    /// is notified of the marker's astroId.
    /// </summary>
    public void OnControlButtonClick(int data)
    {
        if(factory != null)
        {
            ref MarkerComponent markerComponent = ref factory.digitalSystem.markers.buffer[markerId];
            if(markerComponent.FindIndexForAnyToggles(factory, factory.entityTime - (uint)markerComponent.id, G_MarkerIconIdUIntType.S_MarkerAny, 5, out int result))
            {
                markerComponent.anyToggle = result;
            }
            if ((markerComponent.toggleValue & 0x3f) != 0)
            {
                for (int i = 0; i < GameHistoryData.number_of_vec_star; i++)
                {
                    factory.entityNeeds[markerComponent.entityId * GameHistoryData.number_of_vec_star + i] = (i >= 6 ? 63 : markerComponent.toggleValue);
                }
            }
            else
            {
                for (int i = 0; i < GameHistoryData.number_of_vec_star; i++)
                {
                    factory.entityNeeds[markerComponent.entityId * GameHistoryData.number_of_vec_star + i] = 0;
                }
            }
            digitalSystem.SendUpdateMarker(markerComponent.id);
            player.mecha.constructionModule.OnHoverMarkerChanged(markerComponent.astroId);
        }
    }
}
