/*
 * A dashboard chart for a Dyson sphere. It holds serialized UI for power, production stats and
 * current counts, and it keeps compute buffers and detail arrays for the stat graphs. The
 * dysonSphere property chooses the sphere: the plan's tracked star when one is set, otherwise the
 * local star. Each update fills the total power and the sail, node, frame and shell counts from
 * that sphere. It returns early without touching the texts when no sphere is found. The tracking
 * properties depend on the plan's star id and sphere id.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIChartDysonSphere : UIChart
{
	[SerializeField]
	public UIStatisticDysonSphereGraph sphereGraph;

	[Header("Power Desc")]
	[SerializeField]
	public Image consumeCircle;

	[SerializeField]
	public Image layerCircle;

	[SerializeField]
	public Image swarmCircle;

	[SerializeField]
	public Image dfCircle;

	[SerializeField]
	public Text luminosityValue;

	[SerializeField]
	public Text capacityValue;

	[SerializeField]
	public Text powerRequireValue;

	[SerializeField]
	public Text swarmPowerGenValue;

	[SerializeField]
	public Text shellPowerGenValue;

	[SerializeField]
	public Text DFHRequireValue;

	[SerializeField]
	public Text sufficiencyValue;

	[SerializeField]
	public UIEventReceiver monitoredBtnEventReceiver;

	[SerializeField]
	public UIEventReceiver layoutBtnEventReceiver;

	[Header("Stat Info")]
	[SerializeField]
	public Text sailProductSpeed;

	[SerializeField]
	public Text sailConsumeSpeed;

	[SerializeField]
	public Text structureProductSpeed;

	[SerializeField]
	public Text cellProductSpeed;

	[SerializeField]
	public RawImage sailStatGraph;

	[SerializeField]
	public RawImage structureStatGraph;

	[SerializeField]
	public RawImage cellStatGraph;

	[SerializeField]
	public UISimpleGeneralTip mouseHoverStatGraphTip;

	/// <summary>
	/// These layout values size the column stat graphs: data per column, column width, gap between
	/// columns and total graph width.
	/// </summary>
	[SerializeField]
	public int columnDataCount;

	[SerializeField]
	public int columnWidth;

	[SerializeField]
	public int columnInterval;

	[SerializeField]
	public int statGraphWidth;

	[SerializeField]
	public GameObject twoElementGroup;

	[SerializeField]
	public Text twoElementGroupLabel1;

	[SerializeField]
	public Text twoElementGroupLabel2;

	[SerializeField]
	public Text twoElementGroupValue1;

	[SerializeField]
	public Text twoElementGroupValue2;

	[SerializeField]
	public GameObject oneElementGroup;

	[SerializeField]
	public Text oneElementGroupValue;

	[SerializeField]
	public Image mainIcon;

	[SerializeField]
	public Sprite sailSprite;

	[SerializeField]
	public Sprite structureSprite;

	[SerializeField]
	public Sprite cellSprite;

	[SerializeField]
	public Color productColor;

	[SerializeField]
	public Color consumeColor;

	[Header("Current Info")]
	[SerializeField]
	public Text totalPowerGenValue;

	[SerializeField]
	public Text sailCountValue;

	[SerializeField]
	public Text nodeCountValue;

	[SerializeField]
	public Text frameCountValue;

	[SerializeField]
	public Text shellCountValue;

	[SerializeField]
	public Text constructedSpValue;

	[SerializeField]
	public Text remainSpValue;

	[SerializeField]
	public Text constructedCpValue;

	[SerializeField]
	public Text remainCpValue;

	public DysonSphereStatPlan statPlan;

	public StringBuilder sbw1;

	public StringBuilder sbw2;

	public StringBuilder sbw3;

	public UISimpleGeneralTip.TipSettings statGraphTipSetting;

	/// <summary>
	/// These detail arrays back the sail, structure and cell stat graphs, paired with the three
	/// compute buffers below.
	/// </summary>
	public long[] sailDetail;

	public long[] structureDetail;

	public long[] cellDetail;

	public ComputeBuffer sailStatBuffer;

	public ComputeBuffer structureStatBuffer;

	public ComputeBuffer cellStatBuffer;

	public float statPeriod;

	/// <summary>
	/// Rich-text "/min" suffixes in dimmed white. There is one size for each layout: a one-element
	/// 1x1 layout, a two-element 1x1 layout and a 2x1 layout.
	/// </summary>
	public const string speedPostfix1x1OneElement = "<color=#fff4><size=13> / min</size></color>";

	public const string speedPostfix1x1TwoElement = "<color=#fff4><size=9>/min</size></color>";

	public const string speedPostfix2x1 = "<color=#fff7><size=16> /min</size></color>";

	/// <summary>
	/// Unlike the astro charts, this check keys on the star id. With a star tracked, the chart can
	/// be tracked only if a sphere id is also set. With no star tracked it stays trackable, as long
	/// as the base allows it and the chart is open.
	/// </summary>
	public override bool couldTrack
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (base.couldTrack && isOpened)
			{
				if (statPlan.trackingStarId != 0)
				{
					return statPlan.trackingDysonSphereId != 0;
				}
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True only when both the star id and the Dyson sphere id are non-zero.
	/// </summary>
	public override bool isTracking
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (statPlan.trackingStarId != 0)
			{
				return statPlan.trackingDysonSphereId != 0;
			}
			return false;
		}
	}

	// The sphere the chart follows: the tracked star's, else the local star's.
	public DysonSphere dysonSphere
	{
		get
		{
			GameData data = GameMain.data;
			// With no game data or no sphere array there is no sphere to show, so the property
			// returns null.
			if (data == null || data.dysonSpheres == null)
			{
				return null;
			}
			// Star ids are 1-based, so a tracked star id of 3 reads slot 2. When no star is
			// tracked, the local star's index is used. With neither, the index is -1.
			int index = (this.statPlan != null && this.statPlan.trackingStarId != 0) ? this.statPlan.trackingStarId - 1 : (GameMain.localStar != null ? GameMain.localStar.index : -1);
			// An index outside the array, including -1, yields null rather than throwing. A slot
			// may also hold null for a star without a sphere.
			return index >= 0 && index < data.dysonSpheres.Length ? data.dysonSpheres[index] : null;
		}
	}

	// The sphere's power (in W, as its parts' infos show theirs) and its sails, nodes, frames and shells.
	public override void _OnUpdate()
	{
		DysonSphere sphere = this.dysonSphere;
		if (sphere == null)
		{
			// The texts keep whatever they last showed while no sphere is found.
			return;
		}
		// One call returns all three layer counts through out parameters.
		sphere.CalcLayerCellCounts(out int nodeCnt, out int frameCnt, out int shellCnt);
		// The power is formatted without a unit and "W" is appended, so the unit is always watts.
		this.totalPowerGenValue.text = UIRoot.FormatPowerNoUnit(sphere.power) + "W";
		this.sailCountValue.text = sphere.swarm.sailCount.ToString();
		this.nodeCountValue.text = nodeCnt.ToString();
		this.frameCountValue.text = frameCnt.ToString();
		this.shellCountValue.text = shellCnt.ToString();
	}
}
