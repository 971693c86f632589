/*
 * Edits one map marker: its title, tags, note text with toggle and icon placeholders, thumbnail
 * icons, colour and level. SetData binds the factory, planet and marker id, and OnMarkerIdChange
 * then resets the control states and raises the caret and toggle refresh flags. UI callbacks
 * mostly set flags rather than doing the work at once. _OnUpdate drops the marker when it is no
 * longer on the local planet and calls Refresh. _OnLateUpdate runs ProcessInput, then restores the
 * caret, then refreshes the parsed text. Level and colour changes to a local marker go straight to
 * the factory's digital system; for any other marker they are only recorded through the master
 * window.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static BeaconManager.InspectorIconsManager;

public class UIControlPanelMarkerInspector : UIControlPanelInspector
{
    [SerializeField] public UIControlPanelWindow masterWindow;

    [Header("Top")]
    [SerializeField] public Image markerIconImage;
    [SerializeField] public InputField headerInputField;
    [SerializeField] public Text headerNamePlaceholder;
    [SerializeField] public Text planetNameText;
    [SerializeField] public Text planetDistanceText;
    [SerializeField] public InputField tagsInputField;
    [SerializeField] public RectTransform contentRect;

    [SerializeField] public RectTransform contentInputFieldRect;
    [SerializeField] public InputField contentInputField;

    /// <summary>
    /// Renders the note text. Its Refresh waits for _OnLateUpdate through refreshToggle, and
    /// AjustContentSize gives it the input height.
    /// </summary>
    [SerializeField] public UIParseableText parseableText;

    [SerializeField] public UIButton addToggleButton;
    [SerializeField] public UIButton addImageButton;

    [SerializeField] public UIComboBox thumbLayoutCombo;
    [SerializeField] public Image thumbIconImage0;
    [SerializeField] public Image thumbIconImage1;
    [SerializeField] public Image thumbIconImage2;
    [SerializeField] public Image thumbIconImage3;
    [SerializeField] public UIButton thumbIconButton0;
    [SerializeField] public UIButton thumbIconButton1;
    [SerializeField] public UIButton thumbIconButton2;
    [SerializeField] public UIButton thumbIconButton3;
    [SerializeField] public Sprite iconNeededSprite;

    [SerializeField] public UIComboBox levelCombo; // 任务等级，现在的做法是直接绑定到颜色上

    /// <summary>
    /// Parent of the sixteen preset colour entries built in _OnInit. The entries sit in a row of
    /// 24-unit slots with colorEntryPadding between them.
    /// </summary>
    [SerializeField] public RectTransform golorBtnGroup;
    [SerializeField] public UIMarkerColorEntry colorEntryPrefab;
    [SerializeField] public UIMarkerColorEntry colorSelectBtn;
    [SerializeField] public int colorEntryPadding;
    [SerializeField] public Color colorEntrySelectedColor;
    [SerializeField] public int maxColorBtnCount;
    public System.Collections.Generic.List<UIMarkerColorEntry> colorEntries;

    /// <summary>
    /// Caret index that _OnLateUpdate applies when refreshCaret is set. The button handlers compute
    /// it after inserting their placeholder text.
    /// </summary>
    public int caretPosition;

    public bool refreshCaret;
    /// <summary>
    /// While true, OnContentInputFieldValueChanged ignores edits, so they don't schedule
    /// ProcessInput.
    /// </summary>
    public bool onContentInputFieldValueChangedCallbackLock;

    /// <summary>
    /// Requests parseableText.Refresh in the next _OnLateUpdate; set after marker switches, layout
    /// changes and icon edits.
    /// </summary>
    public bool refreshToggle;
    /// <summary>
    /// Set by content and icon edits. ProcessInput does its work only while this is true and the
    /// marker is local, then clears it, so edits to a non-local marker stay pending.
    /// </summary>
    public bool needProcessInput;
    /// <summary>
    /// Asks ProcessInput to collapse the input field's selection after a button replaced that
    /// selection with a placeholder.
    /// </summary>
    public bool needClearSelection;

    public PlanetFactory factory;
    public DigitalSystem digitalSystem;
    public Player player;
    public GameData gameData;
    public PlanetData planet;

    /// <summary>
    /// -1 means no marker. Refresh returns early on it, and _OnUpdate forces it whenever the
    /// factory isn't on the local planet.
    /// </summary>
    public int _markerId;

    /// <summary>
    /// Thumbnail slot, 0 to 3, that OnSignalPickerReturn writes the picked icon into;
    /// OnThumbIconClick sets it.
    /// </summary>
    public int icon_picking_idx;

    public bool thumbLayoutIndexChangeEventLock;
    public bool levelIndexChangeEventLock;


    /// <summary>
    /// The setter keeps the width at 0 and changes only the content rect's height.
    /// </summary>
    public float contentHeight { get => contentRect.sizeDelta.y; set => contentRect.sizeDelta = new Vector2(0f, value); }


    public int markerId
    {
        get
        {
            return _markerId;
        }
        set
        {
            _markerId = value;
        }
    }

    /// <summary>
    /// True only when the bound planet is the local planet and a marker id of 0 or more is set;
    /// false while planet is null. Most edits take effect only in this state.
    /// </summary>
    public bool isLocal {
        get
        {
            if (planet == null) return false;
            return planet.id == GameMain.localPlanet.id && _markerId >= 0;
        }
    }

    public float planetNameTextWidthLimit;

    /// <summary>
    /// PatchString enforces both limits. The first counts estimated display lines, one for each
    /// started 20 characters; the second counts characters across all lines.
    /// </summary>
    public int lineLimit = 23;
    public int characterLimit = 280;

    public StringBuilder sb;


    /* --------- OVERRIDE --------- */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        sb = new StringBuilder(500);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        gameData = GameMain.data;

        UpdateTitle();

        SetupLevelCompItems();
        // The selection button starts at colour index 12. Sixteen preset entries are then created,
        // one for each even index from 0 to 30.
        colorSelectBtn.SetColor(12);
        for(int i=0; i<32; i+=2)
        {
            UIMarkerColorEntry entry = Instantiate(colorEntryPrefab);
            entry.Fill(i, colorEntrySelectedColor);
            entry.onColorClickEvent += OnPresetColorBtnClick;
            entry.onRightClickEvent += OnPresetColorBtnRightClick;
            entry.transform.SetParent(golorBtnGroup.transform);
            // Each entry sits in slot i/2. With colorEntryPadding 4, the entry for index 6 lands
            // at x = (24 + 4) * 3 = 84.
            entry.rectTransform.localPosition = new Vector3((24+ colorEntryPadding) * (i/2), 0f);
            colorEntries.Add(entry);
        }
        return true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        headerInputField.onValueChanged.AddListener(OnHeaderInputFieldValueChanged);
        headerInputField.onEndEdit.AddListener(OnHeaderInputFieldEndEdit);
        tagsInputField.onEndEdit.AddListener(OnTagsInputFieldEndEdit);
        contentInputField.onValueChanged.AddListener(OnContentInputFieldValueChanged);
        addToggleButton.onClick.AddListener(OnAddToggleButtonClick);
        addImageButton.onClick.AddListener(OnAddImageButtonClick);
        UIButton[] thumbButtons = { thumbIconButton0, thumbIconButton1, thumbIconButton2, thumbIconButton3 };
        for (int i = 0; i < 4; i++)
        {
            thumbButtons[i].data = i;
            thumbButtons[i].onClick.AddListener(OnThumbIconClick);
            thumbButtons[i].onRightClick.AddListener(OnThumbIconRightClick);
        }
        thumbLayoutCombo.onItemIndexChanged.AddListener(OnLayoutIndexChanged);
        levelCombo.onItemIndexChanged.AddListener(OnLevelIndexChanged);
        colorSelectBtn.button.onClick.AddListener(OnColorSelectBtnClick);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        headerInputField.onValueChanged.RemoveListener(OnHeaderInputFieldValueChanged);
        headerInputField.onEndEdit.RemoveListener(OnHeaderInputFieldEndEdit);
        tagsInputField.onEndEdit.RemoveListener(OnTagsInputFieldEndEdit);
        contentInputField.onValueChanged.RemoveListener(OnContentInputFieldValueChanged);
        addToggleButton.onClick.RemoveListener(OnAddToggleButtonClick);
        addImageButton.onClick.RemoveListener(OnAddImageButtonClick);
        UIButton[] thumbButtons = { thumbIconButton0, thumbIconButton1, thumbIconButton2, thumbIconButton3 };
        for (int i = 0; i < 4; i++)
        {
            thumbButtons[i].onClick.RemoveListener(OnThumbIconClick);
            thumbButtons[i].onRightClick.RemoveListener(OnThumbIconRightClick);
        }
        thumbLayoutCombo.onItemIndexChanged.RemoveListener(OnLayoutIndexChanged);
        levelCombo.onItemIndexChanged.RemoveListener(OnLevelIndexChanged);
        colorSelectBtn.button.onClick.RemoveListener(OnColorSelectBtnClick);
    }

    // The combos' index changes, unless a lock holds them.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLayoutIndexChanged(string item)
    {
        if (!thumbLayoutIndexChangeEventLock)
        {
            OnLayoutItemIndexChange();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLevelIndexChanged(string item)
    {
        if (!levelIndexChangeEventLock)
        {
            OnLevelItemIndexChange();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    /* 
     * Below are basic update intervals.
     * Basically once their outer logic.
     */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetData(int planetId, int entityId)
    {
        // A planetId of 0 selects the local planet's factory; any other id uses the factory of the
        // planet with that id.
        if (planetId != 0)
        {
            factory = gameData.galaxy.PlanetById(planetId).factory;
            digitalSystem = factory.digitalSystem;
        }
        else
        {
            factory = gameData.localPlanet.factory;
            digitalSystem = factory.digitalSystem;
        }
        // planet always follows the chosen factory, so isLocal depends on where the marker's
        // factory is, not on where the player stands.
        planet = factory.planet;
        player = gameData.mainPlayer;
        _markerId = entityId;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMarkerIdChange()
    {
        // if equal, we don't have to set value.
        markerId = _markerId;
        // Both flags defer caret placement and the parsed-text refresh to _OnLateUpdate, when the
        // new marker's content is already in place.
        refreshCaret = true;
        refreshToggle = true;

        // A local marker gets the header, content, toggle, image, layout and level controls
        // enabled; any other marker leaves them disabled.
        headerInputField.interactable = isLocal;
        contentInputField.enabled = isLocal;
        addToggleButton.button.interactable = isLocal;
        addImageButton.button.interactable = isLocal;
        thumbLayoutCombo.box.interactable = isLocal;
        levelCombo.box.interactable = isLocal;
        // Every marker switch clears and locks the thumbnail slots, so no icon from the previous
        // marker stays visible.
        thumbIconImage0.sprite = null;
        thumbIconImage1.sprite = null;
        thumbIconImage2.sprite = null;
        thumbIconImage3.sprite = null;
        thumbIconButton0.button.interactable = false;
        thumbIconButton1.button.interactable = false;
        thumbIconButton2.button.interactable = false;
        thumbIconButton3.button.interactable = false;
    }



    // hard to tell if it is bad that we have so many components in one inspector.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // normal input
        if(!masterWindow.global)
        {
            // Outside global mode, when the player leaves the marker's planet, the selection is
            // dropped and the inspector rebinds to the current local planet.
            if (player.planetId != planet.id)
            {
                markerId = -1;
                planet = gameData.localPlanet;
            }
        }

        // A factory that isn't on the local planet, or a missing marker, resets the id to -1.
        // Because the branch above may already have set -1, this also runs after it, and Refresh
        // then returns without drawing.
        if(factory.planetId != gameData.localPlanet.id || _markerId == -1)
        {
            planet = PlanetModelingManager.GetSameSystemPlanetById(factory.planetId);
            markerId = -1;
        }

        Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
        // execute input layout, because it happens to set contentHeight
        ProcessInput();

        // The caret is restored only after ProcessInput may have rewritten the text, so the stored
        // position applies to the final text.
        if (refreshCaret)
        {
            contentInputField.caretPosition = caretPosition;
            refreshCaret = false;
        }

        // The parsed text is refreshed last, so it sees any height that AjustContentSize set
        // during ProcessInput.
        if (refreshToggle)
        {
            parseableText.Refresh();
            refreshToggle = false;
        }

    }

    /* ------------------------------------------ */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateTitle()
    {
        // When no planet is bound, the previous name stays shown.
        if (planet != null)
            planetNameText.text = planet.displayName;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupLevelCompItems()
    {
        // Items are cleared first so repeated calls don't append to the old list.
        levelCombo.ClearItems();
        // Each string is split on spaces. Only the first string contains a space, so it yields two
        // items and the list ends with 20 entries. UpdateMarkerLevelAndColor stores the combo
        // index, not the text.
        var l = "New Since".Split(' ');
        var lv = "注意，背景开始变黑".Split(' ');
        var p = "启航·蛋壳计划".Split(' ');
        var lp = "注意，背景开始变黑".Split(' ');
        var mp = "请小心观测流程".Split(' ');
        var ry = "获得重大进展".Split(' ');
        var hp = "获得重大进展·血肉计划".Split(' ');
        var sh = "适应新环境开始戴上面具生活".Split(' ');
        var ph = "使用新技术掩蔽自己不被发现".Split(' ');
        var grl = "干涉星球其他生物的存续".Split(' ');
        var yky = "一些严重影响的干扰已经死掉".Split(' ');
        var tld = "给他们一点自由成长的空间".Split(' ');
        var cs = "帮助他们被太空看到".Split(' ');
        var si = "使适合成长的环境得到拓展".Split(' ');
        var dkc = "上来黑发撩逼".Split(' ');
        var xf = "星辰之许诺".Split(' ');
        var yah = "？？？".Split(' ');
        var oh = "?!?!!?!?".Split(' ');
        var jj = "基金计划进程会被释放".Split(' ');
        levelCombo.Items.AddRange(l);
        levelCombo.Items.AddRange(lv);
        levelCombo.Items.AddRange(p);
        levelCombo.Items.AddRange(lp);
        levelCombo.Items.AddRange(mp);
        levelCombo.Items.AddRange(ry);
        levelCombo.Items.AddRange(hp);
        levelCombo.Items.AddRange(sh);
        levelCombo.Items.AddRange(ph);
        levelCombo.Items.AddRange(grl);
        levelCombo.Items.AddRange(yky);
        levelCombo.Items.AddRange(tld);
        levelCombo.Items.AddRange(cs);
        levelCombo.Items.AddRange(si);
        levelCombo.Items.AddRange(dkc);
        levelCombo.Items.AddRange(xf);
        levelCombo.Items.AddRange(yah);
        levelCombo.Items.AddRange(oh);
        levelCombo.Items.AddRange(jj);

        levelCombo.box.UIEventSelectedIndex();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // this new check is useless, however it's still able to prevent uninitialized info shows.
        if (_markerId == -1 || planet == null)
            return;

        // Header
        if (headerInputField.text != headerInputField.textComponent.text)
        {
            // The label is copied into the text component and the placeholder only when they
            // differ, so unchanged frames do no text work.
            headerInputField.textComponent.text = headerInputField.text;
            headerNamePlaceholder.text = headerInputField.text;
        }

        // refresh icon set providing new icon.
        if (!isLocal)
        {
            // For a non-local marker, the id is offset by 1300 into the navigation indicator list;
            // for example, id 1305 reads indicatorAstroIds[5]. This path therefore needs a
            // non-local id of at least 1300.
            markerIconImage.sprite = EUIUtils.markerIconSprite[player.navigation.indicatorAstroIds[_markerId - 1300]];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ProcessInput()
    {
        // Work happens only for a local marker with pending input; otherwise the flag stays set
        // for a later frame.
        if (isLocal && needProcessInput)
        {
            // things that must change, or would break rest functions.
            string content = contentInputField.text;
            // PatchString returns true only when it shortened the text, so the field is reassigned
            // only then.
            if (PatchString(ref content))
            {
                contentInputField.text = content;
            }

            // Level and colour are pushed from the current combo and selection button on every
            // pass, not only when they changed.
            factory.digitalSystem.UpdateMarkerLevelAndColor(markerId, levelCombo.box.itemIndex, colorSelectBtn.index);

            // Sizing must run before SetMarkerInfo, because SetMarkerInfo stores the new input
            // height for the marker.
            AjustContentSize();

            factory.digitalSystem.SetMarkerInfo(markerId, contentInputFieldRect.sizeDelta.y, 0);
            EUIUtils.UpdateMarkerInfoByMarkerInspector(factory, this);

            // The selection is collapsed after the text was reassigned, which leaves the anchor
            // equal to the focus.
            if (needClearSelection)
            {
                contentInputField.selectionAnchorPosition = contentInputField.selectionFocusPosition;
                needClearSelection = false;
            }

            needProcessInput = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AjustContentSize()
    {
        contentInputField.ForceLabelUpdate();
        // ForceLabelUpdate refreshes the cached generator so lineCount matches the current text.
        // Each line adds 298/26 ≈ 11.46 units, so 26 lines give 298.
        contentInputFieldRect.sizeDelta = new Vector2(0, contentInputField.textComponent.cachedTextGenerator.lineCount * (298f / 26f));
        // The outer content rect gets the same height, and so does the parsed-text view.
        contentRect.sizeDelta = new Vector2(0, contentInputFieldRect.sizeDelta.y);
        // set thumbnail rect.
        parseableText.contentInputRectHeight = contentInputField.textComponent.cachedTextGenerator.lineCount * (298f / 26f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool PatchString(ref string content)
    {
        // Lines are split on NEW_LINE and counted as estimated display lines. A line of length len
        // adds len/20 + 1, so a 45-character line counts as 3.
        string[] array = content.Split(EUIUtils.NEW_LINE);
        int i = 0;
        int lineCount = 0, characterCount = 0;

        for (; i < array.Length; ++i)
        {
            // A line is kept only if fewer than lineLimit estimated lines come before it. The
            // check uses the count from before this line is added.
            int len = array[i].Length;

            // first, we limit total line count.
            if (lineCount + 1 > lineLimit) break;

            // calulate line count and character count
            lineCount += len / 20 + 1;
            // When the running total passes characterLimit, the current line is cut to what fits
            // and still kept, because i is incremented before the break. Example with a limit of
            // 280: line lengths of 200 and then 100 give a total of 300 at the second line, which
            // is cut to 100 + 280 - 300 = 80 characters.
            characterCount += len;

            // check if there is free characters space.
            if (characterCount > characterLimit)
            {
                array[i] = array[i].Substring(0, array[i].Length + characterLimit - characterCount);
                i++;
                break;
            }
        }

        // Lines from index i onward are dropped. When the loop ran through every line, i already
        // equals the length and nothing is removed.
        Array.Resize(ref array, Math.Min(i, array.Length));
        // The rejoined text is compared with the input, and content is replaced only when they
        // differ.
        string str = string.Join(EUIUtils.NEW_LINE, array);
        if (str != content)
        {
            content = str;
            return true;
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHeaderInputFieldValueChanged(string header)
    {
        // The placeholder mirrors the live header text while the user types.
        headerNamePlaceholder.text = headerInputField.text;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHeaderInputFieldEndEdit(string header)
    {
        // A local marker's label is compared with GetMarkerLabel, and any other marker's label
        // with the master window entry at MagicFlockOffset + markerId. In both cases a new label
        // is written to that entry, and the change is recorded under the player's current planet.
        if ((isLocal && !header.Equals(GetMarkerLabel(markerId))) || (!isLocal && !header.Equals(masterWindow.entries[EUIUtils.MagicFlockOffset+markerId].info.label)))
        {
            masterWindow.entries[EUIUtils.MagicFlockOffset + markerId].info.label = header;
            masterWindow.RecordMarkerChange(player.planetId, markerId);
            EUIUtils.UpdateMarkerInfoByMarkerInspector(factory, this);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTagsInputFieldEndEdit(string tags)
    {
        // Tags can be changed only on a local marker, and only a real difference is stored and
        // recorded.
        if (isLocal && !tags.Equals(GetMarkerTags(markerId)))
        {
            SetMarkerTags(markerId, tags);
            masterWindow.RecordMarkerChange(player.planetId, markerId);
            EUIUtils.UpdateMarkerInfoByMarkerInspector(factory, this);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnContentInputFieldValueChanged(string content)
    {
        // The lock lets code rewrite the text without scheduling another ProcessInput.
        if (onContentInputFieldValueChangedCallbackLock)
        {
            return;
        }
        // The actual work waits for ProcessInput in _OnLateUpdate.
        needProcessInput = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddToggleButtonClick(int data)
    {
        string contentInput = contentInputField.text;
        // The caret is read before any selection handling, so it is the insertion point when
        // nothing is selected.
        caretPosition = contentInputField.caretPosition;
        // left clean up old selection
        if (contentInputField.selectionAnchorPosition != contentInputField.selectionFocusPosition)
        {
            int min = Mathf.Min(contentInputField.selectionAnchorPosition, contentInputField.selectionFocusPosition);
            // anchor + focus - 2 * min equals the selection length. For anchor 7 and focus 3, four
            // characters are removed from index 3, and the insertion point moves to 3.
            int i = contentInputField.selectionAnchorPosition + contentInputField.selectionFocusPosition - 2 * min;
            contentInput = contentInput.Remove(min, i);
            needClearSelection = true;
            caretPosition = min;
        }

        // The four-character placeholder goes in at the insertion point, and the caret lands one
        // character in, right after the opening brace.
        contentInput = contentInput.Insert(caretPosition, "{[]}");
        caretPosition += 1;
        contentInputField.text = contentInput; // select all when click
        needProcessInput = true;
        // The caret is applied in _OnLateUpdate, after ProcessInput has trimmed and re-measured
        // the text.
        refreshCaret = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddImageButtonClick(int data)
    {
        caretPosition = contentInputField.caretPosition;
        string contentInput = contentInputField.text;
        if (contentInputField.selectionAnchorPosition != contentInputField.selectionFocusPosition)
        {
            int min = Mathf.Min(contentInputField.selectionAnchorPosition, contentInputField.selectionFocusPosition);
            int i = contentInputField.selectionAnchorPosition + contentInputField.selectionFocusPosition - 2 * min;
            contentInput = contentInput.Remove(min, i);
            needClearSelection = true;
            caretPosition = min;
        }

        // Two '#' marks are inserted with the caret between them; that is where
        // OnInputFieldSignalPickerReturn puts the picked signal id.
        contentInput = contentInput.Insert(caretPosition, "##");
        caretPosition += 1;
        contentInputField.text = contentInput; // select all when click
        needProcessInput = true;
        refreshCaret = true;

        // When the picker calls OnInputFieldSignalPickerReturn, the text already holds the
        // placeholder.
        UIRoot.instance.uiGame.signPicker.SetForce(0f, null, OnInputFieldSignalPickerReturn);
        // then marker update
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputFieldSignalPickerReturn(int signalId)
    {
        // Every return schedules ProcessInput, including a cancelled pick.
        needProcessInput = true;
        string contentInput = contentInputField.text;
        if (signalId != 0)
        {
            // For a picked id, the caret is read from the field and the id's digit string is
            // inserted there. With the text '##' and the caret at 1, the result is '#' + digits +
            // '#', and the caret moves past the digits.
            caretPosition = contentInputField.caretPosition;
            string str2 = signalId.ToGroupStringNoComma();
            if (contentInput.Length == 2 && caretPosition == 1)
            {
                contentInput = (contentInput[0] + str2 + contentInput[1]);
                caretPosition += str2.Length;
            }
            else
            {
                contentInput = contentInput.Insert(caretPosition, str2);
                caretPosition += str2.Length;
            }
            refreshCaret = true;

        }
        else
        {
            // A zero id inserts nothing; instead, the text near the caret is edited according to
            // where the '#' marks sit.
            if (contentInput[caretPosition] != '#')
            {
                caretPosition = contentInput.Remove(caretPosition, 1).Length;
                contentInput = contentInput.Remove(caretPosition, 1);

                refreshCaret = true;
            }
            else if (contentInput[caretPosition - 1] != '#')
            {
                caretPosition = contentInput.Remove(caretPosition - 1, 4).Length;
                contentInput = contentInput.Remove(caretPosition, 4);
                refreshCaret = true;
            }
            else
            {
                caretPosition = contentInput.Remove(caretPosition, 1).Length;
                contentInput = contentInput.Remove(caretPosition, 1);
                refreshCaret = true;
            }
        }
        contentInputField.text = contentInput;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThumbIconClick(int obj)
    {
        needProcessInput = true;
        // needProcessInput is already raised. icon_picking_idx records which of the four slots the
        // picker result will replace.
        UIRoot.instance.uiGame.signPicker.SetForce(0f, null, OnSignalPickerReturn);
        icon_picking_idx = obj;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnThumbIconRightClick(int data)
    {
        needProcessInput = true;
        // Icons below 0x4000 (16384) are plain signal ids and are shown directly. Higher ones map
        // back to a brush index, the inverse of the mapping in OnSignalPickerReturn.
        int icon = markerIconSet.itemIconIds[data];
        if (icon < 0x4000)
        {
            // signalTipNeedReset tracks whether ResetMarkerFromSignal is subscribed to the tip's
            // onReset, so the handler is removed only when present and added at most once.
            if (masterWindow.signalTipNeedReset)
            {
                UIIconSetTip iconSetTip = UIRoot.instance.uiGame.signPicker.iconSetTip;
                iconSetTip.onReset -= masterWindow.ResetMarkerFromSignal;
                masterWindow.signalTipNeedReset = false;
            }
            // -1 is stored as the preview id for plain signal icons.
            masterWindow.showMarkerFromSignalId = -1;
            UIRoot.instance.uiGame.signPicker.iconSetTip.Popup(Input.mousePosition, LDB.signals.IconSprite(icon));
        }
        else
        {
            // Example: icon 16389 gives brushIndex 1000 + 16389 - 16384 = 1005, the same id the
            // picker returned.
            int brushIndex = 1000 + icon - 16384;
            if (!masterWindow.signalTipNeedReset)
            {
                UIIconSetTip iconSetTip2 = UIRoot.instance.uiGame.signPicker.iconSetTip;
                iconSetTip2.onReset += masterWindow.ResetMarkerFromSignal;
                masterWindow.signalTipNeedReset = true;
            }
            PrefabDesc prefabDesc = masterWindow.brushPrefabDescPool[brushIndex];
            masterWindow.showMarkerFromSignalId = brushIndex;
            masterWindow.ShowMarkerFromSignal();
            UIRoot.instance.uiGame.signPicker.iconSetTip.Popup(Input.mousePosition, LDB.signals.IconSprite(prefabDesc.signalId));
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSignalPickerReturn(int signalId)
    {
        needProcessInput = true;
        // Ids above 1000 are shifted up by 16384 - 1000, so 1005 becomes 16389 and falls in the
        // range that OnThumbIconRightClick treats as a brush. Ids up to 1000 are stored unchanged.
        int iconId = ((signalId > 1000) ? (signalId + 16384 - 1000) : signalId);
        // Nothing is updated when the slot already holds this icon.
        if (markerIconSet.itemIconIds[icon_picking_idx] != iconId)
        {
            markerIconSet.itemIconIds[icon_picking_idx] = iconId;

            // immediately
            SetThumbnailSignals();
            markerIconButton.tips.tipText = "召唤师图标设置".Translate() + headerInputField.text;
            UpdateMarkerIconSet();
            refreshToggle = true;

        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetThumbnailLayout()
    {
        // 图标摆放区域4x1 宽度160
        SetIconRect(thumbIconImage0.transform as RectTransform, 0, 0, 3);
        // Image0 spans three extra cells (32 + 3 * 34 = 134 wide) starting at cell 0, and images 1
        // to 3 sit in cells 0 to 2 on top of it.
        SetIconRect(thumbIconImage1.transform as RectTransform, 0, 0, 0);
        SetIconRect(thumbIconImage2.transform as RectTransform, 1, 0, 0);
        SetIconRect(thumbIconImage3.transform as RectTransform, 2, 0, 0);

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIconsLayout()
    {
        // Each image gets its own one-cell slot, 0 to 3, in a single row.
        SetIconRect(thumbIconImage0.transform as RectTransform, 0, 0, 0);
        SetIconRect(thumbIconImage1.transform as RectTransform, 1, 0, 0);
        SetIconRect(thumbIconImage2.transform as RectTransform, 2, 0, 0);
        SetIconRect(thumbIconImage3.transform as RectTransform, 3, 0, 0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetIconRect(RectTransform rct, int x, int y, int w)
    {
        // Cells are 34 units apart with an offset of (8, 2), so cell (2, 1) sits at (76, -32). The
        // width grows by 34 for each extra cell, and the 0.8125 scale draws a 32-unit icon at 26.
        rct.localPosition = new Vector3(34 * x + 8, -34 * y + 2);
        rct.sizeDelta = new Vector2(32 + 34 * w, 32); // interval 34, width x 
        rct.localScale = new Vector3(0.8125f, 0.8125f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetImageIcon(Image image, int icon)
    {
        // The sprite is assigned only when it differs from the one for this icon id.
        if (image.sprite != markerIconSet.IconSpriteByIconId(icon))
            image.sprite = markerIconSet.IconSpriteByIconId(icon);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLayoutItemIndexChange()
    {
        // Layout changes apply only to a local marker: the thumbnails and the icon set are
        // rewritten, and the parsed text is refreshed.
        if (isLocal)
        {
            SetThumbnailSignals();
            UpdateMarkerIconSet();
            refreshToggle = true;
        }
    }


    /* 动态调整会导致原本的事件冲突 */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLevelItemIndexChange()
    {
        // A local marker gets the level and the current colour written at once; for other markers
        // the change is only recorded under the player's planet.
        if (isLocal)
        {
            factory.digitalSystem.UpdateMarkerLevelAndColor(markerId, levelCombo.box.itemIndex, colorSelectBtn.index);
        }
        else
        {
            masterWindow.RecordMarkerChange(player.planetId, markerId);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPresetColorBtnClick(int _color)
    {
        // The selection button is updated first, so later reads of colorSelectBtn.index see the
        // new colour.
        colorSelectBtn.SetColor(_color);
        if (isLocal)
        {
            factory.digitalSystem.UpdateMarkerLevelAndColor(markerId, levelCombo.box.itemIndex, _color);
        }
        else
        {
            masterWindow.RecordMarkerChange(player.planetId, markerId);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPresetColorBtnRightClick(int _color)
    {
        // A right click opens the full colour picker seeded with that preset, and its result goes
        // through OnColorPanelPickerReturn.
        UIRoot.instance.uiGame.colorPicker.SetForce(_color, OnColorPanelPickerReturn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnColorSelectBtnClick(int obj)
    {
        if (isLocal)
        {
            // Only a local marker's colour can be edited from the selection button.
            UIRoot.instance.uiGame.colorPicker.SetForce(colorSelectBtn.index, OnColorPanelPickerReturn);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnColorPanelPickerReturn(int colorIndex)
    {
        // The selection button shows the picked colour even for a non-local marker, where the
        // change is only recorded.
        colorSelectBtn.SetColor(colorIndex);
        if (isLocal)
        {
            factory.digitalSystem.UpdateMarkerLevelAndColor(markerId, levelCombo.box.itemIndex, colorIndex);
        }
        else
        {
            masterWindow.RecordMarkerChange(player.planetId, markerId);
        }

    }

}
