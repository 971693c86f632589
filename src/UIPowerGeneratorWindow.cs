/*
 * Shows a window for one power generator chosen by id, fades it with a lerped alpha and height,
 * and on each update fills status widgets from the generator's pool entry. Those widgets cover
 * product remaining time, fuel and catalyst state, wind arrows, and the gamma group's texts. A
 * negative generatorId turns positive once genPool holds an entry with that id. An id past the
 * pool length becomes -1 and closes the component window, and a slot whose id differs fades the
 * window out. Button handlers pass the generator id to the storage window's delivery mode.
 * Transfers move items between the player's package and the generator's product store.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerGeneratorWindow : ManualBehaviour
{
    public int generatorId
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._generatorId;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._generatorId = value;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
        this.factory = null;
        this.powerSystem = null;
        this.player = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        // Detaches the storages from the grids on the catalyst and product icons and hides the
        // alarm mask.
        this.cataIcon.gameObject.GetComponent<UIStorageGrid>().storage = null;
        this.productIcon.gameObject.GetComponent<UIStorageGrid>().storage = null;
        this.alarmSwitchMask.SetActive(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        this.factory = this.gameData.localPlanet.factory;
        this.powerSystem = ((this.factory != null) ? this.factory.powerSystem : null);
        this.player = this.gameData.mainPlayer;
        // As in the exchanger window, fade starts 0.5 below its target so DoFade animates from
        // there.
        this.fade = this.fadeTarget - 0.5f;
        this.toHeight = this.defaultHeight * this.fadeTarget;
        this.speedText.text = LDB._checkstatus(957, 950);
        this.cgs.SetAlpha(this.fade);
        StyleSelect.PlayClick();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        this.DoFade();
        this.powerGenSB.EnsureCapacity(16);
        this.powerNetworkDesc.SetTargetOffsetAndAnchor(0f, -30f, 0f, 1f);
        this.gameData.DetermineRelative();
        // powerSystem is checked before the pool is indexed with the absolute id.
        if (this.powerSystem != null && this.generatorId < 0 && this.powerSystem.genPool[-this.generatorId].id > 0)
        {
            this.generatorId = -this.generatorId;
        }
        // An id beyond genPool no longer names a generator and is dropped to -1.
        if (this.generatorId > 0 && this.powerSystem.genPool.Length <= this.generatorId)
        {
            this.generatorId = -1;
            if (this.uiGame.Has2<UIComponentWindow>(288925UL))
            {
                ((UIComponentWindow)this.uiGame.WinActive1).Close();
            }
        }
        if (this.powerSystem == null || this.generatorId <= 0)
        {
            this.fadeTarget = 0f;
            return;
        }
        this.fadeTarget = 1f;
        PowerGeneratorComponent powerGeneratorComponent = this.powerSystem.genPool[this.generatorId];
        // A mismatched slot id means the slot does not hold this generator, so the window fades
        // out.
        if (powerGeneratorComponent.id != this.generatorId)
        {
            this.fadeTarget = 0f;
            return;
        }
        this.titleText.text = string.Format(LDB._checkstatus(43, 40), this.generatorId);
        // Within 3600 seconds of the game clock's realtime stamp, marqueeTime steps down by half
        // of fixedDeltaTime and wraps by adding 1 when it goes negative. Otherwise, * and % bind
        // left to right, so the value is 0.2 + (realtime × 0.002) % (1 - marqueeTime).
        if (Time.realtimeSinceStartup - GameMain.gameTime.realtimeSinceStartup < 3600f)
        {
            this.marqueeTime -= Time.fixedDeltaTime * 0.5f;
            if (this.marqueeTime < 0f)
            {
                this.marqueeTime += 1f;
            }
        }
        else
        {
            this.marqueeTime = 0.2f + Time.realtimeSinceStartup * 0.002f % (1f - this.marqueeTime);
        }
        if (powerGeneratorComponent.productId > 0)
        {
            // The window is resized only when the product group changes visibility: 400 when it
            // appears and 228 when it hides.
            if (!this.group5_product.gameObject.activeSelf)
            {
                this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, 400f);
                this.group5_product.gameObject.SetActive(true);
            }
            ItemProto itemProto = LDB.items.Select(powerGeneratorComponent.productId);
            this.productIcon.sprite = itemProto.iconSprite;
            // The circle fills counter-clockwise while product remains and clockwise once it is
            // exhausted.
            this.productCircleFg.fillClockwise = !(powerGeneratorComponent.productRemainning > 0);
            if (powerGeneratorComponent.productRemainning > 0)
            {
                this.productCircleFg.fillAmount = 1f;
                this.productCircleFg.color = GameMain.history.techStates[powerGeneratorComponent.productId].canBeMined ? this.powerColor1 : this.powerColor0;
                if (!GameMain.history.techStates[powerGeneratorComponent.productId].canBeMined)
                {
                    this.productCountText.text = "无法开采".Translate();
                }
                else if (powerGeneratorComponent.productRemainning > 7200)
                {
                    this.productCountText.text = "有效".Translate();
                }
                else if (powerGeneratorComponent.productRemainning > 3600)
                {
                    this.productCountText.text = "预警".Translate();
                    this.productCircleFg.color = this.powerColor2;
                }
                else
                {
                    this.productCountText.text = "即将耗尽".Translate();
                    this.productCircleFg.color = this.powerColor3;
                }
            }
            else
            {
                this.productCircleFg.fillAmount = 0f;
                this.productCircleFg.color = this.powerColor3;
                this.productCountText.text = LDB._checkstatus(150, 140);
            }
            this.powerGenSB.Clear();
            // Remaining ticks are split into hours, minutes and seconds using 3600 and 60. For
            // example, 7384 gives 2, 3 and 4, each followed by its suffix text.
            this.powerGenSB.Append((powerGeneratorComponent.productRemainning / 3600).ToString());
            this.powerGenSB.Append(LDB._checkstatus(935, 928));
            this.powerGenSB.Append((powerGeneratorComponent.productRemainning % 3600 / 60).ToString());
            this.powerGenSB.Append(LDB._checkstatus(933, 926));
            this.powerGenSB.Append((powerGeneratorComponent.productRemainning % 60).ToString());
            this.powerGenSB.Append(LDB._checkstatus(948, 941));
            this.productSpeedText.text = this.powerGenSB.ToString();
        }
        else if (this.group5_product.gameObject.activeSelf)
        {
            this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, 228f);
            this.group5_product.gameObject.SetActive(false);
        }
        // Unity's implicit bool conversion makes this true only when the rect is assigned and not
        // destroyed.
        if (this.group4_gammainfo)
        {
            // fuelCount is 0, 1 or 2, counting the fuel and sub-fuel ids that are set. The circle
            // fills clockwise when exactly one of them is set.
            int fuelCount = 0;
            if (powerGeneratorComponent.fuelId > 0)
            {
                fuelCount++;
            }
            if (powerGeneratorComponent.subFuelId > 0)
            {
                fuelCount++;
            }
            if (fuelCount > 0)
            {
                ItemProto itemProto = LDB.items.Select(powerGeneratorComponent.fuelId);
                this.fuelIcon2.sprite = itemProto.iconSprite;
                // The circle color follows the remoteAlert flag, which OnAlarmSwitchButtonClick
                // toggles.
                this.fuelCircle2.color = GameMain.history.remoteAlert ? this.powerColor3 : this.powerColor2;
            }
            else
            {
                this.fuelIcon2.sprite = null;
                this.fuelCircle2.color = this.powerColor0;
            }
            this.fuelCircle2.fillClockwise = (fuelCount % 2 == 1);
            this.fuelCircle2.fillAmount = 1f;
            this.gammaMode1Button.UpdateDisableState();
            this.gammaMode2Button.UpdateDisableState();
            if (powerGeneratorComponent.catalystPoint > 0)
            {
                this.fuelText2.text = "燃料棒".Translate();
                this.fuelText2.color = GameMain.history.techStates[powerGeneratorComponent.fuelId].canBeMined ? this.powerColor1 : this.powerColor0;
                this.fuelIcon2.color = Color.white;
                if (!GameMain.history.techStates[powerGeneratorComponent.fuelId].canBeMined)
                {
                    this.fuelCount2.text = LDB._checkstatus(515, 506);
                }
                else if (powerGeneratorComponent.fuelHeat > 2000000f)
                {
                    this.fuelCount2.text = "有效".Translate();
                    this.fuelIcon2.color = this.powerColor1;
                }
                else if (powerGeneratorComponent.fuelHeat > 1000000f)
                {
                    this.fuelCount2.text = "预警".Translate();
                    this.fuelIcon2.color = this.powerColor2;
                }
                else if (this.player.package.GetItemCount(powerGeneratorComponent.fuelId) > 0)
                {
                    this.fuelCount2.text = "将自动补充".Translate();
                    this.fuelIcon2.color = this.powerColor2;
                }
                else
                {
                    this.fuelCount2.text = "将运行至瞬时".Translate();
                    this.fuelIcon2.color = this.powerColor3;
                }
                if (powerGeneratorComponent.fuelHeat <= 1000000f)
                {
                    this.fuelCircle2.fillClockwise = ((float)fuelCount % 2f > 0f);
                }
                // For fuel id 1803 the local coefficient is cleared. It is restored from
                // remoteCoef only while the assembler at catalystId has a recipe, and compact mode
                // is turned on when it has none.
                if (powerGeneratorComponent.fuelId == 1803)
                {
                    powerGeneratorComponent.localCoef = 0f;
                    if (this.factory.factorySystem.assemblerPool[powerGeneratorComponent.catalystId].curRecipeId > 0)
                    {
                        powerGeneratorComponent.localCoef = GameMain.history.remoteCoef;
                        this.powerNetworkDesc.SetCompactMode(false);
                    }
                    else
                    {
                        this.powerNetworkDesc.SetCompactMode(true);
                    }
                }
                else
                {
                    this.powerNetworkDesc.SetCompactMode(false);
                }
                // This message overrides any fuel count text set above.
                if (powerGeneratorComponent.fuelId == 1803 && powerGeneratorComponent.localCoef == 0f)
                {
                    this.fuelCount2.text = "连接反物质装置盒".Translate();
                    this.fuelIcon2.color = this.powerColor2;
                }
                // Outside sandbox mode, gamma buttons that cannot be clicked have their highlight
                // multiplier dimmed to 0.15. In sandbox mode the count text is replaced and
                // compact mode is turned off.
                if (!this.factory.gameData.sandboxToolsEnabled)
                {
                    if (!this.gammaMode1Button.button.interactable)
                    {
                        this.gammaMode1Button.highlightColors2.multiplier = 0.15f;
                    }
                    if (!this.gammaMode2Button.button.interactable)
                    {
                        this.gammaMode2Button.highlightColors2.multiplier = 0.15f;
                    }
                }
                else
                {
                    this.fuelCount2.text = "无法查看配方".Translate();
                    this.powerNetworkDesc.SetCompactMode(false);
                }
                this.speedArrows[0].gameObject.SetActive(true);
                this.speedArrows[1].gameObject.SetActive(true);
                this.speedArrows[2].gameObject.SetActive(true);
                // The speed shown is the rounded-up square root of capacityCurrentTick / 5000. For
                // example, 500000 gives sqrt(100) = 10.
                this.speedText.text = ((int)Maths.SqrtRoundUp((long)(powerGeneratorComponent.capacityCurrentTick / 5000L))).ToString();
            }
            else
            {
                int availableCount = 0;
                if (powerGeneratorComponent.fuelId > 0)
                {
                    availableCount += this.player.package.GetItemCount(powerGeneratorComponent.fuelId);
                }
                if (powerGeneratorComponent.subFuelId > 0)
                {
                    availableCount += this.player.package.GetItemCount(powerGeneratorComponent.subFuelId);
                }
                // Each arrow appears only at or above its threshold: -0.8, 0 and 0.8. For example,
                // wind 0.5 shows the first two arrows.
                if (powerGeneratorComponent.wind < -0.8f)
                {
                    this.speedArrows[0].gameObject.SetActive(false);
                }
                else
                {
                    this.speedArrows[0].gameObject.SetActive(true);
                }
                if (powerGeneratorComponent.wind < 0f)
                {
                    this.speedArrows[1].gameObject.SetActive(false);
                }
                else
                {
                    this.speedArrows[1].gameObject.SetActive(true);
                }
                if (powerGeneratorComponent.wind < 0.8f)
                {
                    this.speedArrows[2].gameObject.SetActive(false);
                }
                else
                {
                    this.speedArrows[2].gameObject.SetActive(true);
                }
                this.fuelText2.text = "当前设备无法读取燃料棒".Translate();
                this.fuelText2.color = Color.gray;
                this.fuelIcon2.color = this.powerColor0;
                this.fuelCount2.text = "";
                if (availableCount > 0)
                {
                    this.fuelIcon2.sprite = null;
                    this.fuelCircle2.fillClockwise = false;
                }
                else
                {
                    this.fuelIcon2.sprite = null;
                    this.fuelCircle2.fillClockwise = false;
                }
                this.speedText.text = null;
                this.powerNetworkDesc.SetCompactMode(false);
            }
            // The gamma text depends on which DysonSphereInfo singleton state the projected sphere
            // matches. In the finalization state it shows gammaReceivingPower in millions with two
            // decimals, so 2,500,000 shows as 2.50.
            if (powerGeneratorComponent.projectShadow.dysonSphereInfo == UI.DysonSphereInfo.Instance.finalization)
            {
                this.gammaEtaText.text = ((float)GameMain.history.gammaReceivingPower / 1E+06f).ToString("n2");
            }
            else if (powerGeneratorComponent.projectShadow.dysonSphereInfo == UI.DysonSphereInfo.Instance.launchMode || powerGeneratorComponent.projectShadow.dysonSphereInfo == UI.DysonSphereInfo.Instance.dismantlingMode)
            {
                this.gammaEtaText.text = "发射模式统计过载/卸载星核".Translate();
            }
            else if (powerGeneratorComponent.projectShadow.dysonSphereInfo == UI.DysonSphereInfo.Instance.annihilation)
            {
                this.gammaEtaText.text = "轨道发射器耗尽".Translate();
            }
            else
            {
                this.gammaEtaText.text = "戴森球计划非最终阶段".Translate();
            }
            this.gammaDysonText.text = "戴森球战时重建成本".Translate() + " " + GameMain.history.gammaRequirement.ToString() + " " + "级".Translate();
            this.gammaWarmupText.text = LDB._checkstatus(450, 440);
            this.gammaOutputText.text = powerGeneratorComponent.genEnergyPerTick.ToString("n2").Replace(LDB._checkstatus(30, 30), "");
            // The increase text appears only while remoteCoef is nonzero.
            if (GameMain.history.remoteCoef != 0)
            {
                this.gammaOutputIncreaseText.text = powerGeneratorComponent.localCoef.ToString();
            }
            else
            {
                this.gammaOutputIncreaseText.text = "";
            }
        }
        // The catalyst icon, text and button show only when the gamma group is absent and a
        // catalyst id is set. The catalyst circle shows whenever the gamma group is absent.
        this.cataIcon.gameObject.SetActive(!this.group4_gammainfo && powerGeneratorComponent.catalystId > 0);
        this.cataSpeedText.gameObject.SetActive(!this.group4_gammainfo && powerGeneratorComponent.catalystId > 0);
        this.cataUIButton.button.gameObject.SetActive(!this.group4_gammainfo && powerGeneratorComponent.catalystId > 0);
        this.cataCircleFg.gameObject.SetActive(!this.group4_gammainfo);
        if (!this.group4_gammainfo && powerGeneratorComponent.catalystId > 0)
        {
            // The catalyst group dims to 0.78 when the player holds none of the item, and the
            // button is highlighted exactly when it is dimmed.
            this.cataGroup.SetAlpha(this.player.package.GetItemCount(powerGeneratorComponent.catalystId) == 0 ? 0.78f : 1f);
            this.cataUIButton.highlighted = (!this.cataGroup.alpha.Equals(1f));
            ItemProto itemProto = LDB.items.Select(powerGeneratorComponent.catalystId);
            this.cataIcon.sprite = itemProto.iconSprite;
            this.cataSpeedText.text = null;
            this.cataCircleFg.fillClockwise = true;
            this.cataCircleFg.fillAmount = 0f;
            this.cataCircleFg.color = Color.white;
        }
        // While the product group is visible, the product button's disabled flag is passed to the
        // catalyst button as 1 or 0.
        if (this.group5_product.gameObject.activeSelf)
        {
            this.cataUIButton.UpdateDisableState(new int[]
            {
                this.productUIButton.disabled ? 1 : 0
            });
        }
        else
        {
            this.cataUIButton.UpdateDisableState();
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DoFade()
    {
        // This uses the same lerp as the exchanger window. Hidden, the window resets to height 496
        // and clears needInventory; visible, its height is 400 × fadeTarget.
        this.fade = Mathf.Lerp(this.fade, this.fadeTarget, this.gameData.fixedDeltaTime * 30f);
        if (this.fade <= 0.005f)
        {
            this.toHeight = 496f;
            this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, this.toHeight);
            this.cgs.SetAlpha(this.fade);
            this.rectTransform.gameObject.SetActive(false);
            this.needInventory = false;
            return;
        }
        this.toHeight = 400f * this.fadeTarget;
        this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, this.toHeight);
        this.rectTransform.gameObject.SetActive(true);
        this.cgs.SetAlpha(this.fade);
        // The 20-unit reduction changes only the stored toHeight, not the size already applied
        // above.
        if (!this.group1)
        {
            this.toHeight -= 20f;
        }
        if (!this.needInventory)
        {
            this.needInventory = true;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnGeneratorIdChange()
    {
        this.cgs.SetAlpha(0f);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnFuelButtonClick()
    {
        // The fuel and product buttons open the generator's delivery view with slot 0, and the
        // catalyst button uses slot 1.
        this.uiGame.storageWindow.deliveryMode.OpenFuelGenerator(this.generatorId, 0);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnCataButtonClick()
    {
        this.uiGame.storageWindow.deliveryMode.OpenFuelGenerator(this.generatorId, 1);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnProductButtonClick()
    {
        this.uiGame.storageWindow.deliveryMode.OpenFuelGenerator(this.generatorId, 0);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnPlayerIntendToTransferItems(int _itemId, int _itemCount, int _itemInc)
    {
        if (this.generatorId <= 0)
        {
            return;
        }
        PowerGeneratorComponent powerGeneratorComponent = this.powerSystem.genPool[this.generatorId];
        if (powerGeneratorComponent.id != this.generatorId)
        {
            return;
        }
        // A positive count moves items from the player into the generator's product store, and a
        // negative count moves them back out.
        if (_itemCount > 0)
        {
            int added = powerGeneratorComponent.AddProductStacked(_itemId, _itemCount, _itemInc);
            int taken;
            this.player.package.TakeItemFromGrid(_itemId, out taken, _itemCount - added, out _, _itemInc);
            return;
        }
        if (_itemCount < 0)
        {
            _itemCount *= -1;
            // Only matching item ids are taken; a larger count is logged but still accepted.
            int takenCount = powerGeneratorComponent.TryTakeProduct(delegate (int itemId, int count, int inc)
            {
                if (itemId != _itemId)
                {
                    return false;
                }
                if (count > _itemCount)
                {
                    Debug.LogWarning(string.Format("Items GetFromSlot count:{0} is more than {1}", count, _itemCount));
                }
                return true;
            }, out _, out _);
            // Taken items are added to the package with inc 0.
            this.player.TryAddItemToPackage(_itemId, takenCount, 0, true, -2, false);
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnGammaMode1Click(int obj)
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnGammaMode2Click(int obj)
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnAlarmSwitchButtonClick(int obj)
    {
        // Flipping remoteAlert changes the fuel circle's color on the next update.
        GameMain.history.remoteAlert = !GameMain.history.remoteAlert;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnBoostSwitchButtonClick(int obj)
    {
        // The global boost flag mirrors the switch's active state.
        GameMain.history.remoteBoost = this.boostSwitch.active;
    }

    /// <summary>
    /// Splits n into m whole groups of p and leaves the remainder in n. For example, n 7 with p 3
    /// gives m 2, n 1, and a return of 2 × Cargo.MaxIncPerStack.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int split_inc(ref int n, ref int m, int p)
    {
        m = n / p;
        n -= m * p;
        return Cargo.MaxIncPerStack * m;
    }

    [SerializeField]
    public UIPowerNetworkDesc powerNetworkDesc;

    [SerializeField]
    public Text titleText;

    [SerializeField]
    public RectTransform rectTransform;

    [SerializeField]
    public RectTransform group0;

    [SerializeField]
    public RectTransform group1;

    [SerializeField]
    public RectTransform group2;

    [SerializeField]
    public RectTransform group4_gammainfo;

    [SerializeField]
    public RectTransform group5_product;

    [SerializeField]
    public RectTransform group6_elec;

    [SerializeField]
    public RectTransform speedGroup;

    [SerializeField]
    public RectTransform elecGroup;

    [SerializeField]
    public UIGenericMenuButton menuButton;

    [SerializeField]
    public Image elecCircleBlue;

    [SerializeField]
    public Image elecCircleRed;

    [SerializeField]
    public Text elecText;

    [SerializeField]
    public Image fuelCircle0;

    [SerializeField]
    public Image fuelCircle1a;

    [SerializeField]
    public Image fuelCircle1b;

    [SerializeField]
    public Image fuelCircle2;

    [SerializeField]
    public Image fuelCircleInc2;

    [SerializeField]
    public Text fuelText0;

    [SerializeField]
    public Text fuelText1a;

    [SerializeField]
    public Text fuelText1b;

    [SerializeField]
    public Text fuelText2;

    [SerializeField]
    public Image fuelIcon0;

    [SerializeField]
    public Image fuelIcon1a;

    [SerializeField]
    public Image fuelIcon1b;

    [SerializeField]
    public Image fuelIcon2;

    [SerializeField]
    public Image[] fuelIncs2;

    [SerializeField]
    public Text fuelCount1a;

    [SerializeField]
    public Text fuelCount1b;

    [SerializeField]
    public Text fuelCount2;

    [SerializeField]
    public Button fuelButton1;

    [SerializeField]
    public Button fuelButton2;

    [SerializeField]
    public Button fluidButton;

    [SerializeField]
    public UIButton fuelUIButton1;

    [SerializeField]
    public UIButton fuelUIButton2;

    [SerializeField]
    public UIButton fluidUIButton;

    [SerializeField]
    public UIButton alarmSwitchButton;

    [SerializeField]
    public Text alarmSwitchText;

    [SerializeField]
    public GameObject alarmSwitchMask;

    [SerializeField]
    public Image[] speedArrows;

    [SerializeField]
    public Text speedText;

    [SerializeField]
    public UIButton gammaMode1Button;

    [SerializeField]
    public UIButton gammaMode2Button;

    [SerializeField]
    public Image gammaWarmupFg;

    [SerializeField]
    public Text gammaWarmupText;

    [SerializeField]
    public Text gammaOutputText;

    [SerializeField]
    public Text gammaOutputIncreaseText;

    [SerializeField]
    public Text gammaEtaText;

    [SerializeField]
    public Text gammaReqText;

    [SerializeField]
    public Text gammaDysonText;

    [SerializeField]
    public CanvasGroup cataGroup;

    [SerializeField]
    public Image cataIcon;

    [SerializeField]
    public Image[] cataIncArrows;

    [SerializeField]
    public Text cataCountText;

    [SerializeField]
    public Text cataSpeedText;

    [SerializeField]
    public Image cataCircleFg;

    [SerializeField]
    public Button cataButton;

    [SerializeField]
    public UIButton cataUIButton;

    [SerializeField]
    public Image productIcon;

    [SerializeField]
    public Text productCountText;

    [SerializeField]
    public Text productSpeedText;

    [SerializeField]
    public Image productCircleFg;

    [SerializeField]
    public Button productButton;

    [SerializeField]
    public UIButton productUIButton;

    [SerializeField]
    public UISwitch boostSwitch;

    [SerializeField]
    public Sprite windSprite;

    [SerializeField]
    public Sprite solarSprite;

    [SerializeField]
    public Sprite gammaSprite;

    [SerializeField]
    public Sprite geothermalSprite;

    [SerializeField]
    public Color powerColor0;

    [SerializeField]
    public Color powerColor1;

    [SerializeField]
    public Color powerColor2;

    [SerializeField]
    public Color powerColor3;

    [SerializeField]
    public Color marqueeOnColor;

    [SerializeField]
    public Color marqueeOffColor;

    [SerializeField]
    public string lowPowerColorPrefix;

    [SerializeField]
    public string noPowerColorPrefix;

    [SerializeField]
    public string colorPostfix;

    public PlanetFactory factory;

    public PowerSystem powerSystem;

    public Player player;

    [SerializeField]
    public CanvasGroup cgs;

    public GameData gameData
    {
        get
        {
            return GameMain.data;
        }
    }

    public UIGame uiGame
    {
        get
        {
            return UIRoot.instance.uiGame;
        }
    }

    /// <summary>
    /// _OnOpen multiplies this by fadeTarget to seed toHeight.
    /// </summary>
    public float defaultHeight;

    public float fadeTarget;

    public float fade;

    public float toHeight;

    /// <summary>
    /// Kept out of Unity serialization. DoFade sets it while the window is visible and clears it
    /// once the window is hidden.
    /// </summary>
    [NonSerialized]
    public bool needInventory;

    /// <summary>
    /// A value of -1 means no generator is shown, so the update fades the window out.
    /// </summary>
    public int _generatorId = -1;

    /// <summary>
    /// Reused every update, after Clear, to build the product remaining-time text without
    /// allocating a new builder.
    /// </summary>
    public StringBuilder powerGenSB = new StringBuilder();

    public float marqueeTime;

    public int counter;
}
