/*
 * One row in the statboard for a stat plan. The row's sibling position gives its default name and
 * its selected state. ResetTarget binds a plan and stamps it with VDevice.generation, and the row
 * treats the plan as valid only while that generation still matches. The row shows how many charts
 * reference the plan, offers a menu and can create a new graph beside the current one. Deleting
 * asks for confirmation first if any chart still references the plan. A focus highlight fades in
 * while focus is set and fades out after it ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using URandom = UnityEngine.Random;

public partial class UIStatPlanEntry : ManualBehaviour
{
  [SerializeField] public UIDashboard dashboard;
  [SerializeField] public UIStatboard masterWindow;

  [SerializeField] public RectTransform rectTrans;

  [SerializeField] public Image focusImage;

  [SerializeField] public Button chartRefBtnComp;
  [SerializeField] public UIButton chartRefBtn;
  [SerializeField] public Text chartRefCountText;

  [SerializeField] public UIButton menuBtn;

  [SerializeField] public UIButton createChartBtn;

  [SerializeField] public UIButton delBtn;

  [SerializeField] public Text namePlaceHolder;
  [SerializeField] public InputField nameInput;

  [Header("TitleIcons")]
  [SerializeField] public Image titleIcon;

  /// <summary>
  /// −1 means no plan is bound. The value is compared with VDevice.generation to detect a stale
  /// plan.
  /// </summary>
  public int generation = -1;
  public StatPlan statPlan = null;
  public bool inUse;
  public bool isFocus = false;
  public float focusTime = 0;

  public string defaultName => $"统计图表{position+1}";
  /// <summary>
  /// Position is the sibling index under the parent, so moving the transform changes the default
  /// name and the selection.
  /// </summary>
  public int position { get => rectTrans.GetSiblingIndex();
    set => rectTrans.SetSiblingIndex(value);
  } 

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
    namePlaceHolder.text = defaultName;
    nameInput.onEndEdit.SetListener( OnNameInputSubmit );
    // Each button carries this row's instance ID as its data.
    chartRefBtn.data = GetInstanceID();
    chartRefBtn.onClick.SetListener( OnChartRefButtonClick );
    UpdateChartRefButton();
    focusImage.enabled = false;
    menuBtn.data = GetInstanceID();
    menuBtn.onClick.SetListener( OnMenuBtnClick );
    createChartBtn.data = GetInstanceID();
    createChartBtn.onClick.AddListener( OnCreateChartClick );
    delBtn.data = GetInstanceID();
    delBtn.onClick.AddListener( OnDelBtnClick );
    return true;
  }
  public override void _OnFree()
  {
    Dispose();
  }

  /// <summary>
  /// A plan bound under an earlier VDevice generation counts as invalid, so the reference count
  /// shows 0 and name edits are ignored.
  /// </summary>
  public bool isTargetDataValid => generation == VDevice.generation && statPlan != null;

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

  public override void _OnUpdate()
  {
    if( isTargetDataValid )
      UpdateChartRefButton();

    if( isFocus ) 
      focusTime += Time.unscaledDeltaTime;
    else
      focusTime = Mathf.Max(0, focusTime - Time.unscaledDeltaTime);

    // The highlight takes 0.1 s to reach full alpha. For example, focusTime 0.05 gives alpha 0.5.
    float t = focusTime / 0.1f;

    // Once the fade-out reaches exactly 0, the focus state is fully reset.
    if (focusTime == 0) {
      disableFocusState();
    }
    focusImage.enabled = focusTime > 0;
    focusImage.color = focusImage.color.WithA(Mathf.Clamp01( t));
  }

  public void StartFocus () {
    isFocus = true;
    // A small starting time keeps the next update from treating the row as unfocused and resetting
    // it at once.
    focusTime = 0.01f;

    focusImage.enabled = true;
    focusImage.color = focusImage.color.WithA(1);
  }

  public bool selected {
    get => masterWindow.selectTabIndex == position;
  }

  public void ResetTarget( StatPlan _statPlan )
  {
    // A non-null plan gets the current generation. Null resets the row to unbound, and the
    // statboard is then refreshed.
    if( _statPlan )
      generation = VDevice.generation;
    else generation = -1;
    statPlan = _statPlan;
    masterWindow.RefreshStatPlans();
  }

  public void OnFocusChartClick( int obj )
  {
    rectTrans.SetAsLastSibling();
    masterWindow.SetStatPlanActive(this);
  }

  public void OnCreateChartClick(int obj)
  {
    if( masterWindow.currentStatPlanRef )
    {
      Vec2i graphPos = Vec2i.zero;
      const int guiGap = 1;
      var refRect = masterWindow.currentStatPlanRef.rectTrans;
      // The new graph is placed right of the current plan's rect with a 1-unit gap. For example,
      // width 200.3 and x 10.7 give 201 + 10 + 1 = 212, and y is the floor of the rect's y.
      graphPos.x = Mathf.CeilToInt(refRect.sizeDelta.x) + (int)Mathf.Floor(refRect.anchoredPosition.x) + guiGap;
      graphPos.y = (int) Mathf.Floor(refRect.anchoredPosition.y);
      masterWindow.CreateStatGraph( statPlan.CreateNewGraph( graphPos, masterWindow.currentStatPlanRef.statPlan ) );
      masterWindow.OpenGraphOverview();
    }
  }

  public void OnHighlightChartBtnClick(int obj)
  {

  }

  public void OnPinToTopBtnClick( int obj )
  {

  }

  public void OnMenuBtnClick(int obj)
  {
    UIPopupMenu.Create<UIPopupMenu>( UIManager.inst.uiCanvasTrans ).
      SetPopupMenuSource(this.SetPopupMenuButtons).
      SetPivotAlign( 0, 0.5f, 0, 0 ).
      SetRootBtnTriggerSource(menuBtn).
      SetPos( rectTrans.position );
  }

  public void OnDelBtnClick ( int obj ) 
  {
    bool hasAnyChartRef = ChartRefCount() > 0;
    // A plan that no chart references is deleted at once. Otherwise a confirmation is shown that
    // includes the reference count, and the box closes whichever button is pressed.
    if( !hasAnyChartRef ) { DeleteStatPlan(); return; }
    string chartRefString = $"统计周期<{statPlan.name}>目前正在被{ChartRefCount()}个统计图表所引用。删除后所有统计图表会立即失效，是否确认删除？";
    UIMessageBox.PopupOkCancel( "删除统计周期", chartRefString, (e)=> {
      if( e == UIMessageBox.ItemOK )
        this.DeleteStatPlan();
      UIMessageBox.Close(e);
    } );
  }

  public void DeleteStatPlan ()
  {
    if( statPlan )
    {
      // The plan is removed from its charts by id before the row is unbound, so the statboard
      // refresh no longer shows it.
      statPlan.charts.RemoveStatPlan( statPlan.id );
      ResetTarget( null );
    }
  }

  public void OnChartRefButtonClick( int obj)
  {
  }

  public int ChartRefCount () 
  {
    if(isTargetDataValid )
      return statPlan.SafeGetChildCount();
    return 0;
  }

  public int _saved_chart_count = 0;

  public void OnNameInputSubmit(string s)
  {
    if( isTargetDataValid ) {
      statPlan.SetStatPlanName(s);
    }
  }


  public virtual void SetPopupMenuButtons( UIPopupMenu popupMenu )
  {
  }

  // The entry is one of the statboard's entries while it lives.
  public void RegisterBinding()
  {
    // The check keeps the statboard's pool free of duplicate rows if binding runs more than once.
    if( masterWindow != null && !masterWindow.objectEntryPool.Contains( this ) )
      masterWindow.objectEntryPool.Add( this );
  }

  public void UnregisterBinding()
  {
    if( masterWindow != null )
      masterWindow.objectEntryPool.Remove( this );
  }

  public void UpdateChartRefButton()
  {
    _saved_chart_count = ChartRefCount();
    chartRefCountText.text = _saved_chart_count.ToString();
  }

  public void Dispose()
  {
    generation = -1;
    statPlan = null;
    inUse = false;
  }

  public void disableFocusState()
  {
    isFocus = false;
    focusTime = 0;
  }
}
