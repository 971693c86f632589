/*
 * A dashboard chart that shows text figures for an astro storage stat plan: the item count in
 * storage, the count with the player and their sum. Each update casts basePlan to that plan type
 * and stores it in statPlan, doing nothing when the cast fails. The two tracking properties read
 * the tracking ids of that same plan.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIChartAstroStorage : UIChart
{
	public AstroStorageStatPlan statPlan;

	[SerializeField]
	public Image itemIcon;

	[SerializeField]
	public Text storageText;

	[SerializeField]
	public Text logisticsStorageText;

	[SerializeField]
	public Text pathText;

	[SerializeField]
	public Text otherText;

	[SerializeField]
	public Text playerText;

	[SerializeField]
	public Text totalCountText;

	[SerializeField]
	public UIEventReceiver layoutBtnEventReceiver;

	[SerializeField]
	public GameObject displayGo0;

	[SerializeField]
	public GameObject displayGo1;

	public StringBuilder sb1;

	/// <summary>
	/// The chart can be tracked only when the base allows it and the chart is open. When both the
	/// astro id and the item id are set, a single-astro plan cannot be tracked.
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

	// The item held on the plan's astro: in its factories' storages and with the player, and their sum.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		statPlan = basePlan as AstroStorageStatPlan;
		if (statPlan == null)
		{
			return;
		}
		// The two counts are read once, so the total shown below matches the two parts shown
		// beside it.
		long storage = statPlan.GetStorageCount();
		long player = statPlan.GetPlayerCount();
		storageText.text = storage.ToString();
		playerText.text = player.ToString();
		// For example, 120 in storage and 30 with the player show a total of 150.
		totalCountText.text = (storage + player).ToString();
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
