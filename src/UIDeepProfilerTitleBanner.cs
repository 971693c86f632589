/*
 * Runs the title banner of the deep profiler window. It has a panel transparency slider on a
 * CanvasGroup, a raycast blocker image, background images for the summary and legend groups, and a
 * close button. SetData links the banner to its root panel and takes the bar graph from that
 * panel. The alpha slider converts both ways through AlphaScaleToSliderValue and
 * SliderValueToAlphaScale. The two constants are floor values for the alpha scale, the higher one
 * for when rays are blocked.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class UIDeepProfilerTitleBanner : ManualBehaviour
{
    [SerializeField]
    public UIDeepProfiler rootPanel;

    [SerializeField]
    public UIDeepProfilerBarGraph barGraphRef;

    [SerializeField]
    public Slider panelAlphaSlider;

    [SerializeField]
    public CanvasGroup canvasGroup;

    [SerializeField]
    public Image rayblocker;

    [SerializeField]
    public Image summaryGroupBg;

    [SerializeField]
    public Image legendGroupBg;

    [SerializeField]
    public UIButton closeBtn;

    /// <summary>
    /// HideInInspector hides it from the inspector but keeps it serialized; it starts true.
    /// </summary>
    [HideInInspector]
    public bool rayblocked = true;

    /// <summary>
    /// Starts at 0.5, which is above kMinAlphaScale (0.25) and below kRayblockedMinAlpha (0.7).
    /// </summary>
    public float alphaScale = 0.5f;

    public bool event_lock;

    public const float kMinAlphaScale = 0.25f;

    public const float kRayblockedMinAlpha = 0.7f;

    /// <summary>
    /// No initializer, so it is 0 until set.
    /// </summary>
    public float recoverRaycastTime;

    // The state of the profiled resources the summary is made for.
    public int resState;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetData(UIDeepProfiler _rootPanel)
    {
        rootPanel = _rootPanel;
        // Checking for null first avoids dereferencing a missing panel; passing null clears both
        // references.
        barGraphRef = _rootPanel != null ? _rootPanel.barGraph : null;
    }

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
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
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
    public override void _OnLateUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlphaScaleToSliderValue()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SliderValueToAlphaScale()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAlphaSliderChanged(float value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCloseButtonClick(int data)
    {
    }
}
