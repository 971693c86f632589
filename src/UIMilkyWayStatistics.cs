/*
 * Shows galaxy totals. Generation capacity and launched sail counts ease toward their target
 * values each update and are formatted into texts, along with the current player count. A
 * description panel slides up when the pointer is over the statistics and back down when it
 * leaves.
 */
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public partial class UIMilkyWayStatistics : ManualBehaviour
{
	public MilkyWayData milkyWaydata;
	[SerializeField]
	public RectTransform arrowRt;
	[SerializeField]
	public Tweener tweener;
	[SerializeField]
	public Text totalGenCapsText;
	[SerializeField]
	public Text totalsailLaunchedText;
	[SerializeField]
	public Text totalPlayerText;
	[SerializeField]
	public UIButton cosmoBtn;


	public bool descActive;
	[SerializeField]
	public RectTransform dysonCntLabelRt;
	[SerializeField]
	public RectTransform dysonCntTextRt;
	[SerializeField]
	public RectTransform dysonGenLabelRt;
	[SerializeField]
    public RectTransform dysonGenTextRt;
	[SerializeField]
    public RectTransform sailCntLabelRt;
	[SerializeField]
    public RectTransform sailCntTextRt;
	[SerializeField]
	public RectTransform dividerLeft;
	[SerializeField]
    public RectTransform dividerRight;
	[SerializeField]
    public RectTransform descRt;
	
	[SerializeField]
	public Text dysonGenLabel;
	[SerializeField]
	public Text dysonGenText;

	public const int PIXEL_INTERVAL = 12;

	/// <summary>
	/// Divisor of the easing step; each update moves 5.333 / 6, about 0.889, of the way to the
	/// target.
	/// </summary>
	public const double LERP_SPEED = 6.0;

	public long displayTotalDysonSphere;

	public long displayTotalGenCapLessThanE;

	public long displayTotalGenCapMoreThanE;

	public long displayTotalSailLaunchedLessThanE;

	public long targetTotalDysonSphere;

	public long targetTotalGenCapLow;

	public long targetTotalSailLaunched;

	public bool isPointerOver;

	public bool mouseInGUI => this.isPointerOver || (Input.GetMouseButton(0) && 1 < Input.touchCount);

	public override void _OnCreate()
	{
	}

	public override void _OnDestroy()
	{
		
	}
	
	public override bool _OnInit()
	{

		return true;
	}

	public override void _OnFree()
	{
	}

	public override void _OnOpen()
	{
		RefreshDescRectTransform();
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
		// Re-targets the slide only when the hover state changes.
		if (mouseInGUI != descActive)
		{
			descActive = mouseInGUI;
			RefreshDescRectTransform();
		}
		tweener.Update();
		OnUpdateStatisticData();
	}

	public void OnCosmoButtonClick(int data)
	{

	}

	public void RefreshDescRectTransform()
	{
		tweener.to = new Vector2(0.0f, (descActive ? -12 : -180));
		// Skips when the new target matches the start of the previous slide.
		if (tweener.to.y == tweener.from.y)
		{
			return;
		}
		tweener.from = descRt.anchoredPosition;
		// Uses a fixed 0.3 s when opening from -10, and otherwise the distance formula. For
		// example, 168 pixels from -180 to -12 gives 0.16 * (168/260)^0.4, about 0.134 s.
		tweener.duration = ((descActive && tweener.from.y == -10) ? 0.3f : (0.16f * Mathf.Pow(Mathf.Abs(tweener.from.y - tweener.to.y) / 260f, 0.4f)));
		if ((descActive && tweener.from.y == -10))
		{
			tweener.Kill();
		}
		tweener.PlayTween();
		// The arrow is flipped vertically while the description is open.
		arrowRt.localScale = new Vector3(1f, descActive ? (-1f) : 1f, 1f);
	}

	public string PowerGenToString(long low, long high)
	{
		// Integer division by 2000000 drops any remainder before formatting.
		return "GWPowerGenFormat".Translate(low/2000000, high/2000000);
	}

	public string SailToString(long count)
	{
		return "SailCountFormat".Translate(count);
	}

	public bool scrollToTarget => (displayTotalGenCapLessThanE != targetTotalGenCapLow || displayTotalSailLaunchedLessThanE != targetTotalSailLaunched);

	public void OnUpdateStatisticData()
	{
		// For example, display 0 with target 900 gives 800, then 888, and the cast to long
		// truncates each step.
		displayTotalGenCapLessThanE = (long)((double)displayTotalGenCapLessThanE * (1.0 - 5.333333333333333 / LERP_SPEED) + (double)targetTotalGenCapLow * (5.333333333333333 / LERP_SPEED));
		displayTotalSailLaunchedLessThanE = (long)((double)displayTotalSailLaunchedLessThanE * (1.0 - 5.333333333333333 / LERP_SPEED) + (double)targetTotalSailLaunched * (5.333333333333333 / LERP_SPEED));
		totalGenCapsText.text = PowerGenToString(displayTotalGenCapLessThanE, 0);
		totalsailLaunchedText.text = SailToString(displayTotalSailLaunchedLessThanE);
		totalPlayerText.text = UniverseSimulator.currentPlayerCount.ToString();
	}
}
