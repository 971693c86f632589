/*
 * Draws the strip of bars between the timeline and the thread list. When created, it registers
 * itself as its bar graph's barsSection and records the previous tick's end and the current tick's
 * start and end. Whether the backgrounds on either side of the recorded span are shown depends on
 * whether the current tick has a length.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UIDeepProfilerBarsSection : ManualBehaviour
{
  [SerializeField] public UIDeepProfilerBarGraph barGraphRef;

  [SerializeField] public RectTransform rectTrans;

  [SerializeField] public RectTransform leftBgTrans;
  [SerializeField] public RectTransform rightBgTrans;

  [SerializeField] public RectTransform prevEndLineTrans;
  [SerializeField] public RectTransform currentEndLineTrans;

  [SerializeField] public RectTransform prevEndTextTrans;
  [SerializeField] public RectTransform currentEndTextTrans;

  [SerializeField] public Image leftBgImage;
  [SerializeField] public Image rightBgImage;

  [SerializeField] public Image prevEndLineImage;
  [SerializeField] public Image currentEndLineImage;

  [SerializeField] public Text prevTickEndText;
  [SerializeField] public Text currentTickEndText;

  [SerializeField] public Color runningBgColor;
  [SerializeField] public Color pausedBgColor;
  [SerializeField] public Color runningLineColor;
  [SerializeField] public Color pausedLineColor;

  /// <summary>
  /// Copies of the profiler's tick markers, taken when the section is created and set to 0 by
  /// Dispose.
  /// </summary>
  public long _record_prev_end;
  public long _record_current_start;
  public long _record_current_end;

  public override void _OnCreate()
  {
    RegisterBinding();
    gameObject.SetActive(false);

    // This runs before the markers are recorded, and it reads the profiler's current tick directly
    // instead of the copies.
    ShowHideBackgroundOutsideOfRecordSpan();

    _record_prev_end = DeepProfiler.deepProfiler.prevTickEnd;
    _record_current_start = DeepProfiler.deepProfiler.currentTickStart;
    _record_current_end = DeepProfiler.deepProfiler.currentTickEnd;
  }

  public override void _OnDestroy()
  {
    UnregisterBinding();
  }

  public override bool _OnInit()
  {
    return true;
  }

  public override void _OnFree()
  {
    Dispose();
  }

  public override void _OnRegEvent()
  {
  }

  public override void _OnUnregEvent()
  {
  }

  public override void _OnOpen()
  {
  }

  public override void _OnClose()
  {
  }

  public override void _OnLateUpdate()
  {
    UpdateCurrentFrameScope();
  }

  public void UpdateCurrentFrameScope()
  {

  }

  public void RegisterBinding()
  {
    // The bar graph reaches this section through barsSection for its mouse and timeline maths, so
    // this link has to be in place before the graph's late update runs.
    if (barGraphRef != null) barGraphRef.barsSection = this;
  }

  public void UnregisterBinding()
  {
    // The link is cleared only if it still points here, so a section that has replaced this one
    // stays linked.
    if (barGraphRef != null && barGraphRef.barsSection == this) barGraphRef.barsSection = null;
  }

  public void Dispose()
  {
    _record_prev_end = 0;
    _record_current_start = 0;
    _record_current_end = 0;
  }

  // The backgrounds left and right of the recorded span show only while there is a recorded tick.
  public void ShowHideBackgroundOutsideOfRecordSpan()
  {
    bool recorded = DeepProfiler.deepProfiler.currentTickEnd > DeepProfiler.deepProfiler.currentTickStart;
    if (leftBgImage != null) leftBgImage.enabled = recorded;
    if (rightBgImage != null) rightBgImage.enabled = recorded;
  }

}
