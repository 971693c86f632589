/*
 * Hosts the deep profiler window. It builds its title banner, bar graph and bottom panel when it
 * is created, and destroys and frees them along with itself. On init it links them to each other,
 * since the graph and the info panel read through these references. While the window is open the
 * profiler setting is switched off, and closing the window turns it back on and saves the global
 * settings. Escape closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UIDeepProfiler : ManualBehaviour
{
  public RectTransform trans;
  public UIDeepProfilerTitleBanner titleBanner;
  public UIDeepProfilerBarGraph barGraph;
  public UIDeepProfilerBottomPanel bottomPanel;

  public override void _OnCreate()
  {
    RegisterBinding();

    this.SetTrans(trans);

    // The window starts hidden and is shown only by opening it.
    this.gameObject.SetActive(false);
  }

  public override void _OnDestroy()
  {
    UnregisterBinding();
  }

  public override bool _OnInit()
  {
    titleBanner.SetData(this);
    // These back-references are set before barGraph.Init. Init builds the renderer and the thread
    // ordinal table.
    barGraph.profiler = this;
    // The info panel reaches the profiler, the settings and the thread list through barGraphRef,
    // so it must point at this graph before it refreshes or registers events.
    bottomPanel.infos.barGraphRef = barGraph;
    bottomPanel.infos.Refresh();
    barGraph.Init();

    barGraph.SetBarAlphaScale(1);

    return true;
  }

  public override void _OnFree()
  {
    Dispose();
  }

  public override void _OnRegEvent()
  {
    // Build-setting changes rebuild the legend through infos.Refresh, so entries stay in step with
    // DPEntry.
    DeepProfiler.RegListener( DeepProfiler.buildSettings, OnBuildSettingsChanged );
  }

  public override void _OnUnregEvent()
  {
    DeepProfiler.RemoveListener( DeepProfiler.buildSettings, OnBuildSettingsChanged );
  }

  private void OnBuildSettingsChanged(DeepProfilerAssist data)
  {
    bottomPanel.infos.Refresh();
  }

  public override void _OnOpen()
  {
    // The profiler setting stays off only while this window is open. _OnClose turns it back on.
    DeepProfiler.DeactivateProfilerSetting();

    barGraph.threadList.Refresh();
    bottomPanel._Open();
  }

  public override void _OnClose()
  {
    DeepProfiler.ActivateProfilerSetting();

    // Saving on close keeps any settings changed in the window.
    GameGlobalSettings.RecordSave();
  }

  public override void _OnUpdate()
  {
    UserShortCut();
  }

  public override void _OnLateUpdate()
  {
  }

  public void OnEscClick()
  {
    UIManager.CloseWindow( this );
  }

  // The window's parts are made and destroyed with it.
  public void RegisterBinding()
  {
    if (titleBanner != null) titleBanner._Create();
    if (barGraph != null) barGraph._Create();
    if (bottomPanel != null) bottomPanel._Create();
  }

  public void UnregisterBinding()
  {
    if (titleBanner != null) titleBanner._Destroy();
    if (barGraph != null) barGraph._Destroy();
    if (bottomPanel != null) bottomPanel._Destroy();
  }

  public void Dispose()
  {
    if (titleBanner != null) titleBanner._Free();
    if (barGraph != null) barGraph._Free();
    if (bottomPanel != null) bottomPanel._Free();
  }

  public void SetTrans(RectTransform _trans)
  {
    trans = _trans;
  }

  public void UserShortCut()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
      OnEscClick();
  }
}
