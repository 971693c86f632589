/*
 * Shows and edits the CPU core affinity mask of one profiled thread. SetData binds the panel to a
 * thread index and controller, looks up the CPU topology for that thread's processor group, and
 * turns on the blocks-group button only for the eCoreBandX3D hybrid policy. Every late update
 * while the panel is active, Refresh keeps it inside its parent rect and recolours its buttons. It
 * shows the write button only for thread 0 in write mode and decides whether the hex input field
 * accepts text. Edits go into DeepProfiler.profilerAssist.settings, either one bit at a time
 * through ToggleBitMask or as a whole hex string through OnMaskInputFieldEndEdit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIDeepProfilerAffinityMaskPanel : ManualBehaviour
{
  [SerializeField] public UIDeepProfilerThreadList threadListRef;
  [SerializeField] public UIDeepProfilerSettings settingsRef;
  [SerializeField] public UIAffinityMaskBlocksPanel affinityMaskBlocksPanel;

  [SerializeField] public RectTransform rectTrans;
  [SerializeField] public RectTransform parentRect;

  [SerializeField] public RectTransform maskInputFieldRect;

  [SerializeField] public UIButton blocksGroupBtn;
  [SerializeField] public UIButton writeBtn;
  [SerializeField] public UIButton maskInputFieldBtn;
  [SerializeField] public InputField maskInputField;

  /// <summary>
  /// -1 means no thread is bound. Dispose resets it to -1, and ToggleBitMask treats -1 as always
  /// passing its check.
  /// </summary>
  [NonSerialized] public int threadIndex = -1;
  [NonSerialized] public GameThreadController threadController = null;
  [NonSerialized] public ThreadManager threadManager = null;
  [NonSerialized] public CpuTopology cpuTopology = null;

  public bool mouseInPanel => rectTrans.ContainsInputMouse(1f);

  public bool isHybrid = false;

  public Color inputFieldHoverColor = ColorEx.RGBAHex("FFE888FF");

  /// <summary>
  /// Write mode is honoured only while threadIndex is 0. For any other thread Refresh clears it.
  /// </summary>
  public bool wantWrite = false;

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
    // The button's data holds a BoolTrigger value. Refresh and the click handler cast it back to
    // look up the global setting.
    blocksGroupBtn.data = (int) UIDeepProfilerSettings.BoolTrigger.ShowWhiteListBlocks;
    blocksGroupBtn.onClick.SetListener( this.OnBlocksGroupButtonClick );
    writeBtn.data =  1;
    writeBtn.onClick.SetListener( this.OnWriteButtonClick );
    maskInputField.onEndEdit.SetListener( OnMaskInputFieldEndEdit );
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
    // reverse update so block panel would update before outside.
    if (gameObject.activeInHierarchy)
      this.Refresh();
  }

  public void SetData( int _threadIndex, GameThreadController _threadController )
  {
    threadIndex = _threadIndex;
    threadController = _threadController;
    // Only the processor group is used here. It selects which CPU topology describes this thread,
    // and that topology can be null.
    threadController.EditorOnly_GetProcessorGroupAffinity( out var pGroup, out var mask );
    this.cpuTopology = StaticHardwareInfo.GetCpuTopology( pGroup );
    isHybrid = cpuTopology != null && cpuTopology.hybridPolicy == HybridPolicy.eCoreBandX3D;
    this.blocksGroupBtn.gameObject.SetActive( isHybrid );

    this.SetTrans(threadListRef.GetRectTrans(threadIndex));

    SetTrans( rectTrans );
  }

  public void SetTrans ()
  {
    // SetInRect is applied first, then any overflow past the parent's top-right corner is pushed
    // back. For example, if maxPoint.x is 1050 against a parent maximum of 1000, x moves 50 to the
    // left. Overflow past the bottom-left is not handled in this block.
    rectTrans.SetInRect(parentRect);
    {
      var pos = rectTrans.position;
      var extendSize = rectTrans.maxPoint - parentRect.maxPoint;
      if (extendSize.x > 0)
        pos.x -= extendSize.x;
      if (extendSize.y > 0)
        pos.y -= extendSize.y;
      rectTrans.position = pos;
    }
  }

  public void Refresh()
  {
    bool _wantWrite = threadIndex == 0 && wantWrite;

    var pos = rectTrans.position;
    SetTrans();
    // If clamping moved the panel, the thread list is refreshed so that its rows follow the new
    // position.
    if (rectTrans.position != pos)
      threadListRef.Refresh();

    var settings = DeepProfiler.profilerAssist.settings;

    // The button keeps the thread's full colour only when the mask contains heterogeneous cores,
    // one of them is an E core, and the topology is hybrid. Otherwise it is drawn at 70% alpha.
    if (settings.DoesCoreMaskHasHeteroCores(threadIndex, cpuTopology, out bool hasECore) && hasECore && isHybrid)
      blocksGroupBtn.Image.color = threadListRef.threadColor[threadIndex];
    else blocksGroupBtn.Image.color = threadListRef.threadColor[threadIndex].WithA(0.7f);

    if (!_wantWrite)
      blocksGroupBtn.interactable = settings.GetGlobal( ((UIDeepProfilerSettings.BoolTrigger)(int)blocksGroupBtn.data) ).before;

    // The blocks panel counts as available only when its periphery is active and enabled and its
    // cpu block is enabled and holds at least one core block.
    bool isAvaliable = affinityMaskBlocksPanel.periphery.isActiveAndEnabled && affinityMaskBlocksPanel.cpuBlock && affinityMaskBlocksPanel.cpuBlock.enabled && affinityMaskBlocksPanel.cpuBlock.coreBlocks != null && affinityMaskBlocksPanel.cpuBlock.coreBlocks.Length > 0;
    writeBtn.gameObject.SetActive(_wantWrite && threadIndex == 0);
    if (_wantWrite && threadIndex == 0)
    {
      writeBtn.interactable = true;

      var img = writeBtn.Image;
        // When available, the button takes the colour of the slot after the main thread's type
        // index. Otherwise it takes thread 0's colour at 70% alpha.
        img.color = isAvaliable ? threadListRef.threadColor[((int)SysThreadType.Main) + 1] : threadListRef.threadColor[0].WithA(0.7f);
    }
    else if (_wantWrite)
      wantWrite = false;


    // The field also stays editable for the thread whose mask settingsRef is waiting to write,
    // even when the blocks panel is not available.
    maskInputField.interactable = isAvaliable || settingsRef.wantWriteAffinityThreadMask == threadIndex;

    string s = string.Empty;
    // A tip is chosen only while the mouse is over the field, with one text for a locked field and
    // another for an editable one. Otherwise the empty string is passed on.
    if (maskInputFieldRect.ContainsInputMouse())
    {
      if (!maskInputField.interactable)
        s = "无核心阻断组件或核心参数无法被写入";
      else
        s = "输入字符串并确认以指定线程的核心阻断参数";
    }
    ObjectTip.Set(s, (int)UIObjectTipMode.OnBecameVisible, 0.5f);
  }

  public void ToggleBitMask(int bit)
  {
    // The predicate given to Postcondition is true when no thread is bound, or when the record's
    // ToggleBitMask returns false. It is keyed by thread and bit. The live settings bit is flipped
    // only if Postcondition returns true.
    bool success = settingsRef.Postcondition( (airecord)=> this.threadIndex == -1 || !airecord.ToggleBitMask(this.threadIndex, bit), $"AffinityMaskPanel-Toggle{this.threadIndex}-{bit}" );
    if (success)
      DeepProfiler.profilerAssist.settings.ToggleBitMask(this.threadIndex, bit, true);

  }

  public void OnBlocksGroupButtonClick( int data )
  {
    bool _wantWrite = threadIndex == 0 && wantWrite;

    // In write mode for thread 0 the click does nothing, so the global trigger cannot change while
    // a mask is being written.
    if (!_wantWrite)
      DeepProfiler.profilerAssist.settings.SetGlobal(  ((UIDeepProfilerSettings.BoolTrigger)data), true);
  }

  public void OnWriteButtonClick(int data)
  {
    // Each click flips write mode. The immediate Refresh updates the button's visibility and
    // colour in the same frame.
    wantWrite ^= true;

    Refresh();
  }

  public void RegisterBinding()
  {
    if (affinityMaskBlocksPanel != null) affinityMaskBlocksPanel._Create();
  }

  public void UnregisterBinding()
  {
    if (affinityMaskBlocksPanel != null) affinityMaskBlocksPanel._Destroy();
  }

  public void Dispose()
  {
    if (affinityMaskBlocksPanel != null) affinityMaskBlocksPanel._Free();
    // The panel is unbound here, so a later SetData is needed before it shows a thread again.
    threadIndex = -1;
    threadController = null;
    cpuTopology = null;
  }

  // Puts the panel at the given rect (the thread entry it belongs to).
  public void SetTrans( RectTransform anchor )
  {
    if (anchor != null && anchor != rectTrans)
      rectTrans.position = anchor.position;
  }

  public bool event_lock = false;
  public void OnMaskInputFieldEndEdit( string inputStr )
  {
    // The lock stops the handler from being re-entered while it writes the mask and refreshes.
    if (event_lock) return;
    event_lock = true;

    var output = DeepProfiler.profilerAssist.settings;
    // The thread's current mask is read first and the input hex string is applied to it. The
    // resulting value is then written back as the thread's mask.
    uint value = output.core_mask.MetaDataToCoreMask( threadIndex );
    value.StrongTry_HexStrToUInt32(inputStr);
    output.SetCoreMask(threadIndex, value);

    Refresh();
    event_lock = false;
  }
}
