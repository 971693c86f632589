/*
 * Shows the player's package in a grid sized to the delivery package, and lets the selected slot's
 * require and recycle counts be edited in a setting panel with a two-sided count slider. Opening
 * binds the panel to the player's delivery package. Each update points the grid at the player's
 * package, classifies the slider button's position, checks whether it sits on a marker bar, and
 * then snaps or clamps it. The edited values live in setting_requirecnt and setting_recyclecnt
 * between selectIndex, RefreshCountSlider and ApplySettingPanel. Only ApplySettingPanel writes
 * them back, clamped, into the package grid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerDeliveryPanel : ManualBehaviour
{
    public UIGame uiGame;
    /// <summary>
    /// Grid that shows the package cells. Its cellContainer parents the pooled delivery items,
    /// FreeDeliveryBox empties its cells, and _OnRegEvent and _OnUnregEvent attach and detach its
    /// change events.
    /// </summary>
    [SerializeField] public UIStorageGrid deliveryBox;
    /// <summary>
    /// Template cloned once per package slot by RefreshDeliveryItemPool.
    /// </summary>
    [SerializeField] public UIDeliveryItem deliveryItemPrefab;
    [SerializeField] public UIToggle deliveryToggle;

    [Header("Setting Panel")]
    [SerializeField] public RectTransform settingPanelGroup;
    [SerializeField] public UIButton itemButton;
    [SerializeField] public Image itemImage;
    /// <summary>
    /// The button's anchoredPosition.x is the slider's real state. DetermineCountSliderState
    /// classifies it, CalculateNearestBar compares it to the bars, and UpdateStateTip snaps it. Its
    /// absolute value also widens the state tip panel and sets the button's own width.
    /// </summary>
    [SerializeField] public UIButton countSliderBtn;
    [SerializeField] public Slider countSlider;
    [SerializeField] public Image requireBarImage;
    [SerializeField] public Image recycleBarImage;
    [SerializeField] public Image requireMidBarImage;
    [SerializeField] public Image recycleMidBarImage;
    [SerializeField] public Image requireMidUpArrowImage;
    [SerializeField] public Image recycleMidUpArrowImage;
    [SerializeField] public Image midBarImage;
    [SerializeField] public Image midUpArrowImage;
    /// <summary>
    /// RefreshCountSlider moves this horizontally by the net ratio times half of stateTipMinWidth.
    /// A positive x means the require side dominates and a negative x means the recycle side does.
    /// </summary>
    [SerializeField] public RectTransform fillRt;
    [SerializeField] public RectTransform requireBarRt; // red line on top of super sliders
    [SerializeField] public RectTransform recycleBarRt; // blue line on top of super sliders
    [SerializeField] public RectTransform requireMidBarRt; // red line in the middle of super sliders
    [SerializeField] public RectTransform recycleMidBarRt; // blue line in the middle of super sliders
    /// <summary>
    /// Moved only in the equal-counts case of RefreshCountSlider and in ResetStateTip, but
    /// CalculateNearestBar always includes it among the five snap targets.
    /// </summary>
    [SerializeField] public RectTransform midBarRt; // for extreme slider cases
    [SerializeField] public Text requireCountText;
    [SerializeField] public Text recycleCountText;
    /// <summary>
    /// RefreshCountSlider gives the highlight colors to whichever side (require or recycle)
    /// dominates and the normal colors to the other side. It uses the disable colors for the mid
    /// bars and count texts when both counts are equal.
    /// </summary>
    [SerializeField] public Color requireNormalColor;
    [SerializeField] public Color requireHighlightColor;
    [SerializeField] public Color recycleNormalColor;
    [SerializeField] public Color recycleHighlightColor;
    [SerializeField] public Color midBarDisableColor;
    [SerializeField] public Color midBarNormalColor;
    [SerializeField] public Color midBarHighlightColor;
    [SerializeField] public Color midUpArrowNormalColor;
    [SerializeField] public Color midUpArrowHighlightColor;
    [SerializeField] public Color countTextDisableColor;
    [SerializeField] public Color countTextNormalColor;
    [SerializeField] public Color countTextRequireColor;
    [SerializeField] public Color countTextRecycleColor;

    [Header("State Tip")]
    [SerializeField] public RectTransform stateTipPanel;
    [SerializeField] public RectTransform midClickTipRt;
    [SerializeField] public Text stateTitleText;
    [SerializeField] public Text stateFailureText;
    [SerializeField] public Text stateCountText;
    [SerializeField] public Text stateAvailableCountText;
    [SerializeField] public RectTransform stateCountGroupTrans;
    [SerializeField] public RectTransform availableCountTrans;
    [SerializeField] public Color deliveringTipColor;
    [SerializeField] public Color recyclingTipColor;
    [SerializeField] public Color waitDeliveryTipColor;

    public float tipDelayTime;

    public UIItemTip itemTip;

    /// <summary>
    /// Holds one item instance per deliveryPackage.maxSize slot. The whole pool is rebuilt by
    /// RefreshDeliveryItemPool and destroyed in _OnDestroy.
    /// </summary>
    public UIDeliveryItem[] deliveryItemPool;
    // 下方5*n储存箱
    public GameData gameData;
    public GameHistoryData history;
    public PlanetFactory factory;
    public Player player;
    public DeliveryPackage deliveryPackage;
    /// <summary>
    /// _OnInit and OnDeliveryPackageSizeChanged set this to true; this class only ever sets it to
    /// true.
    /// </summary>
    public bool packageSizeChanged;

    public int[] _index_player2box;


    // 已经确保方向2个映射都有了
    public int[] _index_box2player;

    /// <summary>
    /// OpenSettingPanel fetches this from the factory storage pool using the mecha's logistic
    /// storage id, and _OnFree drops it.
    /// </summary>
    public StorageComponent deliveryStorage;
    /// <summary>
    /// A value of -1 means no slot is selected, and DetermineCountSliderState treats any negative
    /// value as no slider. ApplySettingPanel, OnDeliveryToggleChange and RefreshCountSlider index
    /// deliveryPackage.grids with it directly, so they need a valid selection.
    /// </summary>
    public int _selectIndex = -1;
    public int _hoverIndex = -1;
    int wu;

    /// <summary>
    /// Captured from the tip panel's initial width in _OnCreate. Half of it is the slider travel
    /// that represents one full stack, and it is also the bound for the Entering and Pressing
    /// states.
    /// </summary>
    public float stateTipMinWidth;

    /// <summary>
    /// Setting the index loads the slot's icon and its two counts into the setting fields, then
    /// pushes them to the UI. The backing field is assigned first because SettingPanelValueToUI
    /// reads selectIndex back.
    /// </summary>
    public int selectIndex
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _selectIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _selectIndex = value;
            itemImage.sprite = LDB.items.Select(deliveryPackage.grids[value].itemId).iconSprite; // 不允许一个不存在的选择
            // Because the counts are copied into the setting fields, edits stay local until
            // ApplySettingPanel writes them back.
            setting_requirecnt = deliveryPackage.grids[value].requireCount;
            setting_recyclecnt = deliveryPackage.grids[value].recycleCount;
            SettingPanelValueToUI();
        }
    }
    /// <summary>
    /// Writes wrap into the grid's cell count, which is colCount times 5 rows. Any negative value
    /// collapses to -1. For example, with 10 columns an index of 53 becomes 3.
    /// </summary>
    public int hoverIndex
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _hoverIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            if (value < 0)
            {
                _hoverIndex = -1;
            }
            else
            {
                _hoverIndex = value % (deliveryBox.colCount * 5);
            }
        }
    }

    /// <summary>
    /// Unlike hoverIndex, this writes the raw value with no wrapping or negative handling.
    /// </summary>
    public int hoverIndexAbsolute
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _hoverIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            _hoverIndex = value;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
        RefreshDeliveryItemPool();
        // The width is read before anything resizes the tip panel, so it stays the baseline that
        // RefreshCountSlider and ResetStateTip grow from.
        stateTipMinWidth = stateTipPanel.sizeDelta.x;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
        // Destroys every pooled item's GameObject and then nulls the array entries, so no stale
        // references remain after destruction.
        for (int i = deliveryItemPool.Length - 1; i > -1; i--)
        {
            Destroy(deliveryItemPool[i].gameObject);
        }
        Array.Clear(deliveryItemPool, 0, deliveryItemPool.Length);
        deliveryPackage = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        history = GameMain.history;
        // Marks the size as changed and clears both selection and hover so no earlier slot is
        // assumed valid.
        packageSizeChanged = true;
        _selectIndex = -1;
        _hoverIndex = -1;
        // With a non-null proto, OnItemPickerReturn just hides the setting panel. With null, it
        // also logs a warning.
        OnItemPickerReturn(LDB.items.Select(LDB.items.deliveryPackId));
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        // FreeDeliveryBox reads deliveryPackage.maxSize, so the package must still be assigned
        // when freeing.
        FreeDeliveryBox();
        deliveryStorage = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshDeliveryItemPool()
    {
        for (int i = deliveryItemPool.Length - 1; i > -1; i--)
        {
            Destroy(deliveryItemPool[i].gameObject);
        }
        Array.Clear(deliveryItemPool, 0, deliveryItemPool.Length);
        // The pool is sized to the package's current maximum. For example, a maxSize of 30 yields
        // 30 instances under the grid's cell container.
        deliveryItemPool = new UIDeliveryItem[deliveryPackage.maxSize];
        for (int i = deliveryPackage.maxSize - 1; i > -1; i--)
        {
            deliveryItemPool[i] = Instantiate(deliveryItemPrefab, deliveryBox.cellContainer);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        // Every subscription here has a matching removal in _OnUnregEvent. The static
        // onPackageSizeChanged delegate holds a reference to this panel until it is removed.
        DeliveryPackage.onPackageSizeChanged += OnDeliveryPackageSizeChanged;
        deliveryBox.onManualDeliveryContentChange += OnManualDeliveryContentChange;
        deliveryBox.onDeliveryBoxChange += OnDeliveryBoxChange;
        deliveryBox.beforeDeliveryBoxManualChange += BeforeDeliveryBoxManualChange;
        deliveryToggle.onValueChanged += OnDeliveryToggleChange;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        DeliveryPackage.onPackageSizeChanged -= OnDeliveryPackageSizeChanged;
        deliveryBox.onManualDeliveryContentChange -= OnManualDeliveryContentChange;
        deliveryBox.onDeliveryBoxChange -= OnDeliveryBoxChange;
        deliveryBox.beforeDeliveryBoxManualChange -= BeforeDeliveryBoxManualChange;
        deliveryToggle.onValueChanged -= OnDeliveryToggleChange;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        deliveryBox.BeforeOpen();
        StyleSelect.PlayClick();
        // localPlanet is set before DetermineRelative so that relative positions are computed for
        // the factory's planet. deliveryPackage is bound last, and the other methods read it from
        // here on.
        gameData.localPlanet = factory.planet;
        gameData.DetermineRelative();
        deliveryPackage = player.deliveryPackage;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        // Hiding the setting panel makes the next UpdateStateTip take its reset branch.
        settingPanelGroup.gameObject.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // The order matters: UpdateStateTip reads countSliderState and nearestBar as they were
        // computed earlier in this same update.
        gameData.DetermineRelative();
        DetermineVisible();
        DetermineCountSliderState();
        CalculateNearestBar();
        UpdateStateTip();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
        deliveryBox.UpdateFromPlayerPackageState();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DetermineVisible()
    {
        // When the player has no package, the grid keeps whatever storage and drag settings it had
        // before.
        if (player.package == null)
            return;
        deliveryBox.storage = player.package;
        deliveryBox.onlyShowPriority = false;
        deliveryBox.allowManualDrag = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FreeDeliveryBox()
    {
        // Walks every slot index up to maxSize and clears the cell content, then detaches storage
        // and turns off dragging.
        for (int i = deliveryPackage.maxSize - 1; i > -1; i--)
        {
            deliveryBox.cells[i].content = null;
        }
        deliveryBox.storage = null;
        deliveryBox.allowManualDrag = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SyncDeliveryStorage()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnManualDeliveryContentChange()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDeliveryBoxChange()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BeforeDeliveryBoxManualChange()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDeliveryPackageSizeChanged()
    {
        // Only ever raises the flag; a flag that is already set is left as it is.
        if (!packageSizeChanged)
        {
            packageSizeChanged = true;
        }
    }

    /// <summary>
    /// Lays the grid out for maxSize values of 50, 40, 30, 20 or 10, using maxSize / 5 columns so
    /// there are always 5 rows of 40-unit cells. Any other size leaves every rect untouched. The
    /// grid shifts right by 4 units for every slot below 50, so for 40 slots it has 8 columns,
    /// width 320 + 302 = 622, height 206, and anchor x 212.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshInventoryRectTransformSize()
    {
        void Do(UIStorageGrid grid)
        {
            // The tile rect in the shared tip panel follows the grid's column count. For 50 slots
            // it sits at x 186 with width 590.
            switch (deliveryPackage.maxSize)
            {
                case 50:
                    grid.SetColumns(10);
                    grid.rectTrans.sizeDelta = new Vector2(320f + 20f + 270f + 6f, 40 * 5 + 6);
                    RectTransform tile = uiGame.tipPanel.tip.tileRt;
                    tile.anchoredPosition = new Vector2(166f + 20, -12f);
                    tile.sizeDelta = new Vector2(320f + 270f, tile.sizeDelta.y);
                    break;
                case 40:
                    grid.SetColumns(8);
                    grid.rectTrans.sizeDelta = new Vector2(40 * 8 + 6 + 20 + 270f + 6f, 40 * 5 + 6);
                    RectTransform tile1 = uiGame.tipPanel.tip.tileRt;
                    tile1.anchoredPosition = new Vector2(166 - 40f + 20, -12f);
                    tile1.sizeDelta = new Vector2(320f - 80f + 260f, tile1.sizeDelta.y);
                    break;
                case 30:
                    grid.SetColumns(6);
                    grid.rectTrans.sizeDelta = new Vector2(40 * 6 + 6 + 20 + 270f + 6f, 40 * 5 + 6);
                    RectTransform tile2 = uiGame.tipPanel.tip.tileRt;
                    tile2.anchoredPosition = new Vector2(166 - 80f + 20, -12f);
                    tile2.sizeDelta = new Vector2(320 - 160f + 280f, tile2.sizeDelta.y);
                    break;
                case 20:
                    grid.SetColumns(4);
                    grid.rectTrans.sizeDelta = new Vector2(40 * 4 + 6 + 20 + 270f + 6f, 40 * 5 + 6);
                    RectTransform tile3 = uiGame.tipPanel.tip.tileRt;
                    tile3.anchoredPosition = new Vector2(166 - 120f + 20, -12f);
                    tile3.sizeDelta = new Vector2(320 - 240f + 300f, tile3.sizeDelta.y);
                    break;
                case 10:
                    grid.SetColumns(2);
                    grid.rectTrans.sizeDelta = new Vector2(40 * 2 + 6 + 20 + 270f + 6f, 40 * 5 + 6);
                    RectTransform tile4 = uiGame.tipPanel.tip.tileRt;
                    tile4.anchoredPosition = new Vector2(166 - 160f + 20, -12f);
                    tile4.sizeDelta = new Vector2(320 - 320f + 320f, tile4.sizeDelta.y);
                    break;
            }
            // The state tip slides right as the grid narrows: x is -255, -55, 45, 105 and 145 for
            // sizes 50 down to 10.
            switch (deliveryPackage.maxSize)
            {
                case 50:
                    stateTipPanel.anchoredPosition = new Vector2(-240f - 15, 0f);
                    break;
                case 40:
                    stateTipPanel.anchoredPosition = new Vector2(-40f - 15, 0f);
                    break;
                case 30:
                    stateTipPanel.anchoredPosition = new Vector2(60f - 15, 0f);
                    break;
                case 20:
                    stateTipPanel.anchoredPosition = new Vector2(120f - 15, 0f);
                    break;
                case 10:
                    stateTipPanel.anchoredPosition = new Vector2(160f - 15, 0f);
                    break;
            }
            // The setting panel is pinned 220 left of and 40 below the state tip. For example, the
            // tip at (-55, 0) puts the panel at (-275, -40).
            settingPanelGroup.anchoredPosition = stateTipPanel.anchoredPosition - new Vector2(220f, 40f);
        }

        switch (deliveryPackage.maxSize)
        {
            case 50:
                Do(deliveryBox);
                deliveryBox.rectTrans.anchoredPosition = new Vector2(172, -18f);
                break;
            case 40:
                Do(deliveryBox);
                deliveryBox.rectTrans.anchoredPosition = new Vector2(172 + 40, -18f);
                break;
            case 30:
                Do(deliveryBox);
                deliveryBox.rectTrans.anchoredPosition = new Vector2(172 + 80, -18f);
                break;
            case 20:
                Do(deliveryBox);
                deliveryBox.rectTrans.anchoredPosition = new Vector2(172 + 120, -18f);
                break;
            case 10:
                Do(deliveryBox);
                deliveryBox.rectTrans.anchoredPosition = new Vector2(172 + 160, -18f);
                break;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnApplicationFocus(bool focus)
    {
    }

    //Setting Panel
    public int setting_requirecnt;
    /// <summary>
    /// setting_requirecnt and this field are the working copies edited by the setting panel. They
    /// are loaded by selectIndex and OnDeliveryToggleChange, and committed only by
    /// ApplySettingPanel.
    /// </summary>
    public int setting_recyclecnt;
    public int setting_requirecnt_display
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return setting_requirecnt;
        }
    }
    /// <summary>
    /// SettingPanelValueToUI indexes grids through selectIndex, so a slot must be selected before
    /// the panel opens. The panel is shown only after the storage is fetched and dragging is
    /// enabled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OpenSettingPanel()
    {
        SettingPanelValueToUI();
        deliveryStorage = factory.factoryStorage.storagePool[player.mecha.thisLogisticStorageId];
        deliveryStorage.allowManualDrag = true;
        settingPanelGroup.gameObject.SetActive(true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ApplySettingPanel()
    {
        // Both counts are clamped to [0, StackSize × stackSizeRate], truncated to int. For
        // example, with StackSize 100 and rate 2.5, a request of 300 becomes 250 and -5 becomes 0.
        deliveryPackage.grids[_selectIndex].requireCount = Mathf.Clamp(setting_requirecnt, 0, (int)(LDB.items.Select(deliveryPackage.grids[_selectIndex].itemId).StackSize * deliveryPackage.stackSizeRate));
        deliveryPackage.grids[_selectIndex].recycleCount = Mathf.Clamp(setting_recyclecnt, 0, (int)(LDB.items.Select(deliveryPackage.grids[_selectIndex].itemId).StackSize * deliveryPackage.stackSizeRate));
        // Runs after both counts are written, so the package rebuilds its index map and storage
        // from the final values.
        deliveryPackage.RefreshIndexMapAndStorage();
        settingPanelGroup.gameObject.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AbortSettingPanel()
    {
        settingPanelGroup.gameObject.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnItemPickerReturn(ItemProto itemProto)
    {
        // Both paths end with the setting panel hidden; a null proto only adds a warning.
        if (itemProto == null)
        {
            Debug.LogWarning("Invalid item type !");
            settingPanelGroup.gameObject.SetActive(false);
            return;
        }
        AbortSettingPanel();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SettingPanelValueToUI()
    {
        requireCountText.text = setting_requirecnt.ToString("d");
        recycleCountText.text = setting_recyclecnt.ToString("d");
        // Reads the selectIndex property, so the failure state and title come from the currently
        // selected grid.
        StateTipValueToUI(selectIndex, deliveryPackage.grids[selectIndex].failureState);
        RefreshCountSlider();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SettingPanelUIToValue()
    {
        // Parses the count texts back into the setting fields. Text that is not a plain integer
        // yields 0.
        if (!int.TryParse(this.requireCountText.text, out setting_requirecnt))
        {
            setting_requirecnt = 0;
        }
        if (!int.TryParse(this.recycleCountText.text, out setting_recyclecnt))
        {
            setting_recyclecnt = 0;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DetermineCountSliderState()
    {
        // With no selection or no package, there is no slider state.
        if (_selectIndex < 0 || deliveryPackage is null)
        {
            countSliderState = ECountSliderState.None;
            return;
        }
        // The button counts as engaged while |x| is within half the minimum width. The first frame
        // in range gives Entering, later frames give Pressing, and leaving the range resets to
        // None. For example, with a minimum width of 200, x = 80 is in range.
        if (Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x) <= 0.5f * stateTipMinWidth)
        {
            if (countSliderState == ECountSliderState.None)
            {
                countSliderState = ECountSliderState.Entering;
            }
            else
            {
                countSliderState = ECountSliderState.Pressing;
            }
        }
        else
        {
            countSliderState = ECountSliderState.None;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDeliveryToggleChange(bool isOn)
    {
        // Turning the toggle on keeps the slot's require count and zeroes recycling. Turning it
        // off keeps recycling and zeroes require. The result is applied at once, which also hides
        // the setting panel.
        setting_requirecnt = isOn ? deliveryPackage.grids[_selectIndex].requireCount : 0;
        setting_recyclecnt = isOn ? 0 : deliveryPackage.grids[_selectIndex].recycleCount;
        RefreshCountSlider();
        ApplySettingPanel();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CalculateNearestBar()
    {
        // While the setting panel is hidden, nearestBar keeps its last value.
        if (!settingPanelGroup.gameObject.activeInHierarchy)
        {
            return;
        }
        Vector2 curPos = countSliderBtn.rectTrans.anchoredPosition;
        float rc = Mathf.Abs(curPos.x - requireBarRt.anchoredPosition.x);
        float rcm = Mathf.Abs(curPos.x - requireMidBarRt.anchoredPosition.x);
        float bm = Mathf.Abs(curPos.x - midBarRt.anchoredPosition.x);
        float rcc = Mathf.Abs(curPos.x - recycleBarRt.anchoredPosition.x);
        float rcmc = Mathf.Abs(curPos.x - recycleMidBarRt.anchoredPosition.x);
        // The button counts as sitting on a bar when it is within 0.1 units of any of the five bar
        // positions.
        if (rc < 0.1f || rcm < 0.1f || bm < 0.1f || rcc < 0.1f || rcmc < 0.1f)
        {
            nearestBar = true;
        }
        else
        {
            nearestBar = false;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshCountSlider()
    {
        countSliderBtn.UpdateDisableState();

        if (!countSlider.interactable) // 禁用状态下继续求还是会占用资源。所以在此完成禁用和有效的分流控制。
            return;

        // A full stack (StackSize × stackSizeRate) maps to half of the minimum tip width.
        float halfWidth = 0.5f * stateTipMinWidth;

        // There are four layouts: recycle-only-zero, require-zero, equal counts, and mixed. Each
        // early branch returns so only one layout is applied.
        if ((float)setting_recyclecnt <= 0f)
        {
            // The panel width is ceil(minWidth + |slider x|). It is 150 tall in the one-sided
            // cases and 90 tall otherwise.
            stateTipPanel.sizeDelta = new Vector2(Mathf.Ceil(stateTipMinWidth + Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x)), 150f);
            float origin = 0f;
            // For example, require 50 with StackSize 100 and rate 1 gives 0.5, so with halfWidth
            // 100 the fill sits at x 50.
            float requireRatio = (float)setting_requirecnt / ((float)LDB.items.Select(this.deliveryPackage.grids[this._selectIndex].itemId).StackSize * this.deliveryPackage.stackSizeRate);
            this.requireBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.requireMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.fillRt.anchoredPosition = new Vector2(requireRatio * halfWidth, 0f);
            this.requireMidBarImage.color = this.requireHighlightColor;
            this.requireMidUpArrowImage.color = this.requireHighlightColor;
            this.recycleMidBarImage.color = this.recycleNormalColor;
            this.recycleMidUpArrowImage.color = this.recycleNormalColor;
            this.midBarImage.color = this.midBarNormalColor;
            this.midUpArrowImage.color = this.midUpArrowNormalColor;
            this.requireCountText.color = this.countTextRequireColor;
            this.recycleCountText.color = this.countTextNormalColor;
            return;
        }
        if ((float)setting_requirecnt <= 0f)
        {
            stateTipPanel.sizeDelta = new Vector2(Mathf.Ceil(stateTipMinWidth + Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x)), 150f);
            float origin = 0f;
            float recycleRatio = (float)setting_recyclecnt / ((float)LDB.items.Select(this.deliveryPackage.grids[this._selectIndex].itemId).StackSize * this.deliveryPackage.stackSizeRate);
            this.requireBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.requireMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            // Recycling is drawn to the left, so the fill offset is negated.
            this.fillRt.anchoredPosition = new Vector2(-1f * recycleRatio * halfWidth, 0f);
            this.requireMidBarImage.color = this.requireNormalColor;
            this.requireMidUpArrowImage.color = this.requireNormalColor;
            this.recycleMidBarImage.color = this.recycleHighlightColor;
            this.recycleMidUpArrowImage.color = this.recycleHighlightColor;
            this.midBarImage.color = this.midBarNormalColor;
            this.midUpArrowImage.color = this.midUpArrowNormalColor;
            this.requireCountText.color = this.countTextNormalColor;
            this.recycleCountText.color = this.countTextRecycleColor;
            return;
        }
        // With equal nonzero counts, the net is zero, both mid bars and both texts take the
        // disable color, and only the centre bar stays normal.
        if ((float)(setting_requirecnt - setting_recyclecnt) == 0f)
        {
            stateTipPanel.sizeDelta = new Vector2(Mathf.Ceil(stateTipMinWidth + Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x)), 90f);
            float midPos = 0f;
            float origin = 0f;
            float requireRatio = (float)setting_requirecnt / ((float)LDB.items.Select(this.deliveryPackage.grids[this._selectIndex].itemId).StackSize * this.deliveryPackage.stackSizeRate);
            this.requireBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.requireMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.recycleMidBarRt.anchoredPosition = new Vector2(origin, 0f);
            this.midBarRt.anchoredPosition = new Vector2(midPos, 0f);
            this.fillRt.anchoredPosition = new Vector2(requireRatio * halfWidth, 0f);
            this.requireMidBarImage.color = this.midBarDisableColor;
            this.recycleMidBarImage.color = this.midBarDisableColor;
            this.requireMidUpArrowImage.color = this.midBarDisableColor;
            this.recycleMidUpArrowImage.color = this.midBarDisableColor;
            this.midBarImage.color = this.midBarNormalColor;
            this.midUpArrowImage.color = this.midUpArrowNormalColor;
            this.requireCountText.color = this.countTextDisableColor;
            this.recycleCountText.color = this.countTextDisableColor;
            return;
        }
        stateTipPanel.sizeDelta = new Vector2(Mathf.Ceil(stateTipMinWidth + Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x)), 90f);
        float requireRate = (float)setting_requirecnt / ((float)LDB.items.Select(this.deliveryPackage.grids[this._selectIndex].itemId).StackSize * this.deliveryPackage.stackSizeRate);
        float recycleRate = (float)setting_recyclecnt / ((float)LDB.items.Select(this.deliveryPackage.grids[this._selectIndex].itemId).StackSize * this.deliveryPackage.stackSizeRate);
        // The bars are 30 tall and their widths are ceil(rate × halfWidth). For example, rates 0.6
        // and 0.2 with halfWidth 100 give widths 60 and 20, and the fill lands at floor(0.4 × 100)
        // = 40.
        Vector2 requireSize = new Vector2(Mathf.Ceil(requireRate * halfWidth), 90 - 60);
        this.requireBarRt.sizeDelta = requireSize;
        Vector2 recycleSize = new Vector2(Mathf.Ceil(recycleRate * halfWidth), 90 - 60);
        this.recycleBarRt.sizeDelta = recycleSize;
        // Equal rates already returned above, so this test only decides which side dominates. The
        // require bar sits above at y 30 and the recycle bar below at y -30.
        if (requireRate > recycleRate)
        {
            this.requireBarRt.anchoredPosition = new Vector2(0, 30f);
            this.recycleBarRt.anchoredPosition = new Vector2(0, -30f);
            this.requireMidBarRt.anchoredPosition = new Vector2(requireSize.x / 2f, 0f);
            this.recycleMidBarRt.anchoredPosition = new Vector2(-recycleSize.x / 2f, 0f);
            this.requireMidBarImage.color = this.requireHighlightColor;
            this.recycleMidBarImage.color = this.recycleNormalColor;
            this.requireMidUpArrowImage.color = this.requireHighlightColor;
            this.recycleMidUpArrowImage.color = this.recycleNormalColor;
            this.midBarImage.color = this.midBarNormalColor;
            this.midUpArrowImage.color = this.midUpArrowNormalColor;
            this.requireCountText.color = this.countTextRequireColor;
            this.recycleCountText.color = this.countTextNormalColor;
            this.fillRt.anchoredPosition = new Vector2(Mathf.Floor((requireRate - recycleRate) * halfWidth), 0f);
            return;
        }
        // In this branch recycling dominates, so the mid-bar signs flip and the fill offset comes
        // out negative.
        this.requireBarRt.anchoredPosition = new Vector2(0, 30f);
        this.recycleBarRt.anchoredPosition = new Vector2(0, -30f);
        this.requireMidBarRt.anchoredPosition = new Vector2(-requireSize.x / 2f, 0f);
        this.recycleMidBarRt.anchoredPosition = new Vector2(recycleSize.x / 2f, 0f);
        this.requireMidBarImage.color = this.requireNormalColor;
        this.recycleMidBarImage.color = this.recycleHighlightColor;
        this.requireMidUpArrowImage.color = this.requireNormalColor;
        this.recycleMidUpArrowImage.color = this.recycleHighlightColor;
        this.midBarImage.color = this.midBarNormalColor;
        this.midUpArrowImage.color = this.midUpArrowNormalColor;
        this.requireCountText.color = this.countTextNormalColor;
        this.recycleCountText.color = this.countTextRecycleColor;
        this.fillRt.anchoredPosition = new Vector2(Mathf.Floor((requireRate - recycleRate) * halfWidth), 0f);
    }

    public struct Pair
    {
        public int dispenserId;
        public int gridIndex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Pair(int _dispenserId, int _gridIndex)
        {
            dispenserId = _dispenserId;
            gridIndex = _gridIndex;
        }
    }

    public enum ECountSliderState // 行为描述：仅鼠标指向滑块
    {
        None,
        Entering,
        Pressing
    }
    public ECountSliderState countSliderState;
    /// <summary>
    /// CalculateNearestBar writes this. When it is true, UpdateStateTip leaves the slider where it
    /// is, and RoundedOwnPos changes its target formula.
    /// </summary>
    public bool nearestBar;

    // State panel
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void StateTipValueToUI(int index, EDeliveryFailureState failureState)
    {
        // The failure text is always refreshed. The title shows dashes for index -1 and the slot's
        // item name otherwise.
        stateFailureText.text = failureState.GetText();
        if (index == -1)
        {
            stateTitleText.text = "------";
        }
        else
        {
            int itemId = deliveryPackage.grids[index].itemId;
            stateTitleText.text = LDB.items.Select(itemId).name;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateStateTip()
    {
        // While the setting panel is open, the slider is clamped or snapped each frame. Once the
        // panel is closed, everything is reset.
        if (settingPanelGroup.gameObject.activeInHierarchy)
        {
            if (nearestBar)
            {
                return;
            }

            if (setting_recyclecnt <= 0)
            {
                //先改滑块位置，再改背景板大小，应该写在同一个帧中刷新。
                Vector2 sliderPos = countSliderBtn.rectTrans.anchoredPosition;
                // The integer limit is dispCountTmp = 80 × require / (StackSize × (int)rate). For
                // example, require 50 with StackSize 100 and rate 1 gives 40, so x is held at or
                // below 160 - 40 = 120.
                int dispCountTmp = 80 * setting_requirecnt / (LDB.items.Select(deliveryPackage.grids[this._selectIndex].itemId).StackSize * (int)deliveryPackage.stackSizeRate); // 注意坐标会整体转换一半至左侧
                if (Mathf.RoundToInt(0.5f + sliderPos.x) > 160 - dispCountTmp)
                {
                    countSliderBtn.rectTrans.anchoredPosition = new Vector2(160 - dispCountTmp, sliderPos.y);
                }
            }
            else if (setting_requirecnt <= 0)
            {
                Vector2 sliderPos = countSliderBtn.rectTrans.anchoredPosition;
                int dispCountTmp = 80 * setting_recyclecnt / (LDB.items.Select(deliveryPackage.grids[this._selectIndex].itemId).StackSize * (int)deliveryPackage.stackSizeRate); // 注意坐标会整体转换一半至左侧
                // This mirrors the require-only case on the left. For example, recycle 50 with
                // StackSize 100 gives a floor of 40 - 160 = -120.
                if (Mathf.RoundToInt(0.5f + sliderPos.x) < dispCountTmp - 160)
                {
                    countSliderBtn.rectTrans.anchoredPosition = new Vector2(dispCountTmp - 160, sliderPos.y);
                }
            }
            else if (setting_requirecnt - setting_recyclecnt == 0)
            {
                // Equal counts pin the slider to the centre.
                countSliderBtn.rectTrans.anchoredPosition = new Vector2(0.0f, countSliderBtn.rectTrans.anchoredPosition.y);
            }
            else if (RoundedOwnPos() == -1)
            {
                ;
            }
            else
            {
                countSliderBtn.rectTrans.anchoredPosition = new Vector2(RoundedOwnPos(), countSliderBtn.rectTrans.anchoredPosition.y);
            }
            // The button's width equals its distance from the centre, so it spans from the origin
            // to the slider.
            countSliderBtn.rectTrans.sizeDelta = new Vector2(Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x), countSliderBtn.rectTrans.sizeDelta.y);
        }
        else
        {
            ResetStateTip();
        }
        return;
        // Snaps the rounded x to a multiple of size = (int)rate × StackSize. It returns 0 when
        // Entering with a count above size, returns p unchanged when it is already a multiple
        // (including 0), and returns -1 while Pressing. Otherwise it rounds 0.5 + target / size.
        // For example, p = 37 and size 100 without nearestBar gives target 3.7, RoundToInt(0.537)
        // = 1, result 100.
        int RoundedOwnPos()
        {
            int p = Mathf.RoundToInt(countSliderBtn.rectTrans.anchoredPosition.x);
            int size = (int)deliveryPackage.stackSizeRate * LDB.items.Select(deliveryPackage.grids[this._selectIndex].itemId).StackSize;
            bool r = setting_requirecnt > size;
            bool re = setting_requirecnt - setting_recyclecnt > size;
            if ((r || re) && countSliderState == ECountSliderState.Entering) return 0;
            if (p % size == 0)
            {
                return p;
            }
            if (countSliderState == ECountSliderState.Pressing)
            {
                return -1;
            }
            float target;
            if ((r || re) && nearestBar)
            {
                target = 0.1f * p;
            }
            else
            {
                // When nearestBar is set, target adds 0.9 × p × size / 80 to the damped 0.1 × p.
                target = 0.1f * p + 0.9f * (nearestBar ? 1 : 0) * p * size / 80;
            }
            float _num = 0.5f;
            if (setting_recyclecnt <= 0)
            {
                return Mathf.RoundToInt(_num + target / size) * size;
            }
            else if (setting_requirecnt <= 0)
            {
                return Mathf.RoundToInt(_num + target / size) * size;
            }
            else if (setting_requirecnt - setting_recyclecnt == 0)
            {
                return 0;
            }
            else
            {
                return Mathf.RoundToInt(_num + target / size) * size;
            }
        }
    }
    /// <summary>
    /// Restores the idle look: minimum width at height 150, a centred zero-width button, every bar
    /// and the fill at the origin, and the require-highlight colors.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ResetStateTip()
    {
        availableCountTrans.gameObject.SetActive(false);
        stateTipPanel.sizeDelta = new Vector2(stateTipMinWidth, 150f);
        countSliderBtn.rectTrans.anchoredPosition = new Vector2(0.0f, countSliderBtn.rectTrans.anchoredPosition.y);
        countSliderBtn.rectTrans.sizeDelta = new Vector2(Mathf.Abs(countSliderBtn.rectTrans.anchoredPosition.x), countSliderBtn.rectTrans.sizeDelta.y);
        fillRt.anchoredPosition = Vector2.zero;
        requireMidBarRt.anchoredPosition = Vector2.zero;
        recycleMidBarRt.anchoredPosition = Vector2.zero;
        requireBarRt.anchoredPosition = Vector2.zero;
        recycleBarRt.anchoredPosition = Vector2.zero;
        midBarRt.anchoredPosition = Vector2.zero;
        requireMidBarImage.color = requireHighlightColor;
        requireMidUpArrowImage.color = requireHighlightColor;
        recycleMidBarImage.color = recycleNormalColor;
        recycleMidUpArrowImage.color = recycleNormalColor;
        midBarImage.color = midBarNormalColor;
        midUpArrowImage.color = midUpArrowNormalColor;
        requireCountText.color = countTextRequireColor;
        recycleCountText.color = countTextNormalColor;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public UnityEngine.Vector2 GetOffsetOfIndex(int index)
    {
        return new Vector2(0f, 0f);
    }
}
