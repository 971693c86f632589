/*
 * Draws the profiler's time axis and handles input on it. Each late update, CalculateMouseStates
 * turns the mouse position into a hover time, and UserInput then updates the view. The view is the
 * pair timeStart and timeScale, the visible span. The wheel zooms by multiplying timeScale, and
 * both the wheel axis and the Vertical axis pan. Middle-button drag pans the view and left click
 * picks a bar. Init creates the bar renderer and builds the backend's ordinal mapping table. That
 * table puts the main thread and the main, render and loader task queues in the first four slots,
 * and UserInput reads it to find the thread's penalty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static DeepProfiler;

public partial class UIDeepProfilerBarGraph : ManualBehaviour
{
  public UIDeepProfiler profiler;

  public RectTransform barSectionRect;
  public RectTransform hoverTipRect;
  public RectTransform scrollBarRect;
  public RectTransform maskPanelRect;
  public RectTransform blocksGroupRect;

  public DeepProfilerBarRenderableDesc barRendererDesc;
  public UIDeepProfilerTimelineRuler timelineRuler;
  public UIDeepProfilerBarsSection barsSection;
  public UIDeepProfilerThreadList threadList;


  public GameObject hoverTipGo;
  public Text hoverTipText;

  [Header("Graph Args")]
  public double timeScale = 1;
  /// <summary>
  /// Time at the left edge of the bars section. It is never negative after UserInput runs.
  /// </summary>
  public double timeStart = 0;
  public float mouseWheelSens = 0;
  public float horizontalSens = 0;
  /// <summary>
  /// Only min is read here. Its low bits, masked by the length of awaitPenalize, pick an ordinal,
  /// and its higher bits give decalign.
  /// </summary>
  public IntRange threadRange = 0;

  /// <summary>
  /// Entry whose time slices are highlighted. Null means there is no highlight. Clicking the same
  /// slice again clears it.
  /// </summary>
  public DPEntry? highlightEntry = null;

  public DeepProfilerBarRenderer barRenderer;

  public const double kMinTimeScale = 2E-3f;
  public const double kMaxTimeScale = 500;
  public const float kTimeScaleSens = 1.2f;
  /// <summary>
  /// Both limits in eased space. By the formula, kMinTimeScale maps to 0 and kMaxTimeScale maps to
  /// 1.
  /// </summary>
  public static readonly float kMinTimeScale_t = ReverseEaseInOutQuadOf(kMinTimeScale);
  public static readonly float kMaxTimeScale_t = ReverseEaseInOutQuadOf(kMaxTimeScale);


  // UI Action

  public Vector2 mousePos;
  [NonSerialized] public bool mouseInTimelineRuler, mouseInBarsSection, mouseInScrollBar, mouseInAffinityMaskPanel;


  public float mouseHoverPosCoord; // X position
  public double mouseHoverTime; // Time position

  // eased
  public float time_scale_t = 0, left_s_sens = 0, right_s_sens = 0;
  public bool isDragging = false;


  public override void _OnCreate()
  {
    RegisterBinding();
    gameObject.SetActive(false);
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
    CalculateMouseStates();
    UserInput();
  }

  //   eased   
  //   |         /------/
  //   |        /
  //   |       /
  //   |      /
  //   |     /
  //   |   -/
  //   |
  //   ------o--------------
  //   time   
  public void CalculateMouseStates()
  {
    // The eased value is recalculated each frame from the current timeScale, not stored across
    // frames.
    time_scale_t = ReverseEaseInOutQuad(timeScale);

    if ( barsSection.rectTrans.GetInputMouseMeta(out Vector2 mousePos) )
    {
      this.mousePos = mousePos;
      mouseInBarsSection = barsSection.rectTrans.ContainsInputMouse(1f);
      mouseInTimelineRuler = timelineRuler.rectTrans.ContainsInputMouse(1f);
      mouseInScrollBar = scrollBarRect.ContainsInputMouse(1f);
      mouseInAffinityMaskPanel = maskPanelRect.ContainsInputMouse(1f);
      mouseHoverPosCoord = mousePos.x;
      // Pixel offset from the timeline start, scaled to time. For example, with width 800, an
      // offset of 200, timeScale 2 and timeStart 10, the hover time is 10 + 200/800 × 2 = 10.5.
      mouseHoverTime = timeStart + (mousePos.x - GetTimelineStartCoord()) / barsSection.rectTrans.rect.width * timeScale;
    }
    else
    {
      this.mousePos = Vector2.zero;
      mouseInBarsSection = false;
      mouseInTimelineRuler = false;
      mouseInScrollBar = false;
      mouseInAffinityMaskPanel = false;
      // Without usable mouse data, the hover point falls back to the middle of the bars section.
      mouseHoverPosCoord = barsSection.rectTrans.position.x + barsSection.rectTrans.rect.width * 0.5f;
      mouseHoverTime = timeStart + (mouseHoverPosCoord - GetTimelineStartCoord()) / barsSection.rectTrans.rect.width * timeScale;
    }
  }

  public void UserInput()
  {
    // Zoom is multiplicative and scaled by frame time. With timeScale 1, a scroll y of 1,
    // sensitivity 10 and a delta time of 0.016, the result is 1 − 0.16 = 0.84.
    timeScale += timeScale * -Input.mouseScrollDelta.y * mouseWheelSens * Timer.deltaTimeF;

    if( timeScale < kMinTimeScale )
      Log.Str($"timeScale:{timeScale} < kMinTimeScale");
    if( timeScale > kMaxTimeScale )
      Log.Str($"timeScale:{timeScale} > kMaxTimeScale");

    // Out-of-range values are logged above and then clamped here.
    timeScale = Math.Min( kMaxTimeScale , Math.Max( kMinTimeScale, timeScale )  );

    var mask = DeepProfiler.deepProfiler.awaitPenalize.Length - 1;
    var ord = threadRange.min & mask;
    // For example, with 16 entries (mask 15) and min 37, ord is 5 and min^ord is 32, so decalign
    // is 8.
    var decalign = (threadRange.min ^ ord)/4; // unit of 4 -> 4 * 4 = 16 frames
    var reordered_index = DeepProfiler.deepProfilerBackend.ordinalMappingTable[ord];
    var penal = DeepProfiler.deepProfiler.awaitPenalize[reordered_index];
    bool clampPenal = penal <= 4 && Input.mouseScrollDelta.y < 0;
    bool clampDecalign = Input.mouseScrollDelta.y > 0 && // only clamp when we zoom out
    ( timeScale >= 4 ? decalign > 2 : // at [4,+500], decalign=2~1; let it go when decalign= 0~1
      timeScale >= 1 ? decalign > 1 : decalign < 1 ); // at [1,4], decalign =1; at [0.02,1], decalign = 0
    // The backing-off step uses the timeScale that was already changed and clamped, so it only
    // roughly reverses the zoom. In the example above, 0.84 becomes 0.84 + 0.84 × 0.16 = 0.9744.
    if( clampPenal || clampDecalign ) {
      timeScale -= timeScale * -Input.mouseScrollDelta.y * mouseWheelSens * Timer.deltaTimeF;
    }

    // The wheel also pans. The step grows with timeScale and with the ratio of the bars section's
    // width to the bar section rect's width.
    timeStart -= (timeScale * profiler.barGraph.barsSection.rectTrans.rect.width / profiler.barGraph.barSectionRect.rect.width) * Input.GetAxis("Mouse ScrollWheel") * mouseWheelSens;

    if( Input.GetAxis("Vertical") > 0 )
    {
      right_s_sens += Input.GetAxis("Vertical") * mouseWheelSens * Timer.deltaTimeF;
      right_s_sens = Mathf.Clamp( right_s_sens, 0, kMaxTimeScale_t);
    } else if( Input.GetAxis("Vertical") < 0 )
    {
      left_s_sens += -Input.GetAxis("Vertical") * mouseWheelSens * Timer.deltaTimeF;
      left_s_sens = Mathf.Clamp( left_s_sens, 0, kMaxTimeScale_t);
    }

    // The net pan comes from the two sensitivities. They stay built up after the key is released,
    // until a middle drag ends.
    timeStart -= (left_s_sens - right_s_sens) * mouseWheelSens * Timer.deltaTimeF;

    const float kDragSens = 1f;
    // A drag can start only with a middle press inside the bars section. It keeps running outside
    // the section until the button is released.
    if( Input.GetMouseButtonDown( (int)UIButton.Mouse.Middle ) && mouseInBarsSection && !isDragging )
    {
      isDragging = true;
    }

    if( isDragging )
    {
      // Horizontal mouse motion is turned into time using the same width ratio and timeScale, so a
      // drag moves the view less when zoomed in.
      timeStart -= Input.GetAxis("Mouse X") * (kDragSens / profiler.barGraph.barSectionRect.rect.width) * profiler.barGraph.barsSection.rectTrans.rect.width * timeScale;

      if( !Input.GetMouseButton( (int)UIButton.Mouse.Middle ) )
      {
        isDragging = false;
        left_s_sens = 0;
        right_s_sens = 0;
      }
    }

    timeStart = Math.Max( 0, timeStart );

    if( mouseInBarsSection && profiler.barGraph.threadList.mouseHoverControllerIndex >= 0 )
    {
      GameThreadController gameThreadController = DeepProfiler.deepProfilerBackend.gameThreadControllerCollection[profiler.barGraph.threadList.mouseHoverControllerIndex];
      // Hovering a thread row that is not the main thread and has no frame blocks clears the
      // highlight.
      if( gameThreadController.threadDesc.sysThreadType != SysThreadType.Main && gameThreadController.episodeTimeline.frameBlocks.empty )
        highlightEntry = null;
    }

    // During a drag the alpha scale goes down as the span grows: timeScale 250 gives 1 − 250/500 =
    // 0.5. Otherwise it is 1.
    SetBarAlphaScale((float)(1 - (isDragging ? (timeScale / kMaxTimeScale) : 0f)));

    // Clicks count only inside the bars section and never during a drag, so releasing a drag does
    // not pick anything.
    switch( UIButton.CheckMouseClick( UIButton.Mouse.Left, mouseInBarsSection && !isDragging ) )
    {
      case UIButton.ClickEventType.SingleClick:
        if( mouseInBarsSection )
        {
          BarGraphPicking();
        }
        break;
    }
  }

  public double EaseInOutQuad( float t )
  {
    bool b = t < 0.5f;
    // A quadratic ease-in-out on t from 0 to 1, which is then stretched onto the timeScale range.
    float c = b ? t.Pow(2) * 2f : (t-1).Pow(2) * -2f + 1.0f;
    return kMinTimeScale + c * (kMaxTimeScale-kMinTimeScale);
  }

  public float ReverseEaseInOutQuad( double currentScale ) => ReverseEaseInOutQuadOf( currentScale );

  static float ReverseEaseInOutQuadOf( double currentScale )
  {
    // The inverse of EaseInOutQuad. A scale one eighth of the way along the range gives c = 0.125,
    // and sqrt(0.125/2) = 0.25. Easing 0.25 again gives 2 × 0.0625 = 0.125.
    float c = (float)((currentScale - kMinTimeScale) / (kMaxTimeScale - kMinTimeScale));
    bool b = c < 0.5f;
    return b ? Mathf.Sqrt( c / 2f ) : 1f - Mathf.Sqrt( (1f - c) / 2f );
  }

  public void SetBarAlphaScale(float scale)
  {
  }

  public void BarGraphPicking()
  {
    InteractableEntry interactEntry = this.barRenderer.PickInteractEntry( highlightEntry );
    // Picking a time slice toggles the highlight on that entry. Picking a bar slice while Left
    // Control is held pings the source of its context sample.
    if( interactEntry.type == DeepProfilerBarType.TimeSlice )
    {
      if( highlightEntry == interactEntry.dpEntry )
        highlightEntry = null;
      else
        highlightEntry = interactEntry.dpEntry;
    }
    else if( interactEntry.type == DeepProfilerBarType.BarSlice )
    {
      var contextEntry = this.barRenderer.PickContextEntry();
      if( contextEntry != null && Input.GetKey(KeyCode.LeftControl) )
      {
        contextEntry.mainSample.PingSource(false);
      }
    }
  }

  public void RefreshOrdinalMappingTable()
  {
    var ordinalMappingTable = DeepProfiler.deepProfilerBackend.ordinalMappingTable;
    for (int i = 0; i < ordinalMappingTable.Length; i++)
    {
      // The table starts as the identity mapping, and then the special indices are swapped in.
      ordinalMappingTable[i] = i;
    }

    var mainThreadIndex = DeepProfiler.deepProfilerBackend._thread_index_of_main;
    // The main thread goes to ordinal 0. The task queue indices go to ordinals 1 to 3, but only
    // while the thread manager is alive.
    if (mainThreadIndex != -1)
      Swap(ordinalMappingTable, mainThreadIndex, 0);

    var threadManager = DeepProfiler.deepProfilerBackend.threadManager;
    if ( threadManager.alive )
    {
      var mainTaskIndex = threadManager.mainTaskQueueMgr.queueIndex;
      if (mainTaskIndex != -1)
        Swap( ordinalMappingTable, mainTaskIndex, 1 );

      var renderTaskIndex = threadManager.renderTaskQueueMgr.queueIndex;
      if (renderTaskIndex != -1)
        Swap( ordinalMappingTable, renderTaskIndex, 2 );

      var loaderTaskIndex = threadManager.loaderTaskQueueMgr.queueIndex;
      if (loaderTaskIndex != -1)
        Swap( ordinalMappingTable, loaderTaskIndex, 3 );
    }

    int count = DeepProfiler.deepProfilerBackend.gameThreadControllerCollection.Length;
    for (int i = 0; i < count; i++)
    {
      // Ordinals 0 to 3 and the special indices themselves are skipped. Each other index i is
      // swapped with the first slot from 4 onwards whose value is neither 0 nor a special index.
      if( i < 4 || 
        i == mainThreadIndex ||
        (threadManager.alive && (
          i == threadManager.mainTaskQueueMgr.queueIndex ||
          i == threadManager.renderTaskQueueMgr.queueIndex ||
          i == threadManager.loaderTaskQueueMgr.queueIndex) ) )
        continue;
      
      for (int j = 4; j < count; j++)
      {
        int value = ordinalMappingTable[j];
        if(value == 0 ||
          value == mainThreadIndex ||
          (threadManager.alive && (
          value == threadManager.mainTaskQueueMgr.queueIndex ||
          value == threadManager.renderTaskQueueMgr.queueIndex ||
          value == threadManager.loaderTaskQueueMgr.queueIndex) ))
          continue;

        Swap( ordinalMappingTable, i, j );
        break;
      }
    }
  }

  // The parts of the graph are made and destroyed with it.
  public void RegisterBinding()
  {
    if (timelineRuler != null) timelineRuler._Create();
    if (barsSection != null) barsSection._Create();
    if (threadList != null) threadList._Create();
  }

  public void UnregisterBinding()
  {
    if (timelineRuler != null) timelineRuler._Destroy();
    if (barsSection != null) barsSection._Destroy();
    if (threadList != null) threadList._Destroy();
  }

  public void Dispose()
  {
    if (timelineRuler != null) timelineRuler._Free();
    if (barsSection != null) barsSection._Free();
    if (threadList != null) threadList._Free();
    // The renderer is rebuilt by Init, so it is freed and dropped here together with the
    // highlight.
    if (barRenderer != null) barRenderer.Free();
    barRenderer = null;
    highlightEntry = null;
  }

  public void Init()
  {
    barRenderer = new DeepProfilerBarRenderer();
    if (barRendererDesc != null)
      barRenderer.Init(barRendererDesc);
    RefreshOrdinalMappingTable();
  }

  // Screen x of the left edge of the bars section, where the timeline starts (time = timeStart).
  public float GetTimelineStartCoord()
  {
    return barsSection.rectTrans.position.x + barsSection.rectTrans.rect.xMin;
  }

  public static void BarGraphInteraction()
  {
  }

}
