/*
 * Shows a planet's shield field and one field generator on the local planet. Each frame with a
 * nonzero fGenId, SetElementVisibility writes the field's capacity, charge, resistance and
 * recharge figures, then Refresh reads the generator's power consumer and picks one of three
 * texts: no energy drawn, charging, or consuming. Both re-run CheckFactoryValid, so factory,
 * powerSystem, defenseSystem and field follow whichever planet is local. Buttons toggle the alarm,
 * shield visibility, the minimap view and the field images, and the StringBuilders are reused by
 * setting Length to 0.
 */
using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;



public class UIFieldGeneratorWindow : ManualBehaviour
{
    [SerializeField] public UIGenericMenuButton menuButton;
    [SerializeField] public Text titleText;
    [SerializeField] public Text genNameText;

    [SerializeField] public UIButton alarmSwitchButton;
    [SerializeField] public Text alarmSwitchText;

    [SerializeField] public UIButton shieldVisibleButton;
    [SerializeField] public UIButton mapButton;
    [SerializeField] public UIButton viewModeSwitch;

    [Header("行星护盾")]
    [SerializeField] public Text damageResistanceAmountText;
    [SerializeField] public Text currentFieldEnergyText;
    [SerializeField] public Text globalCoverageLabel;
    [SerializeField] public Text globalCoverageText;
    [SerializeField] public Text fieldEnergyCapText;
    [SerializeField] public Text resistValueText;
    [SerializeField] public Text rechargeValueText;
    [SerializeField] public Text recoverValueText;
    [SerializeField] public Image fieldEnergyCapImg;
    [SerializeField] public Image fieldEnergyImg;
    [SerializeField] public Image visibleCheck;
    /// <summary>
    /// Toggled by the visibility button and copied into factoryModel.showFieldGen and the check
    /// image.
    /// </summary>
    [SerializeField] public bool isShieldVisible;
    [SerializeField] public RectTransform fieldImageTrans;
    [SerializeField] public RawImage fieldRawImage;

    [Header("行星护盾发生器")]
    [SerializeField] public Text fieldHoldingText;
    [SerializeField] public Text powerStatText;
    [SerializeField] public Text generatorCnt;
    [SerializeField] public Text energyValue;
    [SerializeField] public Text powerText;
    [SerializeField] public Image energyBar;
    [SerializeField] public Image arrow;
    [SerializeField] public Image arrow_fg;
    [SerializeField] public Image noPower;
    [SerializeField] public Image powerIcon;
    
    [Header("颜色")]
    [SerializeField] public Color powerFullColor;
    [SerializeField] public Color powerInColor;
    [SerializeField] public Color powerOutColor;
    [SerializeField] public Color powerLowColor;
    [SerializeField] public Color powerOutTextColor;
    [SerializeField] public Color powerFullTextColor;
    [SerializeField] public Color powerLowTextColor;
    [SerializeField] public Color energyBarTextColor;
    [SerializeField] public Color idleColor;

    public PlanetFactory factory;
    public PlanetATField field;
    public PowerSystem powerSystem;
    public DefenseSystem defenseSystem;
    public FactoryModel factoryModel;
    public Player player;
    public UIMinimap3DControl minimapControl;

    /// <summary>
    /// Follows the map button; in sandbox mode Refresh then reads consumer 1 for the no-power
    /// estimate.
    /// </summary>
    public bool isGotoPView;
    /// <summary>
    /// Defense view hides both field images.
    /// </summary>
    public bool isDefenseView;

    public int _fGenId;

    public StringBuilder powerSB;
    public StringBuilder energySB;
    public StringBuilder energySB_1;
    public StringBuilder damageSB;
    public StringBuilder damageResistSB;
    public StringBuilder resisitRecoverSB;
    public StringBuilder rechargeSB;
    public StringBuilder powerServedSB;
    public int frame;

    
    /// <summary>
    /// Setting the id calls _OnClose and OnFieldGeneratorIdChange; drawing happens in _OnUpdate
    /// while the id is nonzero.
    /// </summary>
    public int fGenId
    {
        get => _fGenId;
        set
        {
            _fGenId = value;
            _OnClose();
            OnFieldGeneratorIdChange();
        }
    }

    public override void _OnCreate()
    {
        // Each builder is reused by setting Length to 0 before writing.
        powerSB = new StringBuilder();
        energySB = new StringBuilder();
        energySB_1 = new StringBuilder();
        damageSB = new StringBuilder();
        damageResistSB = new StringBuilder();
        resisitRecoverSB = new StringBuilder();
        rechargeSB = new StringBuilder();
        powerServedSB = new StringBuilder();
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
        EventSystem.AddUIButtonClickListener(alarmSwitchButton, OnAlarmSwitchButtonClicked);
        EventSystem.AddUIButtonClickListener(shieldVisibleButton, OnShieldVisibleButtonClicked);
        EventSystem.AddUIButtonClickListener(mapButton, OnMapButtonClicked);
        EventSystem.AddUIButtonClickListener(viewModeSwitch, OnViewModeSwitchClicked);
    }

    public override void _OnUnregEvent()
    {
        EventSystem.RemoveUIButtonClickListener(alarmSwitchButton, OnAlarmSwitchButtonClicked);
        EventSystem.RemoveUIButtonClickListener(shieldVisibleButton, OnShieldVisibleButtonClicked);
        EventSystem.RemoveUIButtonClickListener(mapButton, OnMapButtonClicked);
        EventSystem.RemoveUIButtonClickListener(viewModeSwitch, OnViewModeSwitchClicked);
    }

    public override void _OnOpen()
    {
    }

    public override void _OnClose()
    {
    }

    public override void _OnUpdate()
    {
        if (fGenId == 0)
        {
            return;
        }
        // The field figures are written first, then the generator's power texts.
        SetElementVisibility();
        Refresh();
    }

    public void SetElementVisibility()
    {
        // Factory and field are re-read on each call, so the window follows the local planet.
        CheckFactoryValid();
        if (factory == null)
            return;
        PlanetATField field = this.field;
        if (field == null)
            return;
        menuButton.itemTitles = "单建面板";
        StringBuilder stringBuilder = this.powerSB;
        stringBuilder.Length = 0;
        stringBuilder = this.energySB;
        stringBuilder.Length = 0;
        // Capacity in MJ with three decimals, so energyCap 2500000 gives 2.5.
        stringBuilder.AppendNumber(field.energyCap / 1000000.0f, 3);
        stringBuilder.Append(" MJ");
        fieldEnergyCapText.text = stringBuilder.ToString();
        stringBuilder = this.energySB_1;
        stringBuilder.Length = 0;
        stringBuilder.AppendNumber(field.currentEnergy / 1000000.0f, 3);
        stringBuilder.Append(" MJ");
        currentFieldEnergyText.text = stringBuilder.ToString();
        fieldEnergyImg.fillAmount = field.currentEnergy / (float)field.energyCap;
        // The percentage is truncated, so 750 of 1000 gives 75, and it replaces the MJ text just
        // written to currentFieldEnergyText.
        int num = (int)(field.currentEnergy * 100.0 / field.energyCap);
        currentFieldEnergyText.text = num + "%";
        stringBuilder = this.damageSB;
        stringBuilder.Length = 0;
        stringBuilder.Append("E为单次伤害值".Translate());
        damageResistanceAmountText.text = stringBuilder.ToString();
        stringBuilder = this.damageResistSB;
        stringBuilder.Length = 0;
        // The resistance spend is shown times 10 with no decimals.
        stringBuilder.AppendNumber(field.resistSpendPerSecond * 10, 0);
        resistValueText.text = stringBuilder.ToString();
        stringBuilder = this.resisitRecoverSB;
        stringBuilder.Length = 0;
        stringBuilder.AppendNumber(field.resistRecoverPerSec, 0);
        recoverValueText.text = stringBuilder.ToString();
        stringBuilder = this.rechargeSB;
        stringBuilder.Length = 0;
        // Local charge rate in MW with three decimals; UpdateDisplayColor writes the same text.
        stringBuilder.AppendNumber(ATField.localChargeRate / 1000000.0, 3);

        stringBuilder.Append(" MW");
        rechargeValueText.text = stringBuilder.ToString();
        this.player = GameMain.mainPlayer;
    }

    public void Refresh()
    {
        CheckFactoryValid();
        if (factory == null)
            return;
        ATFieldGenerator fGenerator = factory.defenseSystem.fGenPool[fGenId];
        // A missing generator, or one without a live power consumer, leaves the texts as they
        // were.
        if (fGenerator == null || fGenerator.id <= 0 || fGenerator.pcId <= 0 || factory.powerSystem.consumerPool[fGenerator.pcId].id <= 0)
            return;
        PowerConsumerComponent pCon = factory.powerSystem.consumerPool[fGenerator.pcId];
        // The field is indexed by planet index + 1, as in CheckFactoryValid.
        ATField field = factory.defenseSystem.fPool[factory.planet.index + 1];
        if (fGenerator.alarmState)
            alarmSwitchText.text = "无蜂鸣告警".Translate();
        else
            alarmSwitchText.text = "蜂鸣告警".Translate();
        StringBuilder stringBuilder = this.powerSB;
        stringBuilder.Length = 0;
        double num;
        // Three cases follow: no energy drawn, charging, and consuming.
        if (pCon.requiredEnergy == 0)
        {
            stringBuilder.Append("断电".Translate());
            powerStatText.text = stringBuilder.ToString();
            powerText.text = "0MW";
            // In sandbox planet view the estimate reads consumer 1; otherwise it reads this
            // consumer, whose requiredEnergy is 0 in this branch, so the text shows infinity.
            bool flag = isGotoPView && defenseSystem.gameData.gameDesc.isSandboxMode;
            float num2;
            if (flag)
            {
                num2 = factory.powerSystem.consumerPool[1].requiredEnergy;
                // num is energy × 60 / machineToPeakOutputRatio, truncated to whole seconds in the
                // text.
                num = (double)num2 * 60.0 / (double)ProductionStatistics.machineToPeakOutputRatio;
            }
            else
            {
                num2 = pCon.requiredEnergy;
                num = (double)num2 * 60.0 / (double)ProductionStatistics.machineToPeakOutputRatio;
            }
            if (num2 == 0)
            {
                fieldHoldingText.text = "余电量可供".Translate(double.PositiveInfinity) + "\n" + "秒的护盾消耗".Translate();
            }
            else
            {
                fieldHoldingText.text = "余电量可供".Translate((int)num) + "\n" + "秒的护盾消耗".Translate();
            }
        }
        else if (pCon.isChargingMode)
        {
            // The charge percent is localChargeRate / requiredEnergy × 100, so 2 MW against 4 MW
            // shows 50%.
            double num3 = (double)ATField.localChargeRate / (double)pCon.requiredEnergy;

            stringBuilder.Append("补充".Translate());
            stringBuilder.Append(" ");
            stringBuilder.AppendNumber(num3 * 100, pCon.requiredEnergy == 0 ? 0 : 2);
            stringBuilder.Append("%");
            powerStatText.text = stringBuilder.ToString();
            stringBuilder = this.energySB;
            stringBuilder.Length = 0;
            // The MW figure is replaced by 0.0 while the bar text color equals the idle color.
            if (energyBarTextColor != idleColor)
                stringBuilder.AppendNumber(pCon.requiredEnergy / 1000000.0, 1);
            else
                stringBuilder.Append("0.0");
            stringBuilder.Append(" MW");
            powerText.text = stringBuilder.ToString();
            // When the star's gas heat is under 30% of its energy and the planet id exceeds 100 ×
            // star index, the texts switch to the low-temperature stop.
            if (factory.planet.star.gasTotalHeat / factory.planet.star.energy < 0.3f && factory.planet.id > 100 * factory.planet.star.index)
            {
                powerText.text = "0.0 MW";
                stringBuilder.Length = 0;
                powerStatText.text = "低温停机".Translate();
                powerText.text = "0.0 MW";
            }
            powerText.color = energyBarTextColor;
            int energyFactor = factory.CalcEnergyFactor(ref field);
            float num4 = EnergyShieldSystem.EnergySupplyUpperCoefficient();
            // num5 is the reachable cap: mainEnergyCap × (1 + 4(1 - resistPower)/3) × (1 +
            // energyFactor/10) × num4; cap 1000, resistPower 0.25, factor 0 and num4 1 give 1000 ×
            // 2 = 2000.
            int num5 = (int)(field.mainEnergyCap * (1.0 + 4.0 * (1.0 - field.resistPower) / 3.0) * (1 + energyFactor / 10.0) * num4);
            int mainEnergy = field.mainEnergy;
            // The field counts as full when the missing energy is no more than the consumer's
            // requiredEnergy.
            if (num5 - mainEnergy <= pCon.requiredEnergy)
            {
                arrow_fg.sprite = null;
                arrow_fg.color = energyBarTextColor;
                fieldHoldingText.text = "护盾电量已满，后续防御无需占用发生器输入".Translate();
            }
            else
            {
                // The arrow shows the no-power sprite under the same low-temperature test, read
                // from the galaxy's star.
                arrow_fg.sprite = GameMain.data.galaxy.star.gasTotalHeat / GameMain.data.galaxy.star.energy < 0.3f && factory.planet.id > 100 * factory.planet.star.index ? noPower.sprite : arrow.sprite;
                // power_in is 25 per energy factor; a charging time is shown only when a positive
                // factor can reach the cap.
                float power_in = energyFactor * 25;
                if (energyFactor > 0)
                {
                    if (mainEnergy + power_in * pCon.requiredEnergy * num4 >= num5)
                    {
                        // time_to_full = missing / power_in / num4 / requiredEnergy, split into
                        // minutes and seconds, so 125 gives 2 and 5 and shows as 02:05.
                        double time_to_full = (num5 - mainEnergy) / power_in / num4 / pCon.requiredEnergy;
                        (int min, int sec) = ((int)Math.Floor(time_to_full / 60), (int)(time_to_full % 60));
                        string showed_time = "";
                        // Minutes are zero-padded below 10 and seconds to two digits.
                        if (min <= 0)
                            showed_time = $"00:{sec.ToString("00")}";
                        else if (min > 0 && min < 10)
                            showed_time = $"0{min}:{sec.ToString("00")}";
                        else showed_time = $"{min}:{sec.ToString("00")}";
                        fieldHoldingText.text = "护盾电量充满预计需".Translate() + "" + showed_time + "";
                    }
                    else
                        fieldHoldingText.text = "暂无充能预计".Translate();

                }
                else
                {
                    // With no factor, a main energy of at least a tenth of the cap shows when
                    // charging mode starts, cap / 10 / requiredEnergy; below a tenth a fixed
                    // notice is shown.
                    if (mainEnergy * 10 >= field.mainEnergyCap)
                        fieldHoldingText.text = "时减伤防御将进入充能模式".Translate((field.mainEnergyCap / 10f / pCon.requiredEnergy).ToString()) + "\n" + "暂无充能预计".Translate();
                    else
                        fieldHoldingText.text = "护盾电量不足暂后无预计充能时间，后续防御进入充能模式，充满后恢复减伤防御".Translate() + "";
                }

            }
        }
        else
        {
            powerStatText.text = stringBuilder.Length == 0 ? "消耗".Translate() : stringBuilder.ToString();
            powerStatText.text = "消耗".Translate();
            stringBuilder = this.energySB;
            stringBuilder.Length = 0;
            stringBuilder.AppendNumber(pCon.requiredEnergy / 1000000.0, 3);
            stringBuilder.Append(" MW");
            powerText.text = stringBuilder.ToString();

            powerText.color = energyBarTextColor;

            // num2 is the spend per second in MW; 10 × current / cap / num2 is truncated, so 500
            // of 1000 with 2 MW spend gives 2.
            double num2 = (double)field.resistSpendPerSecond / 1000000.0;
            fieldHoldingText.text = "余电量可供".Translate((int)(10 * field.currentEnergy / field.energyCap / num2)) + "亿护盾消耗\n" + "可减伤防御护盾攻击次".Translate();
        }
        // Both texts end with UIAssemblerGlobalWindow.EnergyFactor.
        fieldHoldingText.text += " \n " + $"战斗发电机存在数量 总护盾的倍率为 {UIAssemblerGlobalWindow.EnergyFactor}";
        generatorCnt.text = $"战斗发电机存在数量 总护盾的倍率为 {UIAssemblerGlobalWindow.EnergyFactor}" ;
    }

    public void UpdateDisplayColor(FieldGeneratorComponent fGen, float fh)
    {
        PowerConsumerComponent powerConsumerComponent = factory.powerSystem.consumerPool[fGen.pcId];
        this.arrow.color = energyBarTextColor;
        this.arrow_fg.color = energyBarTextColor;
        this.energyBar.color = energyBarTextColor;
        this.powerIcon.color = energyBarTextColor;
        this.noPower.color = powerLowTextColor;
        // fh at or below 0 switches everything to the idle color with paused texts and a holding
        // estimate of current energy / spend / 1000000; fh below 0.5 uses the low colors.
        if (fh <= 0f)
        {
            this.energyBar.color = idleColor;
            this.arrow.color = idleColor;
            this.arrow_fg.color = idleColor;
            this.noPower.color = idleColor;
            this.powerIcon.color = idleColor;
            this.powerText.color = idleColor;
            this.powerStatText.text = "暂停 休息中".Translate(); ;
            this.powerText.text = "0MW";
            double sendingDuration = (double)(field.currentEnergy / field.resistSpendPerSecond) / 1000000.0;
            // A consumer drawing nothing shows infinity instead of the estimate.
            if (powerConsumerComponent.requiredEnergy == 0L)
            {
                this.fieldHoldingText.text = "余电量可供".Translate(double.PositiveInfinity.ToString()) + "\n" + "秒的护盾消耗".Translate();
            }
            else
            {
                this.fieldHoldingText.text = "余电量可供".Translate((int)sendingDuration) + "\n" + "秒的护盾消耗".Translate();

            }
        }
        else if (fh < 0.5f)
        {
            this.energyBar.color = powerLowColor;
            this.powerText.color = powerLowColor;
            this.arrow.color = powerLowColor;
            this.powerIcon.color = powerLowColor;
        }
        // The recharge text is rewritten as in SetElementVisibility.
        StringBuilder stringBuilder = this.rechargeSB;
        stringBuilder.Length = 0;
        stringBuilder.AppendNumber(ATField.localChargeRate / 1000000.0, 3);

        stringBuilder.Append(" MW");
        rechargeValueText.text = stringBuilder.ToString();
    }

    public void DetermineMaterial()
    {
        // The factory's planet id, or 0 with no factory, picks the factory used for every
        // qualifying node.
        int targetPlanetIndex = (factory != null) ? factory.planetId : 0;
        PlanetData planetById = null;
        CheckDysonSphereValid();
        if (dysonSwarm == null)
        {
            return;
        }
        PlanetFactory planetFactory = null;
        if (targetPlanetIndex > 0)
        {
            planetById = GameMain.data.galaxy.PlanetById(targetPlanetIndex);
            if (planetById != null)
            {
                planetFactory = GameMain.data.GetFactory(targetPlanetIndex);
            }
        }
        PlanetFactory planetFactory2 = planetFactory;
        for (int i = 0; i < dysonSwarm.nodeCursor; i++)
        {
            DysonNode dysonNode = dysonSwarm.nodePool[i];
            // A node qualifies when present, live by id, with positive sp, layer and proto, and
            // when its building proto has archAssembler set.
            if (dysonNode != null && dysonNode.id == i && dysonNode.sp > 0 && dysonNode.layerId > 0 && dysonNode.protoId > 0)
            {
                if (LDB.buildings.Select((int)dysonSwarm.nodePool[i].protoId).archAssembler)
                {
                    // One DysonLogic is built per qualifying node from this window, the factory
                    // index and the node id.
                    DysonLogic dysonLogic = new DysonLogic(this, planetFactory2.index, dysonSwarm.nodePool[i].id);
                }
            }
        }


    }

    public void OnAlarmSwitchButtonClicked(int obj)
    {
        bool flag;
        // With sandbox tools and Ctrl and Alt held, every generator from index 1 gets the inverse
        // of this one's state, so mixed states become one; otherwise only this generator flips.
        if (GameMain.sandboxToolsEnabled && VFInput.control && VFInput.alt)
        {
            ATFieldGenerator[] fGenPool = this.factory.defenseSystem.fGenPool;
            flag = !fGenPool[fGenId].alarmState;
            for (int i = 1; i < fGenPool.Length; i++)
            {
                fGenPool[i].alarmState = flag;
            }
        }
        else
        {
            flag = !factory.defenseSystem.fGenPool[fGenId].alarmState;
            factory.defenseSystem.fGenPool[fGenId].alarmState = flag;
        }

    }

    public void OnShieldVisibleButtonClicked(int obj)
    {
        isShieldVisible = !isShieldVisible;
        // The model flag and the check image follow the toggle, and the damage label is rewritten.
        factoryModel.showFieldGen = isShieldVisible;
        visibleCheck.enabled = isShieldVisible;
        StringBuilder stringBuilder = damageSB;
        stringBuilder.Length = 0;
        stringBuilder.Append("E为单次伤害值".Translate());
        damageResistanceAmountText.text = stringBuilder.ToString();
    }

    public void OnMapButtonClicked(int obj)
    {
        isGotoPView = !isGotoPView;
        // The minimap goes to planet-orbit view when on and to planet view when off.
        if (isGotoPView)
        {
            this.minimapControl.SetState(UIMinimap3DControl.EState.PlanetOrbit);

        }
        else
        {
            this.minimapControl.SetState(UIMinimap3DControl.EState.Planet);
        }
    }

    public void OnViewModeSwitchClicked(int obj)
    {
        isDefenseView = !isDefenseView;
        // Defense view hides both field images; leaving it shows them again.
        if (isDefenseView)
        {
            fieldImageTrans.gameObject.SetActive(false);
            fieldRawImage.gameObject.SetActive(false);
        }
        else
        {
            fieldImageTrans.gameObject.SetActive(true);
            fieldRawImage.gameObject.SetActive(true);
        }
    }

    public void CloseNormal()
    {
        isGotoPView = false;
        factoryModel.showFieldGen = false;
        // Planet view is set now and again on the logic thread, the globe is focused on the local
        // planet, and the logic thread also clears isGotoPView and, where the chain exists,
        // factorySystem.shieldMode.
        minimapControl.SetState(UIMinimap3DControl.EState.Planet);
        VFPreload.InvokeOnLogicThread(delegate
        {
            minimapControl.SetState(UIMinimap3DControl.EState.Planet);
        });
        UIRoot.instance.uiGame.planetGlobe.OnPlanetClick(GameMain.localPlanet);
        VFPreload.InvokeOnLogicThread(delegate
        {
            isGotoPView = false;
            if (GameMain.localPlanet?.factory?.factorySystem != null)
            {
                GameMain.localPlanet.factory.factorySystem.shieldMode = 0;
            }
        });
    }

    public void OnFieldGeneratorIdChange()
    {
        if (fGenId == 0)
        {
            return;
        }
    }

    // The star's swarm, whose nodes DetermineMaterial walks.
    public DysonSwarm dysonSwarm;

    // The window's factory is the local planet's, with its systems and field; none away from a planet.
    public void CheckFactoryValid()
    {
        PlanetData planet = GameMain.localPlanet;
        factory = (planet != null) ? planet.factory : null;
        if (factory == null)
        {
            return;
        }
        powerSystem = factory.powerSystem;
        defenseSystem = factory.defenseSystem;
        int fieldIndex = planet.index + 1;
        // The field is entry planet index + 1 of fPool, or null when that index is beyond the
        // pool.
        field = (fieldIndex < defenseSystem.fPool.Length) ? defenseSystem.fPool[fieldIndex] : null;
    }

    // The swarm is the local star's sphere's, none where the star has no sphere.
    public void CheckDysonSphereValid()
    {
        StarData star = GameMain.localStar;
        DysonSphere sphere = (star != null) ? star.dysonSphere : null;
        dysonSwarm = (sphere != null) ? sphere.swarm : null;
    }
}
