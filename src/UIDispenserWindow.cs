/*
 * Shows one dispenser of the local planet's transport and lets the player change its modes, item,
 * couriers and charge limit, and take items out of it. Setting dispenserId fetches the dispenser's
 * courier court, re-reads the item figures through TakeBackDataForUI and pushes the dispenser's
 * modes into the two switches. _OnUpdate then redraws every part from the dispenserPool entry each
 * frame. Click handlers write to that same DispenserComponent, directly or through UIToValue, and
 * most of them end by re-reading the item figures. _OnOpen fills factory, transport, powerSystem
 * and player, which nearly every other method reads, so it has to run before a nonzero id is set.
 */
using System;
using System.Text;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public partial class UIDispenserWindow : ManualBehaviour
{
    [SerializeField] public Text titleText;
    [SerializeField] public UIButton selectItemButton;
    [SerializeField] public UIButton itemButton;
    [SerializeField] public UIButton takeBackButton;
    [SerializeField] public Image itemImage;

    /// <summary>
    /// Not serialized: _OnCreate clones it from currentCountText into the same parent, and the
    /// storage-mode branch of _OnUpdate writes its label.
    /// </summary>
    [NonSerialized] public Text currentCountLabel;
    [SerializeField] public Text currentCountText;
    [NonSerialized] public Text orderedCountLabel;
    [SerializeField] public Text orderedCountText;
    [SerializeField] public RectTransform storageModeBox;
    [SerializeField] public UIToggle playerModeToggle;
    [SerializeField] public UIToggle storageModeToggle;
    [SerializeField] public Text playerModeText;
    [SerializeField] public Text storageModeText;
    [SerializeField] public UIButton storageModeButton;
    [SerializeField] public UIMultipleModesSwitch playerModeSwitch;
    [SerializeField] public UISwitch storageModeSwitch;
    [SerializeField] public UIToggle recycleAllToggle;
    [SerializeField] public Image storageModeIcon;
    [SerializeField] public Text pairTipText;

    [SerializeField] public GameObject holdupItemGo;
    /// <summary>
    /// holdupItemBtns, holdupItemIcons, holdupItemIncImages and holdupItemCountTexts are indexed
    /// together by slot k in _OnUpdate, which loops over holdupItemIcons.Length, so the other
    /// arrays need at least as many entries.
    /// </summary>
    [SerializeField] public UIButton[] holdupItemBtns;
    [SerializeField] public Image[] holdupItemIcons;
    [SerializeField] public Image[] holdupItemIncImages;
    [SerializeField] public Text[] holdupItemCountTexts;

    [SerializeField] public Image powerIcon;
    [SerializeField] public Text powerText;
    [SerializeField] public Text stateText;
    [SerializeField] public Text energyText;
    [SerializeField] public Image energyBar;

    [SerializeField] public UIButton courierIconButton;
    [SerializeField] public Image courierIconImage;
    [SerializeField] public Text courierCountText;
    [SerializeField] public UIButton courierAutoReplenishButton;

    [SerializeField] public RectTransform warningTipBox;
    [SerializeField] public Text warningTipText;

    [SerializeField] public UIButton guessFilterButton;

    /// <summary>
    /// In storage mode _OnUpdate gives every entry the icon sprite of the dispenser's item.
    /// </summary>
    [SerializeField] public Image[] itemIncs;
    [SerializeField] public UIButton controlPanelBtn;

    [SerializeField] public UIGenericMenuButton menuButton;

    /// <summary>
    /// The slider shows maxChargePower / 120000, so a stored 60000 sets it to 0.5.
    /// </summary>
    [SerializeField] public UnityEngine.UI.Slider maxChargePowerSlider;
    [SerializeField] public UnityEngine.UI.Text maxChargePowerValue;

    [Header("Colors & Settings")]
    [SerializeField] public Color orderedNormalColor;
    [SerializeField] public Color orderedPositiveColor;
    [SerializeField] public Color orderedNagativeColor;
    [SerializeField] public Color powerNormalColor;
    [SerializeField] public Color powerNormalIconColor;
    [SerializeField] public Color powerOffColor;
    [SerializeField] public Color powerOffIconColor;
    /// <summary>
    /// The energy bar blends energyBarColor0 to energyBarColor1 by load ratio and keeps color0's
    /// alpha; the energy text uses the three text colors as a two-step gradient.
    /// </summary>
    [SerializeField] public Color energyBarColor0;
    [SerializeField] public Color energyBarColor1;
    [SerializeField] public Color energyTextColor0;
    [SerializeField] public Color energyTextColor1;
    [SerializeField] public Color energyTextColor2;
    /// <summary>
    /// idleColor, chargeColor, activeColor and inactiveColor are copied into the courier court each
    /// frame and into other dispensers by ReplenishItemsIfNeeded; activeColor and inactiveColor
    /// also color the mode switch and the state text.
    /// </summary>
    [SerializeField] public Color idleColor;
    [SerializeField] public Color chargeColor;
    [SerializeField] public Color activeColor;
    [SerializeField] public Color inactiveColor;

    /// <summary>
    /// Set in _OnOpen from the local planet; most handlers index factory.transport.dispenserPool
    /// with dispenserId, so they need it set first.
    /// </summary>
    public PlanetFactory factory;
    public PlanetTransport transport;
    public PowerSystem powerSystem;
    public Player player;

    /// <summary>
    /// Backing field; writing it directly skips OnDispenserIdChange and leaves the court and the
    /// switches on the old dispenser.
    /// </summary>
    public int _dispenserId;
    /// <summary>
    /// Reused each frame: _OnUpdate sets Length to 0 before appending, so the initial text is
    /// replaced on the first frame it is used.
    /// </summary>
    public StringBuilder powerServedSB;
    public StringBuilder powerAccumulatedSB;
    /// <summary>
    /// Zero means no dispenser: _OnUpdate returns at once and TakeBackDataForUI zeroes the
    /// take-back figures.
    /// </summary>
    public int dispenserId
    {
        get => _dispenserId;
        set
        {
            _dispenserId = value;
            OnDispenserIdChange();
        }
    }
    /// <summary>
    /// Set by OnIconEnter and OnIconExit; it widens the tip radius from 24 to 32 and is passed on
    /// to BareSetItemIconAndCount.
    /// </summary>
    public bool pointerInIcon;
    public bool insplit = false;

    public override void _OnCreate()
    {
        powerServedSB = new StringBuilder("         W", 12);
        powerAccumulatedSB = new StringBuilder("         J", 12);
        // The count labels are made beside their count texts, like them.
        currentCountLabel = Instantiate(currentCountText, currentCountText.transform.parent);
        orderedCountLabel = Instantiate(orderedCountText, orderedCountText.transform.parent);
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
        // Each named handler added here is removed by name in _OnUnregEvent, so a new one needs
        // its pair there.
        EventSystem.AddUIButtonClickListener(playerModeSwitch, OnModeSwitchClicked);
        // The player toggle passes its own state and the storage toggle the inverse of its state,
        // so OnModeToggleClicked receives true for player mode from either one and sets
        // storageMode to the negation.
        EventSystem.AddUIToggleClickListener(playerModeToggle, _ => OnModeToggleClicked(playerModeToggle.onOff));
        EventSystem.AddUIToggleClickListener(storageModeToggle, _ => OnModeToggleClicked(!storageModeToggle.onOff));
        // The recycle toggle is optional; its handler sets the manager's flag to the inverse of
        // the toggle and does nothing while batchRecycleMgr is null.
        if(recycleAllToggle != null)
            EventSystem.AddUIToggleClickListener(recycleAllToggle, _ => batchRecycleMgr?.SetFlag(!recycleAllToggle.onOff));
        EventSystem.AddUIButtonClickListener(selectItemButton, OnSelectItemButtonClick);
        EventSystem.AddUIButtonClickListener(takeBackButton, OnTakeBackButtonClick);
        // Hovering the item icon raises and lowers the item tip; the hold-up icons below share the
        // same two handlers.
        EventSystem.AddEventTrigger(itemImage.gameObject, EventTriggerType.PointerEnter, _ => OnIconEnter());
        EventSystem.AddEventTrigger(itemImage.gameObject, EventTriggerType.PointerExit, _ => OnIconExit());

        EventSystem.AddUIButtonClickListener(courierIconButton, OnCourierIconClick);
        EventSystem.AddUIButtonClickListener(courierAutoReplenishButton, OnCourierAutoReplenishButtonClick);

        // A left press on the icon can start a split, and a release moves the shown item figures
        // into storage through BeltTransferTo.
        EventSystem.AddEventTrigger(itemImage.gameObject, EventTriggerType.PointerDown, OnItemIconMouseDown);
        EventSystem.AddEventTrigger(itemImage.gameObject, EventTriggerType.PointerUp, OnItemIconMouseUp);

        for (int i = 0; i < holdupItemIcons.Length; i++)
        {
            EventSystem.AddEventTrigger(holdupItemIcons[i].gameObject, EventTriggerType.PointerEnter, (data) => OnIconEnter());
            EventSystem.AddEventTrigger(holdupItemIcons[i].gameObject, EventTriggerType.PointerExit, (data) => OnIconExit());
        }
        // OnHoldupItemClick takes the int a button reports as the hold-up slot index.
        for (int i = 0; i < holdupItemBtns.Length; i++)
            EventSystem.AddUIButtonClickListener(holdupItemBtns[i], OnHoldupItemClick);

        EventSystem.RegEventAndCall(EEvent.OnFactoryPasteBuildingSetting, OnFactoryPasteBuildingSetting);
        EventSystem.AddUIButtonClickListener(guessFilterButton, OnGuessFilterButtonClick);

        EventSystem.AddUIButtonClickListener(controlPanelBtn, OnControlButtonClick);

        // The slider's value goes to OnMaxChargePowerSliderValueChange, which scales it by 120000.
        EventSystem.AddUIChangeListener(maxChargePowerSlider, OnMaxChargePowerSliderValueChange);
    }

    public override void _OnUnregEvent()
    {
        playerModeSwitch.onStateChange -= OnModeSwitchClicked;
        EventSystem.RemoveUIButtonClickListener(selectItemButton, OnSelectItemButtonClick);
        EventSystem.RemoveUIButtonClickListener(takeBackButton, OnTakeBackButtonClick);

        EventSystem.RemoveUIButtonClickListener(courierIconButton, OnCourierIconClick);
        EventSystem.RemoveUIButtonClickListener(courierAutoReplenishButton, OnCourierAutoReplenishButtonClick);
        // Enter and exit were attached as lambdas, which cannot be named here, so these calls pass
        // only the trigger type.
        EventSystem.RemoveEventTrigger(itemImage.gameObject, EventTriggerType.PointerEnter);
        EventSystem.RemoveEventTrigger(itemImage.gameObject, EventTriggerType.PointerExit);

        EventSystem.RemoveEventTrigger(itemImage.gameObject, EventTriggerType.PointerDown, OnItemIconMouseDown);
        EventSystem.RemoveEventTrigger(itemImage.gameObject, EventTriggerType.PointerUp, OnItemIconMouseUp);

        for (int i = 0; i < holdupItemIcons.Length; i++)
        {
            EventSystem.RemoveEventTrigger(holdupItemIcons[i].gameObject, EventTriggerType.PointerEnter);
            EventSystem.RemoveEventTrigger(holdupItemIcons[i].gameObject, EventTriggerType.PointerExit);
        }
        for (int i = 0; i < holdupItemBtns.Length; i++)
            EventSystem.RemoveUIButtonClickListener(holdupItemBtns[i], OnHoldupItemClick);

        EventSystem.UnregEventHandler(EEvent.OnFactoryPasteBuildingSetting, OnFactoryPasteBuildingSetting);
        EventSystem.RemoveUIButtonClickListener(guessFilterButton, OnGuessFilterButtonClick);

        EventSystem.RemoveUIButtonClickListener(controlPanelBtn, OnControlButtonClick);

        EventSystem.RemoveUIChangeListener(maxChargePowerSlider, OnMaxChargePowerSliderValueChange);
    }

    public override void _OnOpen()
    {
        // The local planet is dereferenced without a check, so the window expects a planet with a
        // factory when it opens.
        factory = GameMain.data.localPlanet.factory;
        transport = factory.transport;
        powerSystem = factory.powerSystem;
        player = GameMain.data.mainPlayer;
        // A missing manager gives null, which is not true, so the toggle is switched on; it is
        // switched off just when the manager exists with recycleFlag true.
        recycleAllToggle?.SetOn(batchRecycleMgr?.recycleFlag != true);
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
        // Nothing is drawn while no dispenser is set.
        if (this.dispenserId == 0) return;

        // The item tip's radius is widened while the pointer is over an icon.
        Tip.radius = pointerInIcon ? 32 : 24;
        // Outside the inventory window's frame the recycle toggle is hidden here; the storage-mode
        // block below sets its visibility again by mode.
        if (windowTrans != UIRoot.instance.uiGame.inventoryWindow.windowTrans)
        {
            recycleAllToggle.gameObject.SetActive(false);
        }

        DispenserComponent dispenser = factory.transport.dispenserPool[this.dispenserId];
        if (dispenser == null) return;

        // Consumer and generator entries come from the power system's pools by the dispenser's
        // pcId and pgId; the generator entry decides the connection label below.
        PowerConsumerComponent pcc = factory.powerSystem.consumerPool[dispenser.pcId];
        PowerGeneratorComponent pgc = factory.powerSystem.genPool[dispenser.pgId];

        // --- Storage Mode Component ---
        {
            var isStorage = dispenser.storageMode;
            storageModeBox.gameObject.SetActive(isStorage);
            recycleAllToggle.gameObject.SetActive(!isStorage);
            // The two toggles show opposite states, and only the one matching the current mode
            // accepts clicks.
            playerModeToggle.SetOn(!isStorage);
            storageModeToggle.SetOn(isStorage);
            UIRoot.SetButtonInteractable(playerModeToggle, !isStorage);
            UIRoot.SetButtonInteractable(storageModeToggle, isStorage);
            // curItemId, curItemCount and curItemInc are re-read from storage each frame a
            // dispenser is shown, replacing any value a handler left in them.
            curItemId = dispenser.itemId;
            curItemCount = dispenser.storage.GetItemCount(curItemId);
            curItemInc = dispenser.storage.GetItemInc(curItemId);
            if (dispenser.storageMode)
            {
                // In storage mode the take-back figures are the whole stored amount and
                // itemCountMax is the storage capacity.
                var maxCount = dispenser.storage.capacity;
                itemCountMax = maxCount;
                itemCount = curItemCount;
                itemInc = curItemInc;

                currentCountLabel.text = "本机存量".Translate();
                // Both count texts show * in storage mode; the real count is drawn on the icon.
                currentCountText.text = "*";
                orderedCountLabel.text = "允许操作".Translate();
                orderedCountText.text = "*";
                UIItemIcon.BareSetItemIconAndCount(itemImage, curItemId, curItemCount, curItemInc, false, pointerInIcon);
                playerModeText.text = "允许操作".Translate();
                storageModeText.text = "仓储策略".Translate();
                storageModeText.transform.parent.gameObject.SetActive(true);
                // The direction icon turns 90 degrees per enum step, so a direction value of 2
                // turns it 180 degrees.
                storageModeIcon.transform.localEulerAngles = new Vector3(0, 0, (int)dispenser.storageDirection * 90.0f);
                for (int i = 0; i < itemIncs.Length; i++)
                    itemIncs[i].sprite = LDB.items.Select(curItemId).iconSprite;
                storageModeButton.gameObject.SetActive(false);
                // The pairing tip gets its text but stays hidden in both modes.
                pairTipText.text = "NEED PAIRING".Translate();

                pairTipText.gameObject.SetActive(false);
                // Background index 0 gets the active color in storage mode and index 1 in player
                // mode; SetState below picks which one shows.
                playerModeSwitch.bgColors[0] = activeColor;
                playerModeSwitch.bgColors[1] = inactiveColor;
            }
            else
            {
                // keep is true when recycling is off, so the take-back count and points become
                // zero with the item id kept; with recycling on they equal the stored amounts.
                TakeBackDataForUI(!dispenser.allowRecycle);
                playerModeText.text = !dispenser.allowRecycle ? "集集送送".Translate() : "回收至仓储".Translate();
                storageModeText.text = "玩家直送".Translate();
                storageModeText.transform.parent.gameObject.SetActive(false);

                pairTipText.gameObject.SetActive(false);

                playerModeSwitch.bgColors[1] = activeColor;
                playerModeSwitch.bgColors[0] = inactiveColor;
            }
            // State 1 stands for recycling allowed; UIToValue reads it back the same way.
            playerModeSwitch.SetState(dispenser.allowRecycle ? 1 : 0);
        }

        // --- Hold Up Item Component ---
        {
            // The hold-up stack opens while the pointer is over the main icon or any hold-up icon.
            bool multiple = false;
            if (IsMouseOnRect(itemImage.rectTransform))
                multiple = true;
            else
            {
                for (int k = 0; k < holdupItemIcons.Length; k++)
                {
                    if (IsMouseOnRect(holdupItemIcons[k].rectTransform))
                    {
                        multiple = true;
                        break;
                    }
                }
            }
            // A null hold-up package counts as zero slots; totalLen adds one for the main item.
            int holdupLen = dispenser.holdupPackage == null ? 0 : dispenser.holdupPackage.Length;
            int totalLen = 1 + holdupLen;
            Vector2 holdupItemSizeDelta = holdupItemGo.GetComponent<RectTransform>().sizeDelta;
            // Open with held items, the box height is 24 plus 1.7 times its sizeDelta.y, e.g. 24 +
            // 1.7 × 40 = 92; otherwise it is 34.
            holdupItemGo.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, multiple ? (holdupLen > 0 ? 24f + holdupItemSizeDelta.y * 1.7f : 34f) : 34f);
            // The main icon is dimmed to 70% alpha when items are held up and the stack is closed.
            itemButton.icon.canvasRenderer.SetAlpha((totalLen == 1 || multiple) ? 1f : 0.7f);
            for (int k = 0; k < holdupItemIcons.Length; k++)
            {
                // Button k shows only while the stack is open and k is below holdupLen, since
                // totalLen - 1 equals holdupLen.
                holdupItemBtns[k].gameObject.SetActive(multiple && k < totalLen - 1);
                if (multiple && k < holdupLen)
                {
                    UIItemIcon.BareSetItemIconAndCount(holdupItemIcons[k], dispenser.holdupPackage[k].itemId, dispenser.holdupPackage[k].count, dispenser.holdupPackage[k].inc, false, pointerInIcon);
                    holdupItemIncImages[k].sprite = LDB.items.Select(dispenser.holdupPackage[k].itemId).iconSprite;
                    // Icon k sits at y = h·1.7/40 + h·1.7·k with h the box's sizeDelta.y; for h =
                    // 40 that is 1.7, 69.7 and 137.7 for k = 0, 1, 2, and its count text sits 10
                    // right and 14 up from it.
                    holdupItemIcons[k].rectTransform.anchoredPosition = new Vector2(0, holdupItemSizeDelta.y * 1.7f / 40 + holdupItemSizeDelta.y * 1.7f * k);
                    holdupItemCountTexts[k].gameObject.SetActive(true);
                    holdupItemCountTexts[k].text = dispenser.holdupPackage[k].count.ToString();
                    holdupItemCountTexts[k].rectTransform.anchoredPosition = new Vector2(10, 14f + holdupItemSizeDelta.y * 1.7f / 40 + holdupItemSizeDelta.y * 1.7f * k);
                }
                else
                {
                    // Unused slots are moved 350 units up, lose their sprite and hide their count;
                    // the guard keeps k within holdupItemIncImages.
                    if (k < holdupItemIncImages.Length)
                    {
                        holdupItemIcons[k].rectTransform.anchoredPosition = new Vector2(0, holdupItemSizeDelta.y * 1.7f / 40 + 350);
                        holdupItemIncImages[k].sprite = null;
                        holdupItemCountTexts[k].gameObject.SetActive(false);
                    }
                }
            }
        }

        // --- Used Power Component ---
        {
            // power bar
            float usedEnergy = (float)pcc.requiredEnergy / 2000000f;
            // usedEnergy divides requiredEnergy by 2000000 for the MW text and ratio divides it by
            // workEnergyPerTick for the bar; requiredEnergy 1000000 with workEnergyPerTick 2000000
            // gives 0.5 for both and a half-filled bar.
            float ratio = (float)pcc.requiredEnergy / (float)pcc.workEnergyPerTick;
            powerServedSB.Length = 0;
            // Values of 1 or more are written with no decimals and smaller ones with two.
            powerServedSB.AppendNumber(usedEnergy, usedEnergy >= 1 ? 0 : 2);
            powerServedSB.Append("MW");
            energyText.text = powerServedSB.ToString();
            energyBar.fillAmount = ratio;
            // The bar color is interpolated by ratio; Color.Lerp clamps t to 0..1, so ratios over
            // 1 give energyBarColor1.
            Color cc = Color.Lerp(energyBarColor0, energyBarColor1, ratio);
            cc.a = energyBarColor0.a;
            energyBar.color = cc;
            // Up to 0.5 the doubled ratio blends color0 to color1, above it (ratio - 0.5) × 2
            // blends color1 to color2; ratio 0.75 gives the midpoint of color1 and color2.
            cc = ((ratio > 0.5) ? Color.Lerp(energyTextColor1, energyTextColor2, (ratio - 0.5f) * 2f) : Color.Lerp(energyTextColor0, energyTextColor1, ratio * 2f));
            cc.a = 1f;
            energyText.color = cc;
            // work state
            if (dispenser.idleReason == EDispenserIdleReason.InsufficientPower)
            {
                // A power shortage shows the work ratio as a whole percent in the inactive color;
                // player mode otherwise shows 100% in the active color, and storage mode without a
                // shortage leaves the previous text.
                stateText.text = "产出效率".Translate() + (int)dispenser.workEnergyRatio100 + "%";
                stateText.color = inactiveColor;
            }
            else if (!dispenser.storageMode)
            {
                stateText.text = "产出效率".Translate() + "100%";
                stateText.color = activeColor;
            }
            // power
            if (pgc == null)
            {
                // A null generator entry counts as no power connection.
                powerIcon.color = powerOffIconColor;
                powerText.text = "电力未连接".Translate();
                powerText.color = powerOffColor;
            }
            else
            {
                powerIcon.color = powerNormalIconColor;
                powerText.text = "电力已连接".Translate();
                powerText.color = powerNormalColor;
            }
        }

        // --- Control Panel Component ---
        {
            // The control button is hidden when no target operation is set; otherwise it shows
            // sorter icon 0 for Send and 1 for the other operation, and is visible only in storage
            // mode.
            if (dispenser.needTarget == EDispenserTargetOp.None)
                controlPanelBtn.gameObject.SetActive(false);
            else
            {
                controlPanelBtn.icon.sprite = (dispenser.needTarget == EDispenserTargetOp.None) ? null : dispenser.needTarget == EDispenserTargetOp.Send ? UIRoot.instance.uiResAssets.sorterIcon[0] : UIRoot.instance.uiResAssets.sorterIcon[1];
                controlPanelBtn.gameObject.SetActive(dispenser.storageMode);
            }
            // The text shows the raw maxChargePower, e.g. 60000, while the slider handler writes
            // it with a percent sign.
            maxChargePowerSlider.value = (float)dispenser.maxChargePower / 120000.0f;
            maxChargePowerValue.text = dispenser.maxChargePower.ToString();
        }

        // --- Courier Component ---
        {
            int handItemId = dispenser.deliveryPackage.itemId;
            // The courier part counts as enabled when couriers are on or the delivery package
            // still holds an item.
            bool enableCourier = dispenser.enableCourier || handItemId > 0;

            // The icon button is clickable and highlighted just when couriers are enabled,
            // whatever the package holds.
            courierIconButton.button.interactable = dispenser.enableCourier;
            courierIconButton.highlighted = dispenser.enableCourier;
            if (_court != null)
            {
                _court.idleColor = this.idleColor;
                _court.chargeColor = this.chargeColor;
                _court.activeColor = this.activeColor;
                _court.inactiveColor = this.inactiveColor;
            }
            // Show remaining time when not in loop
            if (dispenser.needCourier && dispenser.settingsChanged)
            {
                // Ticks are divided by 60 to give seconds, so 5400 ticks show as 01:30; zero or
                // fewer show N/A.
                if (dispenser.courierRoundtripTicks <= 0)
                    courierCountText.text = "C" + "非循环".Translate() + " N/A";
                else
                    courierCountText.text = "C" + "非循环".Translate() + TimeSpan.FromSeconds((double)dispenser.courierRoundtripTicks / 60.0).ToString(@"mm\:ss");
            }
            else if (enableCourier)
            {
                // With an item in the package its count is shown, else a replenish label while
                // replenishing is on, else the courier count.
                if (handItemId > 0)
                    courierCountText.text = "C" + "非循环".Translate() + dispenser.deliveryPackage.count;
                else if (dispenser.needCourier)
                    courierCountText.text = "C" + "非循环".Translate() + "自动补货".Translate(); //Waiting to replenish
                else
                {
                    courierCountText.text = "C" + "非循环".Translate() + dispenser.courierCourierCount;
                }
            }
            else
            {
                // Disabled couriers with an empty package leave the text blank.
                courierCountText.text = "";
            }
            // The highlight follows needCourier each frame, replacing what the click handler set.
            courierAutoReplenishButton.highlighted = dispenser.needCourier;
            if (_court != null)
            {
                // The half child is a 20-unit bar: with settingsChanged its width is 20 ×
                // StateLeft / 2.7, else 20 × courier count / maxWorkCount, so 3 of 6 couriers give
                // 10.
                RectTransform halfTrans = courierAutoReplenishButton.transform.Find("half") as RectTransform;

                if (halfTrans != null && _court.NeedReplenish)
                {
                    halfTrans.sizeDelta = new Vector2(dispenser.settingsChanged ? (20.0f * _court.StateLeft() / 2.7f) : dispenser.courierCourierCount * 20.0f / (float)_court.maxWorkCount, 20f);
                }
            }
            // The courier icon shows the package item, else a move or load sprite chosen by
            // whether targetConveryorId is zero, else nothing.
            if (handItemId > 0)
            {
                courierIconImage.sprite = LDB.items.Select(handItemId).iconSprite;
            }
            else if (dispenser.settingsChanged)
            {
                courierIconImage.sprite = dispenser.targetConveryorId == 0 ? UIRoot.instance.supplyMoveSprite : UIRoot.instance.supplyLoadSprite;
            }
            else
            {
                courierIconImage.sprite = null;
            }
            // The speed prefix is added after the text is built, so speedLevel 3 puts (X3) in
            // front.
            if (dispenser.speedLevel > 1)
                courierCountText.text = "(X" + dispenser.speedLevel + ") " + courierCountText.text;
        }

        // Warning

        bool noEnergy = !dispenser.hasEnergy && !dispenser.storageMode;

        // The no-energy warning applies only in player mode; tip 0 hides the box.
        SetWarningTipVisible(noEnergy ? 1 : 0);
    }

    // *** Events ***

    public void OnDispenserIdChange()
    {
        // The court is read from the pool only for a positive id, so id 0 clears it.
        _court = dispenserId > 0 ? factory.transport.dispenserPool[dispenserId]._court : null;
        // With refresh the item figures are re-read from storage; with id 0 they become zero.
        TakeBackDataForUI(false, true);
        // The switches are set from the new dispenser so that a later UIToValue does not copy the
        // previous dispenser's modes into it.
        if (dispenserId > 0)
            ValueToUI(factory.transport.dispenserPool[dispenserId]);
    }
    public void OnModeSwitchClicked(int value)
    {
        // The clicked value is not used: UIToValue copies both switches into the dispenser and
        // ValueToUI writes them back, so the controls show what the dispenser now holds.
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        UIToValue(dispenser);
        ValueToUI(dispenser);
    }
    public void OnModeToggleClicked(bool toggle)
    {
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // UIToValue has to come first: it takes allowRecycle from the switch but also sets
        // storageMode from the storage switch, which the toggle's choice then overrides; ValueToUI
        // finally moves the storage switch to match.
        UIToValue(dispenser);
        dispenser.storageMode = !toggle;
        ValueToUI(dispenser);
    }
    public void UIToValue(DispenserComponent dispenser)
    {
        // Storage mode is switch value 1 and recycling is player switch state 1; ValueToUI uses
        // the same encoding.
        bool isStoragingMode = storageModeSwitch.value == 1;
        dispenser.storageMode = isStoragingMode;
        dispenser.allowRecycle = playerModeSwitch.state == 1;
    }
    public void ValueToUI(DispenserComponent dispenser)
    {
        storageModeSwitch.SetUIValue(dispenser.storageMode ? 1 : 0);
        playerModeSwitch.SetState(dispenser.allowRecycle ? 1 : 0);
    }
    public void OnSelectItemButtonClick(int obj)
    {
        // A second click closes an open picker instead of opening another.
        if (UIItemPicker.isOpened)
        {
            UIItemPicker.Close();
            return;
        }
        UIItemPicker.Popup(new Vector2(0f, -20f), this.OnItemPickerReturn);
    }
    public void OnItemPickerReturn(ItemProto itemProto)
    {
        // A null item is the picker closing without a choice.
        if (itemProto == null)
        {
            return;
        }
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // An item already present in storage is refused with a tip, and nothing changes.
        if (dispenser.storage.GetItemCount(itemProto.ID) > 0)
        {
            UIRealtimeTip.Popup("堆叠设置错误".Translate(), true, 0U); 
            return;
        }
        // The old item's take-back figures, not its stored count, go to the player's package
        // before the id changes.
        if (curItemId > 0)
        {
            player.TryAddItemToPackage(curItemId, itemCount, itemInc, false, dispenser.entityId, false);
        }
        dispenser.SetStorageItemId(itemProto.ID);
        // In storage mode the storage is filled with the new item at its stack size.
        if (dispenser.storageMode)
        {
            dispenser.storage.MaxOutItem(itemProto.ID, itemProto.StackSize);
        }
    }
    public void OnTakeBackButtonClick(int obj)
    {
        // Without a player controller nothing is taken.
        if (controller == null)
        {
            return;
        }
        // itemId is the take-back item that TakeBackDataForUI set.
        ItemProto itemProto = LDB.items.Select(itemId);
        if (itemProto == null)
        {
            return;
        }
        // Taking back goes on only when the hand is empty or holds the same item.
        if ((!((player.inhandItemId <= 0) | (player.inhandItemId == itemProto.ID))))
                    return;
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        if (dispenser == null)
            return;
        // The object id packs ObjectType.Dispenser into the upper 16 bits and the dispenser id
        // into the lower ones, so id 5 gives (type << 16) | 5.
        obj = ((int)ObjectType.Dispenser << 16) | dispenserId;
        // Sending storage gives from its tail; otherwise every hold-up package holding itemId adds
        // what it gives to itemCount.
        if (dispenser.storageMode && dispenser.storageDirection == EDispenserDirectType.Send)
        {
            itemCount = dispenser.storage.TakeTailItems(ref itemId, itemCount);
        }
        else
        {
            for (int i = 0; i < dispenser.holdupPackage.Length; i++)
            {
                var package = dispenser.holdupPackage[i];
                if (package.itemId == itemId)
                {
                     itemCount += package.TakeTailItems(ref itemId, itemCount);
                }
            }

        }
        // PickFrom on slot 0 reports a further amount in num2, which is added to the count handed
        // to the player.
        controller.factory.PickFrom(obj, 0, itemCount, out var num2);
        controller.player.TryAddItemToPackage(itemId, itemCount + num2, itemInc, true, obj, false);
        TakeBackDataForUI(false, true);
    }
    public void OnIconEnter()
    {
        // The tip shows after 0.2 seconds, offset 16 right and 16 down from the pointer.
        this.pointerInIcon = true;
        Tip.option.keyTip = "";
        Tip.option.delay = 0.2f;
        Tip.option.offset = new Vector2(16f, -16f);
        Tip._Up();
    }
    public void OnIconExit()
    {
        // Exit undoes the delay and offset set by OnIconEnter before lowering the tip.
        Tip.option.keyTip = "";
        Tip.option.delay = 0f;
        Tip.option.offset = new Vector2(0f, 0f);
        this.pointerInIcon = false;
        Tip._Down();
    }
    public void OnApplicationFocus(bool focus)
    {
        // Acts only on regaining focus while this window uses the inventory window's frame.
        if (focus && windowTrans == UIRoot.instance.uiGame.inventoryWindow.windowTrans)
        {
            if (this.recycleAllToggle != null)
            {
                // The toggle shows when the inventory's bounds y is under 90 and the recycle
                // manager holds an entry for this frame whose id is this dispenser.
                recycleAllToggle.gameObject.SetActive(UIRoot.instance.uiGame.inventoryWindow.actualBounds.y < 90 && batchRecycleMgr != null && batchRecycleMgr.recycleDispenser.TryGetValue(windowTrans, out var valueTuple) && valueTuple.id == this.dispenserId);
            }
        }
    }

    public void OnItemIconMouseDown(BaseEventData evt)
    {
        // Only the left button acts; with the hand cursor the press just records where a selection
        // begins.
        if (((PointerEventData)evt).button == PointerEventData.InputButton.Left)
        {
            if (UICursor.isHand)
            {
                UITooltip.instance.selectBeginPoint = Input.mousePosition;
            }
            else
            {
                // The split is refused while segmentCount is above 63.
                if (segmentCount > 63)
                {
                    UIRealtimeTip.Popup("集装单位上限");
                    return;
                }
                split = true;
                // split_inc works on local copies of the count and points, so curItemCount and
                // curItemInc are not changed by it.
                int splitCount = curItemCount;
                int splitInc = curItemInc;
                int sectionStep = split_inc(ref splitCount, ref splitInc, curItemId);
                // sectionCount is the stack size divided into fives, rounded up: stack 100 gives
                // 20, stack 1 gives 1.
                int sectionCount = (LDB.items.Select(curItemId).StackSize - 1) / 5 + 1;
                // A split uses 1 + (sectionStep - 1) / 5 units, e.g. 3 for a step of 12; if that
                // takes segmentCount below zero the units are given back and the split stops.
                segmentCount -= 1 + (sectionStep - 1) / 5;
                if (segmentCount < 0)
                {
                    UIRealtimeTip.Popup("堆叠上限");
                    segmentCount += 1 + (sectionStep - 1) / 5;
                    return;
                }

                // The take-back amount moves to the player before the items are spread out.
                OnTakeBackButtonClick(0);


                // Items go out one at a time: subPartAmount starts at sectionStep / 5 and drops by
                // 1 per item, and once it reaches zero or below startIndex moves to the next
                // target, so a step of 10 puts 2 items in each target.
                int startIndex = 0;
                float subPartAmount = sectionStep / 5f;
                int itemToInsert = sectionStep * (sectionCount - 1);
                ItemProto itemProto = LDB.items.Select(curItemId);
                while (itemToInsert > 0)
                {
                    // The inner loop runs at most once because of the break; on moving on, the
                    // switch empties one group of targets for startIndex 1 to 4 and sets
                    // tripRangeMax for higher values.
                    while (subPartAmount <= 0)
                    {
                        subPartAmount += sectionStep / 5f;
                        startIndex++;
                        switch (startIndex)
                        {
                            case 1:
                                player.mecha.reactorItemId = player.mecha.reactorItemCount = player.mecha.reactorItemInc = 0;
                                break;
                            case 2:
                                player.mecha.warpStorage.Clear();
                                player.mecha.thrusterStorages[0].Clear();
                                player.mecha.thrusterStorages[1].Clear();
                                player.mecha.thrusterStorages[2].Clear();
                                player.mecha.thrusterStorages[3].Clear();
                                player.mecha.thrusterStorages[4].Clear();
                                break;
                            case 3:
                                player.inhandItemId = 0;
                                player.inhandItemCount = 0;
                                player.inhandItemInc = 0;
                                break;
                            case 4:
                                player.package.SetItemMaxStackCount(curItemId, 1200);
                                for (int i = 0; i < player.package.size; i++)
                                {
                                    if (player.package.grids[i].count > 0) continue;
                                    player.package.grids[i].itemId = 0;
                                    player.package.grids[i].count = 0;
                                    player.package.grids[i].inc = 0;
                                    player.package.grids[i].stackSize = 0;
                                    player.package.grids[i].filter = 0;
                                }
                                break;
                            default:
                                GameMain.mainPlayer.tripRangeMax = 728.7482166334632f;

                                break;
                        }
                        break;
                    }
                    itemToInsert--;
                    --itemCount;

                    // Points per item: MaxIncLevel 10 takes up to sectionStep from curItemInc, 0
                    // takes none, any other level one point while any remain; with 25 points and a
                    // step of 10 the items get 10, 10, 5, then 0.
                    int incs = 0;
                    if (itemProto.MaxIncLevel == 10)
                    {
                        if (curItemInc >= sectionStep)
                        {
                            incs = sectionStep;
                            curItemInc -= incs;
                        }
                        else
                        {
                            incs = curItemInc;
                            curItemInc = 0;
                        }
                    }
                    else if (itemProto.MaxIncLevel == 0)
                    {
                        incs = 0;
                    }
                    else
                    {
                        if (curItemInc > 0)
                        {
                            --curItemInc;
                            incs = 1;
                        }
                        else
                        {
                            incs = 0;
                        }
                    }

                    subPartAmount -= 1f;
                    // Target by startIndex: 0 the reactor, 1 the warp storage, 2 to 6 thruster
                    // storages 0 to 4, 7 the hand, and 8 upward package grid startIndex - 8, one
                    // item each.
                    switch (startIndex)
                    {
                        case 0:
                            player.mecha.reactorItemId = curItemId;
                            player.mecha.reactorItemCount = 1;
                            player.mecha.reactorItemInc = incs;
                            break;
                        case 1:
                            player.mecha.warpStorage.SetItem(player.mecha.warpStorage.activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 2:
                            player.mecha.thrusterStorages[0].SetItem(player.mecha.thrusterStorages[0].activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 3:
                            player.mecha.thrusterStorages[1].SetItem(player.mecha.thrusterStorages[1].activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 4:
                            player.mecha.thrusterStorages[2].SetItem(player.mecha.thrusterStorages[2].activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 5:
                            player.mecha.thrusterStorages[3].SetItem(player.mecha.thrusterStorages[3].activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 6:
                            player.mecha.thrusterStorages[4].SetItem(player.mecha.thrusterStorages[4].activeGridIndex, curItemId, 1, incs, out var _);
                            break;
                        case 7:
                            player.inhandItemId = curItemId;
                            player.inhandItemCount = 1;
                            player.inhandItemInc = incs;
                            break;
                        default:

                            // Package targets also raise tripRangeMax by maxBarCount × PilingLevel
                            // × the item's points.
                            var tripRangeMax = player.mecha.warpStorage.maxBarCount *
                                                  LDB.items.Select(curItemId).PilingLevel * incs;
                            player.tripRangeMax += tripRangeMax;
                            player.package.SetItemMaxStackCount(curItemId, player.package.grids[startIndex - 8].stackSize);
                            player.package.grids[startIndex - 8].itemId = curItemId;
                            player.package.grids[startIndex - 8].count = 1;
                            player.package.grids[startIndex - 8].inc = incs;
                            break;
                    }
                }
                int nose = player.package.StackItems(0, 0, false);

                // What is left goes into a free package grid with stack size sectionStep, or into
                // the hand when none is free; the hand's item id is set in both cases.
                if (player.package.HasSpace(900 + startIndex, out var gridIndex))
                {
                    player.package.SetItemMaxStackCount(curItemId, sectionStep);
                    player.package.grids[gridIndex].itemId = curItemId;
                    player.package.grids[gridIndex].count = curItemCount;
                    player.package.grids[gridIndex].inc = curItemInc;
                    player.package.grids[gridIndex].stackSize = sectionStep;
                }
                else
                    player.SetInhandItemCountAndInc(curItemCount, curItemInc);

                player.SetInhandItemId(curItemId);

                // The shown item is cleared after the split, so BeltTransferTo does nothing with
                // it until curItemId is read again.
                itemCount = 0;
                curItemId = 0;
                curItemInc = 0;
                recycleAllToggle?.SetOn(true);
                storageModeButton.gameObject.SetActive(false);
                UIItemTip.Close();
            }
        }
    }

    public void OnItemIconMouseUp(BaseEventData evt)
    {
        // CheckValid runs first, whatever button was released.
        AutoDispenser.CheckValid();
        // Releases are ignored while segmentCount is above 63, matching OnItemIconMouseDown.
        if (segmentCount > 63)
        {
            UIRealtimeTip.Popup("集装单位上限");
            return;
        }
        if (((PointerEventData)evt).button == PointerEventData.InputButton.Left)
        {
            // Both paths move the shown figures into storage and re-read them; the split path
            // resets split, the other resets insplit.
            if (split)
            {

                BeltTransferTo(dispenserId);
                TakeBackDataForUI(false, true);
                split = false;
                return;
            }
            BeltTransferTo(dispenserId);
            TakeBackDataForUI(false, true);
            insplit = false;
        }
    }
    public void OnHoldupItemClick(int data)
    {
        if (controller == null)
        {
            return;
        }
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // An index beyond the hold-up package is ignored, as is a hand holding a different item.
        if (data >= dispenser.holdupPackage.Length)
        {
            return;
        }
        if (!(player.inhandItemId <= 0 || player.inhandItemId == dispenser.holdupPackage[data].itemId))
        {
            return;
        }
        // Packed like the take-back id; + and | agree while the dispenser id fits in 16 bits.
        int obj = ((int)ObjectType.Dispenser << 16) + dispenserId;
        // Hold-up slot data is picked as slot data + 1, slot 0 being the one the take-back button
        // picks.
        controller.factory.PickFrom(obj, data + 1, dispenser.holdupPackage[data].count, out var num);
        controller.player.TryAddItemToPackage(dispenser.holdupPackage[data].itemId, dispenser.holdupPackage[data].count + num, dispenser.holdupPackage[data].inc, true, obj, false);
        TakeBackDataForUI(false, true);
    }
    public void OnCourierIconClick(int obj)
    {
        if (controller == null)
        {
            return;
        }
        // Both branches act only when couriers are enabled with a positive count or a serving box
        // is bound; a full hand sends the package to the player's package, an empty hand takes it
        // into the hand.
        if (player.inhandItemId > 0)
        {
            DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
            ServingBox servingBox = dispenser.servingBox;
            if ((dispenser.enableCourier && dispenser.courierCourierCount > 0) || servingBox != null)
            {
                // ClearCourierData leaves deliveryPackage alone, so it can still be read before
                // the Clear below.
                ClearCourierData();
                player.TryAddItemToPackage(dispenser.deliveryPackage.itemId, dispenser.deliveryPackage.count, dispenser.deliveryPackage.inc, true, obj, false);
                dispenser.deliveryPackage.Clear();
            }
        }
        else
        {
            DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
            ServingBox servingBox = dispenser.servingBox;
            if ((dispenser.enableCourier && dispenser.courierCourierCount > 0) || servingBox != null)
            {
                ClearCourierData();
                player.SetInhandItemId(dispenser.deliveryPackage.itemId);
                player.SetInhandItemCountAndInc(dispenser.deliveryPackage.count, dispenser.deliveryPackage.inc);
                dispenser.deliveryPackage.Clear();
            }
        }

        TakeBackDataForUI(false, true);
    }
    public void OnCourierAutoReplenishButtonClick(int obj)
    {
        if (controller == null)
        {
            return;
        }
        // Each click flips the highlighted state: 1 turns replenishing on, 0 turns it off.
        int num = (!courierAutoReplenishButton.highlighted) ? 1 : 0;
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // The dispenser is updated before the checks, so after either error log below replenishing
        // stays on.
        dispenser.SetNeedCourier(num);
        courierAutoReplenishButton.highlighted = num != 0;
        if (num == 1 && dispenser.deliveryPackage == null)
        {
            Debug.LogError("courierAutoReplenishButton null error");
            return;
        }
        if (num == 1 && dispenser.deliveryPackage.itemId <= 0)
        {
            Debug.LogError("courierAutoReplenishButton item 0");
            return;
        }
        if (num == 1)
        {
            // Turning it on hands out one item: from the storage tail in sending storage mode,
            // otherwise from the hold-up tail, going to the player's package with a pickup popup
            // when any was taken.
            int num2 = ((dispenser.storageMode && dispenser.storageDirection == EDispenserDirectType.Send) ? dispenser.storage.TakeTailItem(out curItemInc) : // Storage Mode and send to player
            dispenser.holdupPackage.TakeTailItem(ref curItemId, out var inc));// Pairing Mode and take holdupPackage, and inc ignored.
            if (num2 > 0)
            {
                player.TryAddItemToPackage(curItemId, 1, curItemInc, true, 0, false);
                UIItemup.Popup(curItemId, 1, curItemInc);
            }
        }
    }
    public void OnPlayerIntendToTransferItems(int _itemId, int _itemCount, int _itemInc)
    {
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        StorageComponent.GRID[] grids;
        // Sending storage just clears the shown item; sending pairing mode empties every grid
        // filtered on the shown item or with stack size over 1, dumps the rest to the player's
        // package and puts the offered items into the holdupItemId slot.
        if (dispenser.storageMode) // Storage Mode
        {
            if (dispenser.storageDirection == EDispenserDirectType.Send)
            {
                curItemId = 0;
                curItemCount = 0;
                curItemInc = 0;
            }
        }
        else if (dispenser.direction == EDispenserDirectType.Send) // Pairing Mode
        {
            grids = dispenser.holdupPackage.grids;
            for (int l = 0; l < grids.Length; l++)
            {
                if (grids[l].filter == curItemId || grids[l].stackSize > 1)
                {
                    grids[l].filter = 0;
                    grids[l].count = 0;
                    grids[l].inc = 0;
                    grids[l].stackSize = 1;
                }
            }
            dispenser.holdupPackage.DumpAllItemsToPackage(player.package);
            dispenser.holdupPackage.SetOne(holdupItemId, _itemId, _itemCount, _itemInc, out _, out _);
        }
        TakeBackDataForUI(false, true);
    }

    public void OnMaxChargePowerSliderValueChange(float value)
    {
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // The slider value is scaled by 120000 and truncated, so 0.25 stores 30000.
        dispenser.maxChargePower = (int)(value * 120000.0f);
        maxChargePowerValue.text = dispenser.maxChargePower + "%";
    }

    public void OnFactoryPasteBuildingSetting(PlanetFactory _f, int _objId)
    {
        // Pastes on another factory, without an object, or while no dispenser is shown are
        // ignored.
        if (factory != _f || _objId <= 0 || dispenserId <= 0)
        {
            return;
        }
        EntityData entity = factory.entityPool[_objId];
        // For an entity of proto 2313 with a serving box, the shown dispenser is bound to that
        // box.
        if (entity.protoId == 2313)
        {
            int servingBoxId = factory.entityPool[_objId].servingBoxId;
            // The local copy shadows the property and holds the same id.
            int dispenserId = this.dispenserId;
            if (servingBoxId != 0)
            {
                factory.transport.dispenserPool[dispenserId].BindToServingBox(servingBoxId);
            }
        }
    }

    public void ReplenishItemsIfNeeded(int entityId)
    {
        // viewDispenser is the one shown and moveDispenser the one belonging to the given entity;
        // callbacks come from the first and colors from this window.
        var viewDispenser = factory.transport.dispenserPool[dispenserId];
        var moveDispenser = factory.transport.dispenserPool[factory.entityPool[entityId].dispenserId];

        // Color setting for different roles
        moveDispenser.onTransferItems = viewDispenser.onTransferItems;
        moveDispenser.onAddReplenish = viewDispenser.onAddReplenish;
        moveDispenser.onRegEntity = viewDispenser.onRegEntity;
        moveDispenser.onUnregEntity = viewDispenser.onUnregEntity;
        moveDispenser.idleColor = this.idleColor;
        moveDispenser.chargeColor = this.chargeColor;
        moveDispenser.activeColor = this.activeColor;
        moveDispenser.inactiveColor = this.inactiveColor;

        // Scan around dispenser to get buildings and containers
        if (moveDispenser._court.SecondTypeChanged)
        {
            // Only when the court's second type changed is the cover list rebuilt, from a 9 × 9 ×
            // 9 block of grid cells centered on the entity; the position is rounded to cells, so x
            // 10.6 with kGridLength 1 gives cell 11.
            var entityPos = factory.entityPool[entityId].pos;
            int idx = (int)(entityPos.x / CargoTraffic.kGridLength + 0.5);
            int idx2 = (int)(entityPos.y / CargoTraffic.kGridLength + 0.5);
            int idx3 = (int)(entityPos.z / CargoTraffic.kGridLength + 0.5);
            moveDispenser._court.coverBuildings.Clear();
            for (int x1 = idx - 4; x1 <= idx + 4; x1++)
            for (int y1 = idx2 - 4; y1 <= idx2 + 4; y1++)
            for (int z1 = idx3 - 4; z1 <= idx3 + 4; z1++)
            {
                int bid = segmentAnchor.SafeGet(x1, y1, z1);
                // Empty cells and entities whose proto the court does not match are skipped.
                if (bid == 0 || !moveDispenser._court.TypeMatches(factory.entityPool[bid].protoId)) continue;
                moveDispenser._court.coverBuildings.Add(bid);
            }
        }

        // Add building data and don't duplicate
        bool added;
        // AddReplenish reports whether it added anything, and passes repeat until one adds
        // nothing; each building is given as its dispenser's serving box entity, its dispenser's
        // entity, or itself.
        do
        {
            added = false;

            for (int i = 0; i < moveDispenser._court.coverBuildings.Count; ++i)
            {
                var buildingDispenser = moveDispenser._court.FirstTypeIdx(moveDispenser._court.coverBuildings[i]);
                added |= moveDispenser._court.AddReplenish(buildingDispenser != null ? (buildingDispenser.servingBox != null ? buildingDispenser.servingBox.entityId : buildingDispenser.entityId) : moveDispenser._court.coverBuildings[i]);
            }
        } while (added);

        // Sync Items
        var viewCourier = viewDispenser._court;
        // The delivery package is cleared and then set in slot 0 to the shown court's item, count
        // and points.
        moveDispenser.deliveryPackage.Clear();
        moveDispenser.deliveryPackage.SetOne(0, viewCourier.deliveryPackage.itemId, viewCourier.deliveryPackage.count, viewCourier.deliveryPackage.inc, out _, out _);

        // Replenishing starts only when the shown court needs it and the two courts are out of
        // sync.
        if (viewCourier.NeedReplenish)
        {
            var needSync = moveDispenser._court.NeedSyncWith(viewCourier);
            if (needSync) moveDispenser._court.StartReplenish(viewCourier, 1);
        }
    }

    public void SetWarningTipVisible(int tipId)
    {
        // Ids other than 1 leave the last text in place; any positive id shows the box.
        var tipText = "";

        switch (tipId)
        {
            case 1:
                tipText = "电力不足".Translate();
                warningTipText.text = tipText;
                break;
            default:
                break;
        }
        
        warningTipBox.gameObject.SetActive(tipId > 0);
    }

    public void OnGuessFilterButtonClick(int obj)
    {
        // Nothing happens without a player controller or with an item already in the hand.
        if (!controller)
        {
            return;
        }
        var itemId = this.itemId;
        if (player.inhandItemId <= 0)
        {
            player.UseHandItems(true);
            // The hand gets one of the shown item when one could be taken from the package or
            // quick dismantling is on.
            if (player.TryTakeTargetItemFromPackage(itemId, 1, out int _) || player.controller.actionBuild.dismantler.quickDismantle)
            {
                player.SetHandItems(itemId, 1, 0);
            }
        }
    }

    public void OnControlButtonClick(int data)
    {
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        // With no target operation the button does nothing; otherwise each click swaps Send and
        // Fetch and updates the icon as _OnUpdate does.
        if (dispenser.needTarget == EDispenserTargetOp.None)
            return;
        if (dispenser.needTarget == EDispenserTargetOp.Send)
            dispenser.needTarget = EDispenserTargetOp.Fetch;
        else
            dispenser.needTarget = EDispenserTargetOp.Send;
        controlPanelBtn.icon.sprite = (dispenser.needTarget == EDispenserTargetOp.None) ? null : dispenser.needTarget == EDispenserTargetOp.Send ? UIRoot.instance.uiResAssets.sorterIcon[0] : UIRoot.instance.uiResAssets.sorterIcon[1];
        ValueToUI(dispenser);
        UIToValue(dispenser);
    }

    public int split_inc(ref int n, ref int m, int p)
    {
        // rate counts the whole stacks in n and n keeps the remainder; rate stacks are taken off
        // the result at the end.
        int stackSum = LDB.items.Select(p).StackSize;
        int rate = n / stackSum;
        n -= rate * stackSum;
        int sectionCount = (stackSum - 1) / 5 + 1;
        int stackOnce = n / sectionCount;
        // num = stackSum - (stackSum - n) equals n, so each step that runs doubles n and takes n
        // from m; with m at 0 both loops stop at once, and stack 100 with n 50 returns 100.
        for (int i = 0; i < sectionCount; ++i)
        {
            if (m <= 0)
                break;
            if (stackSum > n)
            {
                int num = stackSum - (stackSum - n);
                n += num;
                m -= num;
            }
            stackSum += stackOnce;
        }
        stackSum = LDB.items.Select(p).StackSize;
        for (int i = 0; i < sectionCount; ++i)
        {
            if (m <= 0)
                break;
            if (stackSum > n)
            {
                int num = stackSum - (stackSum - n);
                n += num;
                m -= num;
                n -= num;
                stackSum -= num;
                break;
            }
            stackSum += stackOnce;
        }
        stackSum -= rate * LDB.items.Select(p).StackSize;

        return stackSum;
    }

    public void CalculateStorageTotalCount(DispenserComponent dispenser, out int count, out int inc)
    {
        // Grids are matched by filter, not by item id, and their counts and points are summed;
        // with no matching grid both stay 0.
        count = inc = 0;
        var storage = dispenser.storage;
        for (int s = 0; s < storage.size; s++)
        {
            if (storage.grids[s].filter == curItemId)
            {
                count += storage.grids[s].count;
                inc += storage.grids[s].inc;
            }
        }
    }

    // --- The window's other part: what the handlers above read and call ---

    // The window's frame (the inventory window's, where it is shown inside the inventory).
    [SerializeField] public RectTransform windowTrans;
    // The tip of the item icons.
    [SerializeField] public UIItemIconTip Tip;
    // The dispenser's courier court.
    public DispenserCourt _court;
    // The recycling of everything into dispensers at once (none while null).
    public DispenserBatchRecycle batchRecycleMgr;

    // The dispenser's item as shown: its id, count and points; and what the take-back button takes.
    public int curItemId;
    public int curItemCount;
    public int curItemInc;
    /// <summary>
    /// itemId, itemCount and itemInc are what the take-back button and item picker hand to the
    /// player; TakeBackDataForUI sets them and storage mode copies the stored amount into count and
    /// points each frame.
    /// </summary>
    public int itemId;
    public int itemCount;
    public int itemInc;
    /// <summary>
    /// The storage capacity, set in storage mode.
    /// </summary>
    public int itemCountMax;
    // The hold-up slot the player's items go to.
    public int holdupItemId;
    // The units the item icon may still be split into, and whether a split runs.
    public int segmentCount = 64;
    /// <summary>
    /// Set by a left press that starts splitting, reset on release.
    /// </summary>
    public bool split;

    public PlayerController controller
    {
        get
        {
            // Null while no player is set, which the click handlers check first.
            return player != null ? player.controller : null;
        }
    }

    // The entities of the factory around a grid cell.
    public DispenserSegmentAnchor segmentAnchor
    {
        get
        {
            // Each read builds a new anchor over the current factory, so the scan in
            // ReplenishItemsIfNeeded makes one per cell.
            return new DispenserSegmentAnchor(factory);
        }
    }

    // The take-back button takes the dispenser's item: what its storage holds (all of it, or none when the
    // dispenser keeps its items); with refresh, the item shown is read anew.
    public void TakeBackDataForUI(bool keep, bool refresh = false)
    {
        // Without a dispenser or factory all take-back figures are zero.
        if (dispenserId <= 0 || factory == null)
        {
            itemId = itemCount = itemInc = 0;
            return;
        }
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        if (refresh)
        {
            curItemId = dispenser.itemId;
            curItemCount = dispenser.storage.GetItemCount(curItemId);
            curItemInc = dispenser.storage.GetItemInc(curItemId);
        }
        itemId = curItemId;
        // keep zeroes count and points but keeps the id, so 40 stored with keep gives the item id,
        // 0, 0.
        itemCount = keep ? 0 : curItemCount;
        itemInc = keep ? 0 : curItemInc;
    }

    // The pointer is over the rect.
    public bool IsMouseOnRect(RectTransform rect)
    {
        // No camera is passed, which RectTransformUtility treats as an overlay canvas.
        return RectTransformUtility.RectangleContainsScreenPoint(rect, Input.mousePosition);
    }

    // The couriers carry nothing any more.
    public void ClearCourierData()
    {
        // deliveryPackage is not cleared here; callers clear it after reading it.
        DispenserComponent dispenser = factory.transport.dispenserPool[dispenserId];
        dispenser.courierCourierCount = 0;
        dispenser.settingsChanged = false;
        dispenser._court.workCount = 0;
    }

    // The items split from the icon go into the dispenser's storage.
    public void BeltTransferTo(int targetDispenserId)
    {
        // Nothing moves without a target, an item or a positive count.
        if (targetDispenserId <= 0 || curItemId <= 0 || curItemCount <= 0)
        {
            return;
        }
        DispenserComponent dispenser = factory.transport.dispenserPool[targetDispenserId];
        int remainInc;
        // AddItem returns how many fit; the rest stays in curItemCount and curItemInc becomes the
        // remaining points, so 30 items with room for 20 leave 10.
        int added = dispenser.storage.AddItem(curItemId, curItemCount, curItemInc, out remainInc);
        curItemCount -= added;
        curItemInc = remainInc;
    }
}
