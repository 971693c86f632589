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

	public List<UIChartAstroTransportEntry> entries;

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
