/*
 * Gathers per-entry CPU time from the profiler's samples every late update and shows it. Each
 * frame the costs are summed across all threads, the largest sample is recorded, and main-thread
 * costs are summed separately. These figures are slid into running averages, and the window size
 * comes from the settings' ruler scope control or the editor settings. The averages fill one
 * legend entry for each DPEntry and two summary texts, and the per-entry maximum is also published
 * to StatsState. Refresh has to run before the first update, because it sizes every array to
 * DPEntry.End.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static DeepProfiler;

public partial class UIDeepProfilerInfos : ManualBehaviour
{
  [SerializeField] public UIDeepProfilerBarGraph barGraphRef;
  [SerializeField] public UIDeepProfilerLegendEntry legendEntryPrefab;

  [SerializeField] public RectTransform rectTrans;
  [SerializeField] public RectTransform scrollContentRect;
  [SerializeField] public RectTransform legendGroupRect;

  [SerializeField] public Text[] summaryTexts;

  /// <summary>
  /// The setter writes sizeDelta.y. The getter reads the laid-out rect height, which can differ
  /// from it depending on the anchors.
  /// </summary>
  public int contentHeight
  {
    set { legendGroupRect.sizeDelta = legendGroupRect.sizeDelta.WithY(value); }
    get { return (int)legendGroupRect.rect.height; }
  }

  [HideInInspector] public int timeCostsMode;
  [HideInInspector] public DPEntry hoverLegend;
  [HideInInspector] public DPEntry highlightLegend;

  public long aveFrame;

  public int DPEntryLength;

  public float[] timeCostsTotalFrame;
  public float[] timeCostsMaxFrame;
  public float[] timeCostsSummaryFrame;

  public float[] timeCostsTotalAve;
  public float[] timeCostsMaxAve;
  public float[] timeCostsSummaryAve;

  public int[] legendEntryPriority;
  public UIDeepProfilerLegendEntry[] legendEnties;
  public float[] legendTimeCostsAve {
    get{
      // The mode is read through the profiler's own info panel. 0 selects the summary averages, 1
      // the maximum averages, and any other value the totals.
      switch( barGraphRef.profiler.bottomPanel.infos.timeCostsMode ) 
      {
        case 0:
          return timeCostsSummaryAve;
        case 1:
          return timeCostsMaxAve;
        default:
          return timeCostsTotalAve;
      }
    }
  }
  public StringBuilder sb = new StringBuilder();

  public long profiler_extra_cost_counter;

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
    var settings = barGraphRef.profiler.bottomPanel.settings;
		settings.rulerScopeAveOps.onValueChanged.AddListener( this.OnSetWindowSize );
  }

  public override void _OnUnregEvent()
  {
    var settings = barGraphRef.profiler.bottomPanel.settings;
    settings.rulerScopeAveOps.onValueChanged.RemoveListener( this.OnSetWindowSize);
  }

  public override void _OnOpen()
  {
  }

  public override void _OnClose()
  {
  }

  public override void _OnLateUpdate()
  {
    UpdateCPUPart();
  }

  // One legend entry for each entry the profiler records, named as the profiler names it.
  public void Refresh()
  {
    DPEntryLength = (int)DPEntry.End;
    // Entries and arrays are rebuilt only when the entry count changes. The Init call and the name
    // refresh below run on every Refresh.
    if( legendEnties.Length != DPEntryLength )
    {
      legendEnties = new UIDeepProfilerLegendEntry[DPEntryLength];
      for( int i = 0; i < DPEntryLength; i++ )
        legendEnties[i] = Instantiate( legendEntryPrefab, legendGroupRect );
      timeCostsTotalFrame = new float[DPEntryLength];
      timeCostsMaxFrame = new float[DPEntryLength];
      timeCostsSummaryFrame = new float[DPEntryLength];
      timeCostsTotalAve = new float[DPEntryLength];
      timeCostsMaxAve = new float[DPEntryLength];
      timeCostsSummaryAve = new float[DPEntryLength];
    }
    for( int i = 0; i < DPEntryLength; i++ )
      legendEnties[i].Init( (DPEntry)i, Color.white );
    RefreshEntryNames();
    // The averaging window is reloaded from the editor settings on each Refresh.
    ResetCpuStatAverageWindow();
  }

  public void SetProfilerExtraCost()
  {
  }

  // The time (ms) each entry took in the samples of the frame: in all on every thread, its longest sample, and in
  // all on the main thread (the summary); slid into the averages, shown by the legend and the summary texts.
  public void UpdateCPUPart()
  {
    for( int i = 0; i < DPEntryLength; i++ )
    {
      timeCostsTotalFrame[i] = 0;
      timeCostsMaxFrame[i] = 0;
      timeCostsSummaryFrame[i] = 0;
    }
    // Threads run from −1 to threadStacks.Length − 2, so −1 counts as a thread here. GetSamples
    // supplies the number of valid samples in cursor.
    for( int thread = -1; thread < DeepProfiler.threadStacks.Length - 1; thread++ )
    {
      DeepProfilerSample[] samples = DeepProfiler.GetSamples( thread, out int cursor );
      for( int j = 0; j < cursor; j++ )
      {
        int entry = (int)samples[j].type;
        // Durations are multiplied by 1000 to give the milliseconds shown in the texts.
        float cost = (float)(samples[j].duration * 1000.0);
        timeCostsTotalFrame[entry] += cost;
        timeCostsMaxFrame[entry] = Mathf.Max( timeCostsMaxFrame[entry], cost );
        if( thread == -1 )
          timeCostsSummaryFrame[entry] += cost;
      }
    }
    SlideAverage();
    SummarizeCpuStats();

    float[] legendCosts = legendTimeCostsAve;
    for( int i = 0; i < DPEntryLength; i++ )
      legendEnties[i].RefreshTimeCostText( legendCosts[i] );
    summaryTexts[0].text = SummaryText( "Average per frame", timeCostsTotalAve );
    summaryTexts[1].text = SummaryText( "Largest per frame", timeCostsMaxAve );
  }

  // The entries that took time, one a line, with their figures.
  public string SummaryText( string title, float[] costs )
  {
    sb.Clear();
    sb.Append( title );
    for( int i = 0; i < DPEntryLength; i++ )
    {
      // Entries with no cost are left out of the text, so an idle frame shows only the title.
      if( costs[i] > 0 )
        sb.Append( '\n' ).Append( DeepProfiler.entryNames[i] ).Append( "  " ).Append( costs[i].ToString( "0.000" ) ).Append( " ms" );
    }
    return sb.ToString();
  }

  public void SummarizeCpuStats()
  {
    barGraphRef.threadList.summarizeJobsBatch(MathEx.RottenBits(aveFrame), barGraphRef.profiler.titleBanner.resState);
  }

  public void SlideAverage()
  {
    for( int i = 0; i < DPEntryLength; i++ )
    {
      // The averaging weight is 1/aveFrame. For example, a window of 16 gives 0.0625.
      timeCostsTotalAve[i] = LossyAve( StatsState.inst.EstimateAve_Byte(timeCostsTotalFrame[i]), timeCostsTotalAve[i], 1.0f/(float)aveFrame );
      timeCostsMaxAve[i] = LossyAve( StatsState.inst.EstimateAve_Byte(timeCostsMaxFrame[i]), timeCostsMaxAve[i], 1.0f/(float)aveFrame );
      timeCostsSummaryAve[i] = LossyAve( StatsState.inst.EstimateAve_Byte(timeCostsSummaryFrame[i]), timeCostsSummaryAve[i], 1.0f/(float)aveFrame );
      // The name of each legend entry's GameObject becomes part of the stat key, so renaming
      // entries changes the keys.
      StatsState.inst.Generate( "Profiler/MaxFrame/" + legendEnties[i].name, StatsState.MakeRecord( StatsState.inst.EstimateAve_Byte(timeCostsMaxFrame[i]), 1000000 ) );
    }
  }

  /// <summary> Ranging from 1 to any limit in sync with 1 to 16384 exponentially </summary>
  public void OnSetWindowSize( long aveWindow ) => aveFrame = aveWindow;

  /// <summary>
  /// aveFrame is set from the editor settings and then passed through the same handler used by the
  /// ruler control.
  /// </summary>
  public void ResetCpuStatAverageWindow() => OnSetWindowSize(aveFrame = DeepProfiler.profilerEditorSettings.currentAverageWindow);

  public void ConfigurationLegendPriorityArray(int legendLength)
  {
    // legendLength must not be larger than legendEnties.Length, because entries are looked up by
    // priority index.
    legendEntryPriority = new int[legendLength];
    for (int i = 0; i < legendLength; i++)
    {
      legendEntryPriority[i] = i;
    }
    // simple exchange sort; legend lists are small
    for (int i = 0; i < legendLength; i++)
    {
      for (int j = i; j < legendLength; j++)
      {
        // The comparer returns scoreR − scoreL, so a swap happens when a later entry scores
        // higher. Sums (2) come before idle (1), and idle comes before the rest. An entry that is
        // both scores 3 and comes first. Equal scores are not swapped.
        int result = SortLegendEntryByPriority(legendEnties[legendEntryPriority[i]], legendEnties[legendEntryPriority[j]]);
        if (result > 0)
        {
          Swap(legendEntryPriority, i, j);
        }
      }
    }
  }

  public int SortLegendEntryByPriority(UIDeepProfilerLegendEntry lhs, UIDeepProfilerLegendEntry rhs)
  {
    int scoreL = 0, scoreR = 0;
    scoreL += lhs.isSums ? 2 : 0;
    scoreR += rhs.isSums ? 2 : 0;
    scoreL += lhs.isIdle ? 1 : 0;
    scoreR += rhs.isIdle ? 1 : 0;
    return scoreL != scoreR ? scoreR - scoreL : 0;
  }

  public void RefreshEntryNames()
  {
    for( int i = 0; i < DPEntryLength; i++ )
      legendEnties[i].RefreshNameText();
  }

  public void RegisterBinding()
  {
    // At creation the legend may not be built yet. Refresh creates the entries after this has run.
    if (legendEnties == null) return;
    for (int i = 0; i < legendEnties.Length; i++)
    {
      if (legendEnties[i] != null) legendEnties[i].infosRef = this;
    }
  }

  public void UnregisterBinding()
  {
    if (legendEnties == null) return;
    for (int i = 0; i < legendEnties.Length; i++)
    {
      if (legendEnties[i] != null && legendEnties[i].infosRef == this) legendEnties[i].infosRef = null;
    }
  }

  public void Dispose()
  {
    if (legendEnties != null)
    {
      for (int i = 0; i < legendEnties.Length; i++)
      {
        if (legendEnties[i] != null) legendEnties[i].Free();
      }
    }
    sb.Clear();
  }

  public void CancelEntriesHighlight()
  {
    for( int i = 0; i < legendEnties.Length; i++ )
    {
      if( legendEnties[i].highlight )
        legendEnties[i].SetHighlightStatus(false);
    }
  }
}
