/*
 * A dashboard chart that shows an astro transport stat plan as two totals and an empty tip. Each
 * update casts basePlan to that plan type and keeps it in statPlan. It stops when the cast fails,
 * then reads the plan's totals array into the two count texts. The tracking properties follow the
 * same rules as the storage chart and read the plan's astro and item ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIChartAstroTransport : UIChart
{
	public AstroTransportStatPlan statPlan;

	[SerializeField]
	public GameObject carrierGroup;

	[SerializeField]
	public RectTransform itemGroupRect;

	[SerializeField]
	public Image itemIcon;

	[SerializeField]
	public Text countText0;

	[SerializeField]
	public Text countText1;

	[SerializeField]
	public Text ratioText0;

	[SerializeField]
	public Text ratioText1;

	[SerializeField]
	public UIChartAstroTransportEntry entryPrefab;

	[SerializeField]
	public UIEventReceiver monitoredBtnEventReceiver;

	[SerializeField]
	public UIEventReceiver layoutBtnEventReceiver;

	[SerializeField]
	public GameObject displayGo0;

	[SerializeField]
	public GameObject displayGo1;

	[SerializeField]
	public GameObject emptyTip;

	/// <summary>
	/// These are the row views built from entryPrefab, one per transport stat.
	/// </summary>
	public List<UIChartAstroTransportEntry> entries;

	// The item carried to and from the plan's astro: the totals of its traffic in and out.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		statPlan = basePlan as AstroTransportStatPlan;
		if (statPlan == null)
		{
			return;
		}
		long[] totals = statPlan.GetTotals();
		// A null totals array means there is nothing to show, so the empty tip appears.
		emptyTip.SetActive(totals == null);
		// Both counts fall back to "0" when totals is null. Otherwise entries 0 and 1 are read, so
		// a non-null array needs at least two elements.
		countText0.text = (totals == null) ? "0" : totals[0].ToString();
		countText1.text = (totals == null) ? "0" : totals[1].ToString();
	}

	/// <summary>
	/// The chart is trackable only while the base allows it and the chart is open. When both ids
	/// are set, a single-astro plan rules tracking out.
	/// </summary>
	public override bool couldTrack
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (base.couldTrack && isOpened)
			{
				if (statPlan.trackingAstroId != 0 && statPlan.trackingItemId != 0)
				{
					return !statPlan.singleAstro;
				}
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True only when both the astro id and the item id are non-zero.
	/// </summary>
	public override bool isTracking
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (statPlan.trackingAstroId != 0)
			{
				return statPlan.trackingItemId != 0;
			}
			return false;
		}
	}
}
