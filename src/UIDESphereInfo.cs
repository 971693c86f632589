/*
 * Shows sphere-wide solar sail information for the sphere selected in the Dyson editor: a
 * histogram of sail life phases, bars counting sails by type, rocket and energy figures, and an
 * explanation panel with a button that switches sails to an eternal or normal status. _OnInit
 * caches the sphere and creates the shared StringBuilder, so it must run before _OnOpen and the
 * refresh methods that reuse sbw. _OnOpen fills every text and bar once. Afterwards the histogram
 * and sail bars are rebuilt by the refresh button or, when SetHistoRefreshInterval enables it, on
 * a timer in _OnUpdate. The remaining handlers act on the swarm directly, removing sails or
 * queuing status commands.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649

public class UIDESphereInfo : ManualBehaviour
{
#region Serialized Unity Fields
    [SerializeField] public UIDysonEditor editor;
    [SerializeField] public RectTransform selfRect;

    [SerializeField] public RectTransform sailStatRect;
    [SerializeField] public Text nodeCntText;
    [SerializeField] public Text shellGenText;
    [SerializeField] public Text sailCntText;
    [SerializeField] public Text swarmGenText;
    [SerializeField] public UIDEPowerDesc powerDesc;

    [SerializeField] public UIHistogram sailHistogram;
    [SerializeField] public Gradient histogradient;
    [SerializeField] public UIButton refreshButton;

    [SerializeField] public RectTransform barRect;
    [SerializeField] public Image blueBarImg;
    [SerializeField] public Image orangeBarImg;
    [SerializeField] public Text leftLabelText;
    [SerializeField] public Text rightLabelText;
    [SerializeField] public Text leftValueText;
    [SerializeField] public Text rightValueText;

    [SerializeField] public UIButton eternalButton;
    [SerializeField] public Text eternalTipText;
#endregion

#region Fields
    /// <summary>
    /// Timer state for automatic refresh, set by SetHistoRefreshInterval; histoDiv is the number of
    /// histogram buckets.
    /// </summary>
    public bool manualRefreshHisto;
    public float histoRefreshInterval;
    public float histoRefreshCd;
    public int histoDiv;
#endregion
    
    /// <summary>
    /// Cached in _OnInit from the editor's selection; the removal handlers read
    /// editor.selection.sphere afresh instead.
    /// </summary>
    public DysonSphere dysonSphere;
    public StringBuilder sbw;

    #region Member Definition
    /// <summary>
    /// Moves the sail statistics block vertically while keeping its x anchor.
    /// </summary>
    public float sailStatPosY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return sailStatRect.anchoredPosition.y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            sailStatRect.anchoredPosition = new Vector2(sailStatRect.anchoredPosition.x, value);
        }
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        // The sphere and StringBuilder are set first because the refresh calls that follow need
        // them.
        dysonSphere = editor.selection.sphere;
        sbw = new StringBuilder();
        InitSailHistogram();
        RefreshSailHistogram();
        RefreshSailStateStats();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        // refreshButton uses the UIButton int-argument event while the eternal button uses the
        // Unity Button listener; _OnUnregEvent removes both the same way.
        refreshButton.onClick += OnRefreshButtonClick;
        eternalButton.button.onClick.AddListener(OnSolarSailEternalButtonClick);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        refreshButton.onClick -= OnRefreshButtonClick;
        eternalButton.button.onClick.RemoveListener(OnSolarSailEternalButtonClick);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {

        // These refreshes run first, so the fill amounts they set on the two bar images are
        // overwritten further down in this method.
        RefreshSailHistogram();
        RefreshSailStateStats();

        sbw.Length = 0;
        sbw.Append(dysonSphere.rocketCount);
        sbw.Append("/");
        sbw.Append(dysonSphere.rocketCapacity);
        sailCntText.text = sbw.ToString();

        sbw.Length = 0;
        sbw.Append(DysonSphere.RocketGen(dysonSphere.starData));
        sbw.Append(" / ");
        sbw.Append(dysonSphere.gene);
        swarmGenText.text = sbw.ToString();

        // Bar width scales linearly: energyGenPerSail of 2E+11 gives 180 units, 4E+11 gives 360.
        barRect.sizeDelta = new Vector2((float)(360.0 * dysonSphere.energyGenPerSail / 4.0E+11), barRect.sizeDelta.y);
        // Both amounts are multiplied by the same deliver rate, so only their ratio decides the
        // bars.
        double energyDeliverMax = dysonSphere.energyGenCurrentTick * dysonSphere.energyDeliverRate;
        double energySendOut = dysonSphere.energySendOutByDysonNodeCurrentTick * dysonSphere.energyDeliverRate;
        // When delivery capacity does not exceed what the nodes send out, both bars switch to the
        // editor's hard yellow.
        bool flag = energyDeliverMax <= energySendOut;
        blueBarImg.color = flag ? UIDysonEditor.hardYellow : new Color(0f, 0.67451f, 1f, 0.36f);
        orangeBarImg.color = flag ? UIDysonEditor.hardYellow : new Color(0.78f, 0.52f, 0f, 0.36f);
        // The smaller amount is shown as a fraction of the larger and the larger bar is full; e.g.
        // deliver max 100 and send-out 40 give blue 0.4 and orange 1. A zero denominator gives 0.
        blueBarImg.fillAmount = (energySendOut <= energyDeliverMax) ? ((energyDeliverMax > 0.0) ? ((float)(energySendOut / energyDeliverMax)) : 0f) : 1f;
        orangeBarImg.fillAmount = (energyDeliverMax <= energySendOut) ? ((energySendOut > 0.0) ? ((float)(energyDeliverMax / energySendOut)) : 0f) : 1f;
        // When the bars differ by more than 0.01 and neither is nearly empty, they are nudged by
        // 0.002 in opposite directions, so 0.4 and 1 become 0.402 and 0.998.
        if (Mathf.Abs(blueBarImg.fillAmount - orangeBarImg.fillAmount) > 0.01f && Mathf.Min(blueBarImg.fillAmount, orangeBarImg.fillAmount) > 0.01f)
        {
            blueBarImg.fillAmount += 0.002f;
            orangeBarImg.fillAmount -= 0.002f;
        }

        sbw.Length = 0;
        // Total sail power is divided by 1E+15 and shown with three decimals.
        sbw.AppendFormat("{0:F3} TW", dysonSphere.totalSailPower / 1E+15);
        powerDesc.powerModuleC.SetText(sbw);

        sbw.Length = 0;
        sbw.AppendFormat("{0:F0} W", dysonSphere.energyGenPerSail);
        powerDesc.powerModuleE.SetText(sbw);

        sbw.Length = 0;
        // energyReqCoef is a fraction shown as a percentage, e.g. 0.5 becomes 50.00 %.
        sbw.AppendFormat("{0:F2} %", dysonSphere.energyReqCoef * 100.0);
        powerDesc.powerModuleG.SetText(sbw);
        
        StarData starData = dysonSphere.starData;
        // The eternal button appears only for a star with luminosity at most 0.0001 or a rocket
        // life above 10000 years, the same test OnSolarSailEternalButtonClick uses; it is disabled
        // while an injection lock is pending.
        if (starData.dysonLumino <= 0.0001f || DysonSphere.RocketLifeInYear(starData) > 10000)
        {
            eternalButton.gameObject.SetActive(true);
            eternalButton.button.interactable = !dysonSphere.injectLockRequired[0];
        }
        else
        {
            eternalButton.gameObject.SetActive(false);
        }
        sbw.Length = 0;
        // While the lock is set the tip shows only a colored wait message at a larger scale;
        // otherwise one of two explanations follows at scale 0.5.
        if (dysonSphere.injectLockRequired[0])
        {
            sbw.Append(Utils.ConnectColor("★Injection in progress, please wait...", "D1B400"));
            eternalTipText.transform.localScale = new Vector3(0.667f, 0.667f, 0.667f);
        }
        else
        {
            // With no uninjected sails left, a single description line is shown; otherwise the
            // sail explanation lists the uninjected count in brackets and, for a luminous star,
            // the net sails per day as sumNewInjected minus sumConsumed.
            if (dysonSphere.topology.previousNotInjectedCount[0] == 0)
            {
                sbw.Append("*");
                sbw.Append("Dim Eternal Description1".Translate() + "\r\n");
            }
            else
            {
                sbw.Append("Sail color explanation".Translate());
                sbw.Append(starData.dysonLumino <= 0.0001f ? " [*] ".Translate() : " [■] ".Translate());
                sbw.Append("Sail lifespan explanation".Translate());
                sbw.Append("Sail injection explanation".Translate());
                sbw.Append("(");
                sbw.Append(dysonSphere.topology.previousNotInjectedCount[0]);
                sbw.Append(")");
                if (starData.dysonLumino >= 0.0001f)
                {
                    sbw.Append("\r\n");
                    sbw.Append("Dyson Sphere Eternal Description1".Translate());
                    sbw.Append("(");
                    sbw.Append("Keep Sail Count".Translate());
                    sbw.Append(": ");
                    sbw.Append(dysonSphere.statistics.sumNewInjected - dysonSphere.statistics.sumConsumed);
                    sbw.Append(" / day".Translate());
                    sbw.Append(")");
                    sbw.Append("Dyson Sphere Eternal Description2".Translate());
                }
            }
            eternalTipText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        eternalTipText.text = sbw.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        if (manualRefreshHisto)
        {
            // Counts down frame time and refreshes when it reaches zero, then restarts from
            // histoRefreshInterval.
            histoRefreshCd -= Time.deltaTime;
            if (histoRefreshCd <= 0f)
            {
                histoRefreshCd = histoRefreshInterval;
                RefreshSailHistogram();
                RefreshSailStateStats();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitSailHistogram()
    {
        sailHistogram.uiSailHisto.RefreshStaticMesh(histogradient, 0f);
        sailHistogram.gameObject.SetActive(true);
    }

    /// <summary>
    /// Buckets live sails by t modulo 20, scaled to 0..100, into division bins and reports the
    /// largest bin count; a non-positive division is treated as 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float[] CalculateSailLifeDistribution(int division, out float maxCount)
    {
        if (division <= 0) division = 1;
        float[] array = new float[division];
        maxCount = 0f;
        DysonRocket[] buffer = dysonSphere.swarm.sailPool;
        // Slots run from 1 to cursor; a slot is live only when its stored id equals its index.
        for (int i = 1; i <= dysonSphere.swarm.cursor; i++)
        {
            if (buffer[i].id == i)
            {
                // e.g. t 47 gives 7*5 = 35, which with 10 divisions lands in bin 3; a negative
                // remainder is clamped to bin 0.
                float num = buffer[i].t % 20 * 5f;
                int num2 = (int)(num * division / 100f);
                if (num2 < 0) num2 = 0;
                if (num2 >= division) num2 = division - 1;
                float num3 = array[num2] += 1f;
                if (num3 > maxCount) maxCount = num3;
            }
        }
        return array;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSailHistogram()
    {
        float max;
        float[] array = CalculateSailLifeDistribution(histoDiv, out max);
        // The array length is passed as the bucket count, so the bin count set by
        // SetHistoRefreshInterval reaches the histogram.
        UIHistogram.RefreshHistogram(sailHistogram.uiSailHisto, histogradient, array.Length, array, max, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSailStateStats()
    {
        // Counts live sails whose protoId matches the solar swarm prototype; the rest of sailCount
        // goes to the orange bar.
        DysonSwarm swarm = this.dysonSphere.swarm;
        float totalIn = 0f;
        DysonRocket[] buffer = swarm.sailPool;
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (buffer[i].id == i)
            {
                if (buffer[i].protoId == IDEConstHelper.solarSwarmProtoId)
                {
                    totalIn++;
                }
            }
        }

        this.leftValueText.text = Utils.IntToString(swarm.nextNormalSailLife);
        this.rightValueText.text = Utils.IntToString(swarm.nextUltraSailLife);
        // Both bars are fractions of swarm capacity; e.g. capacity 1000 and sailCount 600 with 450
        // matching give blue 0.45 and orange 0.15.
        this.blueBarImg.fillAmount = totalIn / swarm.capacity;
        this.orangeBarImg.fillAmount = (swarm.sailCount - totalIn) / swarm.capacity;
        
        // The left label shows the non-matching sail count, never below zero.
        this.leftLabelText.text = Utils.IntToString(Mathf.Max(0, swarm.sailCount - (int)totalIn));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHistoRefreshInterval(float timeCost)
    {
        // Refresh period is 60 for timeCost 60 and above, 15 from 5, else 0 with the timer off;
        // the trailing factors multiply to about 1. Bucket count is 30 from 5 upward and 10 below.
        manualRefreshHisto = (timeCost >= 5f);
        histoRefreshInterval = ((timeCost >= 60f) ? 60f : ((timeCost >= 5f) ? 15f : 0f)) * 0.0166666675f * 60f;
        histoDiv = ((timeCost >= 60f) ? 30 : ((timeCost >= 5f) ? 30 : 10));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnRefreshButtonClick(int obj)
    {
        RefreshSailHistogram();
        RefreshSailStateStats();
    }

    /// <summary>
    /// Puts the solar swarm prototype in the player's hand, reopens the editor in its current state
    /// and switches the inspector to the swarm orbit panel, whose InitUI runs before _Open.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSolarSailArrageButtonClick()
    {
        editor.player.SetHandItem(IDEConstHelper.solarSwarmProtoId, 0, 361064);
		editor.OpenDysonEditor(editor.state);
        editor.inspector.state = UIDysonEditor.EInspectorState.Swarm;
        editor.inspector.swarmOrbit.InitUI();
        editor.inspector.swarmOrbit._Open();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSolarSailRemove30ButtonClick()
    {
        DysonRocket[] buffer = editor.selection.sphere.swarm.sailPool;
        DysonSwarm swarm = editor.selection.sphere.swarm;
        // Removes every live solar sail whose remaining life, maxLife minus t, is under 36000 in
        // the same frame units.
        float maxLife = DysonSphere.RocketLifeInFrame(swarm.starData);
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (buffer[i].id == i && buffer[i].protoId == IDEConstHelper.solarSwarmProtoId)
            {
                if (maxLife - buffer[i].t < 36000f)
                {
                    swarm.RemoveSolarSail(i);
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSolarSailRemoveAllButtonClick()
    {
        // Removes every live slot holding the solar swarm prototype.
        DysonRocket[] buffer = editor.selection.sphere.swarm.sailPool;
        DysonSwarm swarm = editor.selection.sphere.swarm;
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (buffer[i].id == i && buffer[i].protoId == IDEConstHelper.solarSwarmProtoId)
            {
                swarm.RemoveSolarSail(i);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSolarSailEternalButtonClick()
    {
        StarData starData = dysonSphere.starData;
        // Same test as the button visibility in _OnOpen.
        bool hasCinder = starData.dysonLumino <= 0.0001f || DysonSphere.RocketLifeInYear(starData) > 10000;
        float lifePerFrame = DysonSphere.RocketLifeInFrame(starData);
        // A star that passes the test is set back to Normal status; any other goes to Eternal and
        // takes the injection lock below.
        dysonSphere.topology.RecalculateStatus(dysonSphere, hasCinder ? DysonSphere.SailStatus.Normal : DysonSphere.SailStatus.Eternal);
        // Duration is the larger of a floor (180 when the test passes, the connection cost
        // otherwise) and the time to process every sail at bulletGenPerFrame; e.g. 1000 sails at
        // 60 per frame give ceil(6000) = 6000.
        float num = Mathf.Max(hasCinder ? 180f : DysonSphere.SailConnectionCost(starData), Mathf.Ceil(dysonSphere.swarm.sailCount * 360f / dysonSphere.swarm.bulletGenPerFrame));
        dysonSphere.injectLockRequired[0] = hasCinder ? false : true;
        if(hasCinder) 
        {
            // Enqueued before SetStatus, so the life adjustment is queued first.
            dysonSphere.swarm.EnqueueCommand(DysonSwarm.SailCommand.PostLife, -1, 0, lifePerFrame - DysonSphere.SailConnectionCost(starData));
        }
        // The status argument is 0 for Normal and 1 for Eternal, matching the branch in
        // RecalculateStatus above.
        dysonSphere.swarm.EnqueueCommand(DysonSwarm.SailCommand.SetStatus, -1, hasCinder ? 0 : 1, num);
    }

	public List<DysonLayerPainting> swarmPaints = new List<DysonLayerPainting>();
}
