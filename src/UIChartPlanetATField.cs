/*
 * A dashboard chart for a planet's shield field. Each update casts basePlan to the field stat plan
 * and asks the plan for the field. With no field, it shows the warning group and hides the common
 * one. With a field, it writes the energy and capacity in millions, the percent full and the
 * recovery per second. The tracking properties depend on the plan's star and planet ids.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIChartPlanetATField : UIChart
{
	[SerializeField]
	public GameObject warningGroup;

	[SerializeField]
	public GameObject commonGroup;

	[SerializeField]
	public Text damageBlockAmountText;

	[SerializeField]
	public Text resistRecoverRateText;

	[SerializeField]
	public Text fillAndCoveryRatioText;

	[SerializeField]
	public Text fillRatioText;

	[SerializeField]
	public Text coveryRatioText;

	[SerializeField]
	public Text energyText;

	[SerializeField]
	public Text rechargeCurrentText;

	[SerializeField]
	public Text energyMaxText;

	[SerializeField]
	public GameObject oneElementGroup;

	[SerializeField]
	public GameObject twoElementGroup;

	[SerializeField]
	public Text oneGroupMainText;

	[SerializeField]
	public Text oneGroupSubText;

	[SerializeField]
	public Text oneGroupLabel;

	[SerializeField]
	public Image bar;

	[SerializeField]
	public UIEventReceiver layoutBtnEventReceiver;

	[SerializeField]
	public RawImage rawImg;

	[SerializeField]
	public ComputeShader fieldToGraphShader;

	public PlanetATFieldStatPlan statPlan;

	public StringBuilder sbw1;

	public StringBuilder sbw2;

	public Material mat;

	public ComputeBuffer indexBuffer;

	public ComputeBuffer vertexBuffer;

	public float viewRad;

	/// <summary>
	/// 2π as a float.
	/// </summary>
	public const float DOUBLE_PI = 6.2831855f;

	// The shield of the plan's planet: its energy (MJ), its capacity, how full it is and what it recovers a second;
	// the warning while the planet has none.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		statPlan = basePlan as PlanetATFieldStatPlan;
		if (statPlan == null)
		{
			return;
		}
		PlanetATField field = statPlan.GetField();
		// The warning group and the common group are always shown exclusively: exactly one of them
		// is active.
		warningGroup.SetActive(field == null);
		commonGroup.SetActive(field != null);
		if (field == null)
		{
			// With no field, only the group visibility changes and the value texts keep their old
			// contents.
			return;
		}
		// The energy is divided by a million and shown with up to three decimals, so 2,500,000
		// shows as "2.5".
		energyText.text = (field.currentEnergy / 1000000.0).ToString("0.###");
		energyMaxText.text = (field.energyCap / 1000000.0).ToString("0.###");
		// A zero capacity shows 0% instead of dividing by zero. For example, 30 of 120 shows 25%.
		fillRatioText.text = ((field.energyCap > 0) ? (field.currentEnergy * 100 / field.energyCap) : 0).ToString() + "%";
		resistRecoverRateText.text = field.resistRecoverPerSec.ToString();
	}

	/// <summary>
	/// When a star is tracked, tracking needs a planet id too. Otherwise the chart is trackable
	/// whenever the base allows it and the chart is open.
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
					return statPlan.trackingPlanetId != 0;
				}
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True only when both the star id and the planet id are non-zero.
	/// </summary>
	public override bool isTracking
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (statPlan.trackingStarId != 0)
			{
				return statPlan.trackingPlanetId != 0;
			}
			return false;
		}
	}
}
