/*
 * Groups the profiler's bottom panel, holding the info panel and the settings panel. Both are
 * created, destroyed and freed with this panel, and opening it opens the info panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDeepProfilerBottomPanel : ManualBehaviour
{
  public UIDeepProfilerInfos infos;
  public UIDeepProfilerSettings settings;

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
    // Only the info panel is opened here. The settings panel is not opened.
    infos._Open();
  }

  public override void _OnClose()
  {
  }

  public override void _OnLateUpdate()
  {
  }

  // The panel's parts are made and destroyed with it.
  public void RegisterBinding()
  {
    if (infos != null) infos._Create();
    if (settings != null) settings._Create();
  }

  public void UnregisterBinding()
  {
    if (infos != null) infos._Destroy();
    if (settings != null) settings._Destroy();
  }

  public void Dispose()
  {
    if (infos != null) infos._Free();
    if (settings != null) settings._Free();
  }
}
