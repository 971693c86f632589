/*
 * Drives the panel for one swarm orbit selected in the Dyson editor: its title and coverage, a
 * life-phase histogram and sail bars filtered to that orbit, editable radius, inclination and lan
 * values, and an HSV color editor. _OnInit reads the swarm and selection, builds the list of
 * enabled orbits and fills every section, so it must run before any handler that uses sbw or
 * orbits. Orbit edits are previewed in the text fields as sliders or inputs change and reach the
 * swarm only through ModifyOrbit in OnEditConfirmClick, while color edits are written at once by
 * SetColorInfo. The orbitEditMode property resizes the stats area and hides the histogram, and the
 * target* properties give layout values for each combination of orbit and color edit mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649

public class UIDESwarmOrbitInfo : ManualBehaviour
{
    #region SerializedField
    [SerializeField] public UIDysonEditor editor;             // UIDysonEditor 戴森球主面板
    [SerializeField] public UIDEControlPanel controlPanel;
    [SerializeField] public RectTransform selfRect;
    [SerializeField] public Color defaultOrbirColor;

    [Header("Histogram")]
    [SerializeField] public UIHistogram sailHistogram;
    [SerializeField] public UIButton refreshButton;
    [SerializeField] public Gradient histogradient;
    [Header("Sail Stats")]
    [SerializeField] public RectTransform statsRect;
    [SerializeField] public RectTransform barRect;
    [SerializeField] public Image blueBarImg;
    [SerializeField] public Image orangeBarImg;
    [SerializeField] public Text leftLabelText;
    [SerializeField] public Text rightLabelText;
    [SerializeField] public Text leftValueText;
    [SerializeField] public Text rightValueText;
    /// <summary>
    /// Timer state for automatic histogram refresh, set by SetHistoRefreshInterval; histoDiv is the
    /// bucket count.
    /// </summary>
    public bool manualRefreshHisto;
    public float histoRefreshInterval;
    public float histoRefreshCd;
    public int histoDiv;
    [Header("Swarm Info")]
    [SerializeField] public RectTransform infoRect;
    [SerializeField] public Text titleText;
    [SerializeField] public Text statusText;
    [SerializeField] public Text sailCntText;
    [SerializeField] public Text swarmGenText;
    [Header("Orbit Info")]
    [SerializeField] public GameObject editGroup;
    [SerializeField] public GameObject valuesGroup;
    [SerializeField] public UIButton editOrbitButton;
    [SerializeField] public UIButton editConfirmButton;
    [SerializeField] public UIButton editCancelButton;
    [SerializeField] public Text radiusText;
    [SerializeField] public Text inclinationText;
    [SerializeField] public Text anText;
    [SerializeField] public Image Slider0Fg;
    [SerializeField] public Slider slider0;
    [SerializeField] public InputField input0;
    [SerializeField] public Slider slider1;
    [SerializeField] public InputField input1;
    [SerializeField] public Slider slider2;
    [SerializeField] public InputField input2;
    [Header("Color Group")]
    [SerializeField] public UIButton orbitColorButton;
    [SerializeField] public CanvasGroup colorEditCanvasGroup;
    [SerializeField] public RectTransform colorEditRect;
    [SerializeField] public Image orbitColorImg;
    [SerializeField] public Image saturationImg;
    [SerializeField] public Slider slider_h;
    [SerializeField] public InputField input_h;
    [SerializeField] public RectTransform handle_h;
    [SerializeField] public Slider slider_s;
    [SerializeField] public InputField input_s;
    [SerializeField] public RectTransform handle_s;
    [SerializeField] public Slider slider_v;
    [SerializeField] public InputField input_v;
    [SerializeField] public RectTransform handle_v;
    public bool editColorMode;  // editColorMode 是否显示颜色编辑器
    #endregion

    /// <summary>
    /// Swarm of the viewed sphere, cached in _OnInit; OnSolarSailRemoveOrbitButtonClick reads
    /// editor.selection.sphere instead.
    /// </summary>
    public DysonSwarm swarm;
    /// <summary>
    /// Orbit indices from 0 upward that are enabled, stopping at the first disabled one; used to
    /// step between orbits.
    /// </summary>
    public List<int> orbits = new List<int>();
    /// <summary>
    /// Backing field; write through orbitEditMode so the layout changes run.
    /// </summary>
    public bool _orbitEditMode;
    public StringBuilder sbw;
    /// <summary>
    /// sliderEventLock is raised while an input-field handler runs; sliderEventLock2 is raised
    /// while SetOrbitInfo writes slider values, and the slider handlers return early while it is
    /// set.
    /// </summary>
    public bool sliderEventLock;
    public bool sliderEventLock2;

    #region Member Definition
    public float targetColorGroupHeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The color group is 310 high when the color editor is open, else collapsed to 0.
            return (!editColorMode) ? 0f : 310f;
        }
    }

    public float targetColorGroupAlpha
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The color group stays visible unless orbit editing is on without the color editor.
            return (!orbitEditMode || editColorMode) ? 1f : 0f;
        }
    }

    public float targetSwarmInfoPosY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Four layouts: orbit and color -140, orbit only -225, color only -305, neither -405;
            // the sail-stat target below is 125 lower in each case.
            if (orbitEditMode) return editColorMode ? -140f : -225f;
            if (editColorMode) return -305f;
            else return -405f;
        }
    }

    public float targetSailStatPosY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (orbitEditMode) return editColorMode ? -265f : -350f;
            if (editColorMode) return -430f;
            else return -530f;
        }
    }

    public float colorGroupHeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Reads the size from the canvas group's RectTransform each time; the setter keeps its
            // width.
            return colorEditCanvasGroup.GetComponent<RectTransform>().sizeDelta.y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            colorEditCanvasGroup.GetComponent<RectTransform>().sizeDelta = new Vector2(colorEditCanvasGroup.GetComponent<RectTransform>().sizeDelta.x, value);
        }
    }

    public float colorGroupAlpha
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return colorEditCanvasGroup.alpha;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            colorEditCanvasGroup.alpha = value;
        }
    }

    public float swarmInfoPosY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return infoRect.anchoredPosition.y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            infoRect.anchoredPosition = new Vector2(infoRect.anchoredPosition.x, value);
        }
    }

    public float sailStatPosY
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return statsRect.anchoredPosition.y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            statsRect.anchoredPosition = new Vector2(statsRect.anchoredPosition.x, value);
        }
    }

    public bool orbitEditMode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _orbitEditMode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Acts only on a real transition: leaving edit mode closes an open color editor
            // through its toggle, collapses the stats rect to 0 and shows the histogram; entering
            // clears color mode, sets the stats height to 290 and hides the histogram.
            if (this._orbitEditMode && !value)
            {
                if (editColorMode)
                {
                    OnColorButtonClick(0);
                }
                statsRect.sizeDelta = new Vector2(statsRect.sizeDelta.x, 0f);
                sailHistogram.gameObject.SetActive(true);
            }
            else if (!_orbitEditMode && value)
            {
                editColorMode = false;
                statsRect.sizeDelta = new Vector2(statsRect.sizeDelta.x, 290f);
                sailHistogram.gameObject.SetActive(false);
            }
            // Stored after the checks so they compare the old value with the new one.
            _orbitEditMode = value;
        }
    }
    #endregion

    #region Method Definition
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()                          // 初始化赋值
    {
        swarm = editor.selection.viewDysonSphere.swarm;
        orbitEditMode = false;
        editColorMode = false;
        sbw = new StringBuilder();
        orbits.Clear();
        // At most 10 orbits are checked; edit mode starts on only when the selected orbit is in
        // the enabled prefix and is not orbit 0.
        for (int i = 0; i < 10; i++)
        {
            if (!swarm.orbits[i].enabled) break;
            orbits.Add(i);
            if (i == editor.selection.orbitId && i > 0) orbitEditMode = true;
        }
        // sbw is created above because every following call writes text through it.
        InitSailHistogram();
        UpdateOrbitColorGroup();
        UpdateSwarmInfo();
        RefreshSailHistogram();
        RefreshSailStateStats();
        SetOrbitInfo();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        // Every display group button steps to the previous orbit through OnDisplayGButtonClick.
        for (int i = 0; i < editor.displayGroups.Length; i++)
        {
            editor.displayGroups[i].onClick += OnDisplayGButtonClick;
        }
        editOrbitButton.onClick += OnEditOrbitClick;
        editConfirmButton.onClick += OnEditConfirmClick;
        editCancelButton.onClick += OnEditCancelClick;
        slider0.onValueChanged.AddListener(OnSlider0Change);
        slider1.onValueChanged.AddListener(OnSlider1Change);
        slider2.onValueChanged.AddListener(OnSlider2Change);
        input0.onEndEdit.AddListener(OnInput0ValueEnd);
        input1.onEndEdit.AddListener(OnInput1ValueEnd);
        input2.onEndEdit.AddListener(OnInput2ValueEnd);
        orbitColorButton.onClick += OnColorButtonClick;
        slider_h.onValueChanged.AddListener(OnSliderHChange);
        slider_s.onValueChanged.AddListener(OnSliderSChange);
        slider_v.onValueChanged.AddListener(OnSliderVChange);
        input_h.onEndEdit.AddListener(OnInputHValueEnd);
        input_s.onEndEdit.AddListener(OnInputSValueEnd);
        // The value input is wired to OnInputValueEnd, and _OnUnregEvent removes the same pairing.
        input_v.onEndEdit.AddListener(OnInputValueEnd);
        refreshButton.onClick += OnRefreshButtonClick;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        refreshButton.onClick -= OnRefreshButtonClick;
        for (int i = 0; i < editor.displayGroups.Length; i++)
        {
            editor.displayGroups[i].onClick -= OnDisplayGButtonClick;
        }
        editOrbitButton.onClick -= OnEditOrbitClick;
        editConfirmButton.onClick -= OnEditConfirmClick;
        editCancelButton.onClick -= OnEditCancelClick;
        slider0.onValueChanged.RemoveListener(OnSlider0Change);
        slider1.onValueChanged.RemoveListener(OnSlider1Change);
        slider2.onValueChanged.RemoveListener(OnSlider2Change);
        input0.onEndEdit.RemoveListener(OnInput0ValueEnd);
        input1.onEndEdit.RemoveListener(OnInput1ValueEnd);
        input2.onEndEdit.RemoveListener(OnInput2ValueEnd);
        orbitColorButton.onClick -= OnColorButtonClick;
        slider_h.onValueChanged.RemoveListener(OnSliderHChange);
        slider_s.onValueChanged.RemoveListener(OnSliderSChange);
        slider_v.onValueChanged.RemoveListener(OnSliderVChange);
        input_h.onEndEdit.RemoveListener(OnInputHValueEnd);
        input_s.onEndEdit.RemoveListener(OnInputSValueEnd);
        input_v.onEndEdit.RemoveListener(OnInputValueEnd);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {

	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // Same countdown as the sphere panel: refresh when the timer reaches zero, then restart
        // it.
        if (manualRefreshHisto)
        {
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
    #endregion

    #region Custom Method
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateOrbitColorGroup()
    {
        // The swatch alpha is the mean of the RGB channels, e.g. (1, 0.5, 0) gives 0.5.
        Color color = swarm.orbits[editor.selection.orbitId].color;
        color.a = (color.r + color.g + color.b) / 3f;
        orbitColorImg.color = color;
        swarm.GetColorHSV(color, out float num, out float num2, out float num3);
        // The saturation strip shows the pure hue at full saturation and value.
        color = Color.HSVToRGB(num, 1f, 1f);
        saturationImg.color = color;
        slider_h.value = num;
        slider_s.value = num2;
        slider_v.value = num3;
        // Handles map 0..1 onto -125..125; hue 0.2 gives -75.
        handle_h.anchoredPosition = new Vector2(num * 250f - 125f, 16f);
        handle_s.anchoredPosition = new Vector2(num2 * 250f - 125f, 16f);
        handle_v.anchoredPosition = new Vector2(num3 * 250f - 125f, 16f);
        sbw.Length = 0;
        sbw.Append(num);
        input_h.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(num2);
        input_s.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(num3);
        input_v.text = sbw.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateSwarmInfo()
    {
        statusText.text = "Coverage".Translate();
        sbw.Length = 0;
        // Orbit 0 is the whole cloud: coverage is sailCount*100/capacity to one decimal, e.g. 1500
        // of 6000 gives 25.0%.
        if (editor.selection.orbitId == 0)
        {
            titleText.text = "Particle Clouds".Translate();
            sbw.Append((swarm.sailCount * 100.0 / swarm.capacity).ToString("0.0"));
            sbw.Append("%");
        }
        else
        {
            titleText.text = "Orbit" + " " + editor.selection.orbitId;
            // Any non-zero orbit forces edit mode on through the property.
            orbitEditMode = true;
            // With sails present the text shows the node percent to one decimal with its porder
            // and pn; with none it shows *Idle.
            if (swarm.sailCount > 0)
            {
                sbw.Append(((double)swarm.orbits[editor.selection.orbitId].node.percent * 100).ToString("F1"));
                sbw.Append("% (");
                sbw.Append(swarm.orbits[editor.selection.orbitId].node.porder);
                sbw.Append(", ");
                sbw.Append(swarm.orbits[editor.selection.orbitId].node.pn);
                sbw.Append(")");
            }
            else
            {
                sbw.Append("*");
                sbw.Append("Idle");
            }
        }
        sailCntText.text = sbw.ToString();
        sbw.Length = 0;
        // Sail count over capacity of the whole swarm.
        sbw.Append(swarm.sailCount);
        sbw.Append("/");
        sbw.Append(swarm.capacity);
        swarmGenText.text = sbw.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOrbitInfo()
    {
        sbw.Length = 0;
        sbw.Append(swarm.orbits[editor.selection.orbitId].radius.ToString("F2"));
        sbw.Append("AU");
        radiusText.text = sbw.ToString();
        sbw.Length = 0;
        // Below 90 the inclination shows as North and the angle, above 90 as South and 180 minus
        // it (120 gives South 60.0), and exactly 90 as XP with lan folded below 180 (270 gives
        // 90.0).
        if (swarm.orbits[editor.selection.orbitId].inclination < 90f)
        {
            sbw.Append("North".Translate());
            sbw.Append(" ");
            sbw.Append(swarm.orbits[editor.selection.orbitId].inclination.ToString("F1"));
        }
        else if (swarm.orbits[editor.selection.orbitId].inclination > 90f)
        {
            sbw.Append("South".Translate());
            sbw.Append(" ");
            sbw.Append((180f - swarm.orbits[editor.selection.orbitId].inclination).ToString("F1"));
        }
        else
        {
            sbw.Append("XP");
            sbw.Append(" ");
            sbw.Append((swarm.orbits[editor.selection.orbitId].lan < 180f)
                ? swarm.orbits[editor.selection.orbitId].lan.ToString("F1")
                : (360f - swarm.orbits[editor.selection.orbitId].lan).ToString("F1"));
        }
        sbw.Append("°");
        inclinationText.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(swarm.orbits[editor.selection.orbitId].lan.ToString("F1"));
        sbw.Append("°");
        anText.text = sbw.ToString();
        Slider0Fg.color = new Color(0f, 0.53f, 1f, 0.3f);
        // Setting Slider.value raises onValueChanged, so the lock keeps the slider handlers from
        // rewriting the texts while stored values are loaded.
        sliderEventLock2 = true;
        // The radius range is set before the value so the stored radius is clamped against
        // 0.1..10, not whatever range the slider had.
        slider0.minValue = 0.1f;
        slider0.maxValue = 10f;
        slider0.value = swarm.orbits[editor.selection.orbitId].radius;
        slider1.value = swarm.orbits[editor.selection.orbitId].inclination;
        slider2.value = swarm.orbits[editor.selection.orbitId].lan;
        input0.text = swarm.orbits[editor.selection.orbitId].radius.ToString("F2");
        sbw.Length = 0;
        // The inclination input repeats the text built for inclinationText above.
        if (swarm.orbits[editor.selection.orbitId].inclination < 90f)
        {
            sbw.Append("North".Translate());
            sbw.Append(" ");
            sbw.Append(swarm.orbits[editor.selection.orbitId].inclination.ToString("F1"));
        }
        else if (swarm.orbits[editor.selection.orbitId].inclination > 90f)
        {
            sbw.Append("South".Translate());
            sbw.Append(" ");
            sbw.Append((180f - swarm.orbits[editor.selection.orbitId].inclination).ToString("F1"));
        }
        else
        {
            sbw.Append("XP");
            sbw.Append(" ");
            sbw.Append((swarm.orbits[editor.selection.orbitId].lan < 180f)
                ? swarm.orbits[editor.selection.orbitId].lan.ToString("F1")
                : (360f - swarm.orbits[editor.selection.orbitId].lan).ToString("F1"));
        }
        sbw.Append("°");
        input1.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(swarm.orbits[editor.selection.orbitId].lan.ToString("F1"));
        sbw.Append("°");
        input2.text = sbw.ToString();
        sliderEventLock2 = false;
    }
    #endregion

    #region Event Registration
    #region OnClick Event Registration
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisplayEButtonClick(int obj)
    {
        // Shift or a selection outside the list returns to orbit 0 and the control panel's edit
        // view, and leaves edit mode.
        if (UICommander.shiftDown || !orbits.Contains(editor.selection.orbitId))
        {
            editor.selection.orbitId = 0;
            controlPanel.OnEditButtonClick(1);
            orbitEditMode = false;
            return;
        }
        // Otherwise advances to the next listed orbit and stays on the last; with orbits [0,1,2]
        // and orbit 2 selected, index 3 is clamped back to 2.
        editor.selection.orbitId = orbits[Mathf.Clamp(orbits.IndexOf(editor.selection.orbitId) + 1, 0, orbits.Count - 1)];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisplayGButtonClick(int obj)
    {
        // Steps back one entry, staying on the first; an unlisted selection goes to orbit 0.
        int num = orbits.IndexOf(editor.selection.orbitId);
        if (num <= -1)
        {
            editor.selection.orbitId = 0;
        }
        else
        {
            editor.selection.orbitId = orbits[(num != 0) ? (num - 1) : 0];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEditOrbitClick(int obj)
    {
        // Sizes each button's tip to its text: the wrap width is tips.width minus two corners
        // (corner << 1) and the tip height adds the two corners back; e.g. width 200 and corner 8
        // wrap at 184, and a 40-high text gives a 56-high tip.
        GUIStyle gUIStyle = new GUIStyle(editConfirmButton.buttonText.style);
        int height = Mathf.CeilToInt(gUIStyle.CalcHeight(new GUIContent(editConfirmButton.tips.tipText), (float)(editConfirmButton.tips.width - (editConfirmButton.tips.corner << 1))));
        editConfirmButton.tips.height = height + (editConfirmButton.tips.corner << 1);
        editConfirmButton.buttonText.rect.sizeDelta = new Vector2(editConfirmButton.tips.width - (editConfirmButton.tips.corner << 1), height);
        gUIStyle = new GUIStyle(editCancelButton.buttonText.style);
        height = Mathf.CeilToInt(gUIStyle.CalcHeight(new GUIContent(editCancelButton.tips.tipText), (float)(editCancelButton.tips.width - (editCancelButton.tips.corner << 1))));
        editCancelButton.tips.height = height + (editCancelButton.tips.corner << 1);
        editCancelButton.buttonText.rect.sizeDelta = new Vector2(editCancelButton.tips.width - (editCancelButton.tips.corner << 1), height);
        // Then swaps the read-only values for the edit controls.
        editGroup.SetActive(true);
        valuesGroup.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEditConfirmClick(int obj)
    {
        // Only id, radius, inclination, lan and order come from the editor; the launch points,
        // omega, phase and el2 are zeroed and color is set to white.
        DysonOrbitData dysonOrbitData = default(DysonOrbitData);
        dysonOrbitData.id = editor.selection.orbitId;
        dysonOrbitData.radius = slider0.value;
        dysonOrbitData.inclination = slider1.value;
        dysonOrbitData.launchStart = VectorLF3.zero;
        dysonOrbitData.launchEnd = VectorLF3.zero;
        dysonOrbitData.omega = 0.0;
        dysonOrbitData.lan = slider2.value;
        dysonOrbitData.phase = 0f;
        dysonOrbitData.color = Color.white;
        dysonOrbitData.el2 = 0f;
        dysonOrbitData.order = editor.selection.orbitId;
        // Written to viewDysonSphere's swarm, then edit mode is left and the info texts rebuilt.
        editor.selection.viewDysonSphere.swarm.ModifyOrbit(dysonOrbitData.id, dysonOrbitData);
        orbitEditMode = false;
        editGroup.SetActive(false);
        valuesGroup.SetActive(true);
        UpdateSwarmInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEditCancelClick(int obj)
    {
        // Cancel writes nothing; SetOrbitInfo reloads sliders and texts from the stored orbit,
        // discarding the preview.
        editGroup.SetActive(false);
        valuesGroup.SetActive(true);
        SetOrbitInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSlider0Change(float val)
    {
        // Ignored while SetOrbitInfo loads values; otherwise previews the radius.
        if (sliderEventLock2) return;
        SetEditInfo(val);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSlider1Change(float val)
    {
        if (sliderEventLock2) return;
        // Inclination and lan are previewed together because the XP text at 90 degrees depends on
        // lan.
        SetEditInfo2(slider2.value, val);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSlider2Change(float val)
    {
        if (sliderEventLock2) return;
        SetEditInfo2(val, slider1.value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInput0ValueEnd(string val)
    {
        // Values under 0.1 or over 10 snap to the slider ends, so 25 becomes 10; unparsable text
        // restores the stored radius.
        double num = 0.0;
        sliderEventLock = true;
        if (double.TryParse(val, out num))
        {
            if (num < 0.1f) num = slider0.minValue;
            if (num > 10.0f) num = slider0.maxValue;
            slider0.value = (float)num;
            SetEditInfo((float)num);
        }
        else
        {
            slider0.value = swarm.orbits[editor.selection.orbitId].radius;
            SetEditInfo(swarm.orbits[editor.selection.orbitId].radius);
        }
        sliderEventLock = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInput1ValueEnd(string val)
    {
        float num = 0f;
        sliderEventLock = true;
        if (float.TryParse(val, out num))
        {
            // flag starts as the sign of the input and is flipped for a negative value, which is
            // made positive; the angle is reduced modulo 360 and, above 90, reflected to 180 minus
            // itself, with flag3 = flag XOR that reflection. Traced for -30: num 30, flag true,
            // num2 30, no reflection, flag3 true, so slider2 becomes 330 and slider1 30.
            bool flag = num >= 0f;
            if (num < 0f)
            {
                num = -num;
                flag = !flag;
            }
            float num2 = num % 360f;
            bool flag2 = num2 > 90f;
            bool flag3 = flag ^ flag2;
            if (flag2)
            {
                num2 = 180f - num2;
            }
            slider2.value = (flag3 ? (360f - num2) : num2);
            slider1.value = num2;
            SetEditInfo2(slider2.value, slider1.value);
        }
        else
        {
            // Unparsable text reloads all three sliders from the stored orbit.
            slider0.value = swarm.orbits[editor.selection.orbitId].radius;
            slider1.value = swarm.orbits[editor.selection.orbitId].inclination;
            slider2.value = swarm.orbits[editor.selection.orbitId].lan;
            SetEditInfo2(swarm.orbits[editor.selection.orbitId].lan, swarm.orbits[editor.selection.orbitId].inclination);
        }
        sliderEventLock = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInput2ValueEnd(string val)
    {
        float num = 0f;
        sliderEventLock = true;
        if (float.TryParse(val, out num))
        {
            // lan is reduced modulo 360, so 400 becomes 40.
            num %= 360f;
            slider2.value = num;
            SetEditInfo2(num, slider1.value);
        }
        else
        {
            slider0.value = swarm.orbits[editor.selection.orbitId].radius;
            slider1.value = swarm.orbits[editor.selection.orbitId].inclination;
            slider2.value = swarm.orbits[editor.selection.orbitId].lan;
            SetEditInfo2(swarm.orbits[editor.selection.orbitId].lan, slider1.value);
        }
        sliderEventLock = false;
    }

    /// <summary>
    /// Same bucketing as the sphere panel's version but only for sails whose nodeId equals the
    /// selected orbit; e.g. t 47 with 30 buckets gives 35*30/100 = 10.5, bucket 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float[] CalculateSailLifeDistribution(int division, out float maxCount)
    {
        if (division <= 0) division = 1;
        float[] array = new float[division];
        maxCount = 0f;
        DysonRocket[] buffer = swarm.sailPool;
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (buffer[i].id == i && buffer[i].nodeId == editor.selection.orbitId)
            {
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
    public void InitSailHistogram()
    {
        sailHistogram.uiSailHisto.RefreshStaticMesh(histogradient, 0f);
        sailHistogram.gameObject.SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSailHistogram()
    {
        float max;
        float[] array = CalculateSailLifeDistribution(histoDiv, out max);
        UIHistogram.RefreshHistogram(sailHistogram.uiSailHisto, histogradient, array.Length, array, max, 0f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSailStateStats()
    {
        // Counts live solar-prototype sails on this orbit; the bars are fractions of the orbit's
        // capacity rather than the swarm's.
        DysonSwarm swarm = this.swarm;
        DysonOrbit orbit = swarm.orbits[editor.selection.orbitId];
        DysonRocket[] sailPool = swarm.sailPool;
        float totalIn = 0f;
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (sailPool[i].id == i && sailPool[i].nodeId == orbit.id)
            {
                if (sailPool[i].protoId == IDEConstHelper.solarSwarmProtoId)
                {
                    totalIn++;
                }
            }
        }
        
        // The life values still come from the whole swarm.
        this.leftValueText.text = Utils.IntToString(swarm.nextNormalSailLife);
        this.rightValueText.text = Utils.IntToString(swarm.nextUltraSailLife);
        this.blueBarImg.fillAmount = totalIn / orbit.capacity;
        this.orangeBarImg.fillAmount = (orbit.sailCount - totalIn) / orbit.capacity;
        
        this.leftLabelText.text = Utils.IntToString(Mathf.Max(0, orbit.sailCount - (int)totalIn));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHistoRefreshInterval(float timeCost)
    {
        // Same schedule as the sphere panel: period 60 at timeCost 60 or more, 15 from 5, timer
        // off below 5; 30 buckets from 5 upward, else 10.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnColorButtonClick(int obj)
    {
        // Only flips the flag; the target* layout properties read it.
        editColorMode = !editColorMode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderHChange(float val)
    {
        if (sliderEventLock2) return;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderSChange(float val)
    {
        if (sliderEventLock2) return;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderVChange(float val)
    {
        if (sliderEventLock2) return;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputHValueEnd(string val)
    {
        double num = 0.0;
        sliderEventLock = true;
        // Input is clamped to 0..1 before it moves the slider; unparsable text restores the hue of
        // the stored orbit color. SetColorInfo then runs explicitly, since it applies the color.
        if (double.TryParse(val, out num))
        {
            if (num < 0.0) num = 0.0;
            if (num > 1.0) num = 1.0;
            slider_h.value = (float)num;
        }
        else
        {
            swarm.GetColorHSV(swarm.orbits[editor.selection.orbitId].color, out float num2, out float num3, out float num4);
            slider_h.value = num2;
        }
        sliderEventLock = false;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputSValueEnd(string val)
    {
        double num = 0.0;
        sliderEventLock = true;
        // Same clamping and fallback for saturation.
        if (double.TryParse(val, out num))
        {
            if (num < 0.0) num = 0.0;
            if (num > 1.0) num = 1.0;
            slider_s.value = (float)num;
        }
        else
        {
            swarm.GetColorHSV(swarm.orbits[editor.selection.orbitId].color, out float num2, out float num3, out float num4);
            slider_s.value = num3;
        }
        sliderEventLock = false;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnInputValueEnd(string val)
    {
        double num = 0.0;
        sliderEventLock = true;
        // Same clamping and fallback for value.
        if (double.TryParse(val, out num))
        {
            if (num < 0.0) num = 0.0;
            if (num > 1.0) num = 1.0;
            slider_v.value = (float)num;
        }
        else
        {
            swarm.GetColorHSV(swarm.orbits[editor.selection.orbitId].color, out float num2, out float num3, out float num4);
            slider_v.value = num4;
        }
        sliderEventLock = false;
        SetColorInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSolarSailRemoveOrbitButtonClick()
    {
        // Reads the selected sphere rather than viewDysonSphere, and matches sails by nodeOrbitId.
        DysonRocket[] sailPool = editor.selection.sphere.swarm.sailPool;
        DysonSwarm swarm = editor.selection.sphere.swarm;
        for (int i = 1; i <= swarm.cursor; i++)
        {
            if (sailPool[i].id == i && sailPool[i].protoId == IDEConstHelper.solarSwarmProtoId)
            {
                if (sailPool[i].nodeOrbitId == editor.selection.orbitId)
                {
                    swarm.RemoveSolarSail(i);
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Writes the radius rounded to two decimals to both the input and the label, then fills the
    /// radius bar.
    /// </summary>
    void SetEditInfo(double r)
    {
        sbw.Length = 0;
        sbw.Append((Mathf.Round((float)r * 100f) * 0.01f).ToString("F2"));
        input0.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append((Mathf.Round((float)r * 100f) * 0.01f).ToString("F2"));
        radiusText.text = sbw.ToString();

        // Fractions up to 0.525 of the slider maximum fill linearly; above that the excess is
        // compressed with a base-1.2686 log, then everything is scaled by 0.95238. With max 10, r
        // 5 gives 0.476 and r 6 gives about 0.79.
        float num = (float)(r / slider0.maxValue);
        float num2 = (num > 0.525f) ? (0.525f + Mathf.Log(num - 0.525f + 1f, 1.2686f)) : num;
        Slider0Fg.fillAmount = num2 * 0.95238f;
    }

    void SetEditInfo2(float lan, float inclination)
    {
        // North and South write both the input and the label; the XP case at exactly 90 updates
        // only the label, appending the rounded lan folded below 180 without a fixed format.
        if (inclination < 90f)
        {
            sbw.Length = 0;
            sbw.Append("North".Translate());
            sbw.Append(" ");
            sbw.Append(inclination.ToString("F1"));
            sbw.Append("°");
            input1.text = sbw.ToString();
            inclinationText.text = sbw.ToString();
        }
        else if (inclination > 90f)
        {
            sbw.Length = 0;
            sbw.Append("South".Translate());
            sbw.Append(" ");
            sbw.Append((180f - inclination).ToString("F1"));
            sbw.Append("°");
            input1.text = sbw.ToString();
            inclinationText.text = sbw.ToString();
        }
        else
        {
            float num = Mathf.Round(lan * 100f) * 0.01f;
            sbw.Length = 0;
            sbw.Append("XP");
            sbw.Append(" ");
            sbw.Append((num < 180f) ? num : (360f - num));
            sbw.Append("°");
            inclinationText.text = sbw.ToString();
        }
        sbw.Length = 0;
        // lan is rounded to two decimals, e.g. 123.456 gives 123.46°.
        sbw.Append((Mathf.Round(lan * 100f) * 0.01f).ToString("F2"));
        sbw.Append("°");
        anText.text = sbw.ToString();
    }

    void SetColorInfo()
    {
        bool flag = false;
        // flag marks a drop from a stored value above 0.9 to a slider value below 0.9; it selects
        // the second mapping below.
        swarm.GetColorHSV(swarm.orbits[editor.selection.orbitId].color, out _, out _, out float num3);
        float value_h = slider_h.value;
        float value_s = slider_s.value;
        float value_v = slider_v.value;
        if (num3 > 0.9f && value_v < 0.9f)
        {
            flag = true;
        }
        sbw.Length = 0;
        sbw.Append(value_h);
        input_h.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(value_s);
        input_s.text = sbw.ToString();
        sbw.Length = 0;
        sbw.Append(value_v);
        input_v.text = sbw.ToString();
        // All three handles are placed using slider_h's width, minus 125.
        handle_h.anchoredPosition = new Vector2(value_h * slider_h.GetComponent<RectTransform>().rect.width - 125f, 16f);
        handle_s.anchoredPosition = new Vector2(value_s * slider_h.GetComponent<RectTransform>().rect.width - 125f, 16f);
        handle_v.anchoredPosition = new Vector2(value_v * slider_h.GetComponent<RectTransform>().rect.width - 125f, 16f);
        Color color;
        color = Color.HSVToRGB(value_h, 1f, 1f);
        saturationImg.color = color;
        // Normal mapping: below 0.5 the value slider sets brightness as sqrt(2v)/2 (v 0.125 gives
        // 0.25); from 0.5 brightness is full and saturation is scaled by 2-2v (v 0.75 halves it).
        if (!flag)
        {
            if (value_v < 0.5f)
            {
                color = Color.HSVToRGB(value_h, value_s, Mathf.Sqrt(value_v * 2f) / 2f);
            }
            else
            {
                color = Color.HSVToRGB(value_h, value_s * (2f - 2f * value_v), 1f);
            }
        }
        else if (value_s < 0.5f)
        {
            // In the flagged case only the saturation slider is used: below 0.5, s 0.125 gives
            // saturation 0.75 and value 0.75; from 0.5, saturation is 1-(2s-1)/2 at full value, so
            // s 1 gives 0.5.
            color = Color.HSVToRGB(value_h, 1f - Mathf.Sqrt(value_s * 2f) / 2f, Mathf.Sqrt(value_s * 2f) / 2f + 0.5f);
        }
        else
        {
            color = Color.HSVToRGB(value_h, 1f - (2f * value_s - 1f) / 2f, 1f);
        }
        // Alpha is the mean of RGB as in UpdateOrbitColorGroup, and the color is written to the
        // swarm immediately, without a confirm step.
        color.a = (color.r + color.g + color.b) / 3f;
        orbitColorImg.color = color;
        swarm.ModifyOrbitColor(editor.selection.orbitId, color);
    }
    #endregion

    /// <summary>
    /// Filled by InitUI with only the selected orbit id, or left empty for orbit 0.
    /// </summary>
    public List<int> orbitIds = new List<int>();

    // The info shows the selected orbit anew.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitUI()
    {
        this.orbitIds.Clear();
        // Orbit 0 adds nothing, so the list stays empty for the whole cloud; UIDESphereInfo calls
        // this before _Open.
        if (this.editor.selection.orbitId != 0)
        {
            this.orbitIds.Add(this.editor.selection.orbitId);
        }
    }
}

#pragma warning restore 0649
