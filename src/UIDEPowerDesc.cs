/*
 * Draws the Dyson sphere power breakdown: a supply ratio; rings and values for layer, swarm and
 * remaining consumption; and a fuel-generation ring. UpdateUI reads the dysonSphere field each
 * frame. While that field is null, ResetUI empties the rings and shows placeholder text. Closing
 * empties the shared StringBuilder.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIDEPowerDesc : ManualBehaviour
{
	[SerializeField] public Text supplyRatioText;
	[SerializeField] public Text valueText1;
	[SerializeField] public Text valueText2;
	[SerializeField] public Text valueText3;
	[SerializeField] public Text valueText4;
	[SerializeField] public Image consCircle;
	[SerializeField] public Image layerCircle;
	[SerializeField] public Image swarmCircle;
	[SerializeField] public Image dfCircle;
	[SerializeField] public GameObject dfLableGO;
	[SerializeField] public RectTransform dfLogoImg;
	public StringBuilder sb;
	public DysonSphere dysonSphere;

	public override void _OnCreate()
	{
		sb = new StringBuilder();
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return base._OnInit();
	}

	public override void _OnFree()
	{
	}

	public override void _OnClose()
	{
		if (sb != null)
		{
			sb.Length = 0;
		}
	}

	public void ResetUI()
	{
		consCircle.fillAmount = 0f;
		layerCircle.fillAmount = 0f;
		swarmCircle.fillAmount = 0f;
		dfCircle.fillAmount = 0f;
		dfLableGO.SetActive(value: false);
		valueText1.text = "○○○";
		valueText2.text = "○○○";
		valueText3.text = "○○○";
		valueText4.text = "○○○";
		supplyRatioText.text = "○○○";
	}

	public override void _OnUpdate()
	{
		// Turns the logo 48 degrees a second, in the negative direction about z.
		dfLogoImg.transform.Rotate(0f, 0f, Time.deltaTime * -48f);
		UpdateUI();
	}

	public void UpdateUI()
	{
		DysonSphere dysonSphere = this.dysonSphere;
		if (dysonSphere != null)
		{
			dysonSphere.CalcLayerCellCounts(out var nodeCnt, out var frameCnt, out var shellCnt);
			DysonSwarm swarm = dysonSphere.swarm;
			long num = nodeCnt + frameCnt + shellCnt;
			// The ratio is power over total consumption. With no consumption it is 1 if there is
			// any power and 0 otherwise. For example, 300 over 400 shows "75%", and 500 over 400
			// is capped at "100%".
			float num2 = (dysonSphere.totalConsumption == 0) ? ((dysonSphere.power > 0) ? 1f : 0f) : ((float)dysonSphere.power / (float)dysonSphere.totalConsumption);
			supplyRatioText.text = ((num2 > 1f) ? 100.ToString() : ((int)(num2 * 100f)).ToString()) + "%";
			// Layer demand weighs each node at 480, each frame at 360 and each shell at 720, so 2
			// nodes and 1 frame give 1320.
			long num3 = nodeCnt * 480 + frameCnt * 360 + shellCnt * 720;
			long num4 = swarm.energy * 4800;
			// num5 is whatever consumption remains. num6 adds the three parts back up to the
			// total, and a total of 0 is raised to 1 so the ring fractions never divide by zero.
			long num5 = dysonSphere.totalConsumption - num3 - num4;
			long num6 = num3 + num4 + num5;
			if (num6 == 0L)
			{
				num6 = 1L;
			}
			consCircle.fillAmount = (float)num5 / (float)num6;
			layerCircle.fillAmount = (float)num3 / (float)num6;
			swarmCircle.fillAmount = (float)num4 / (float)num6;
			sb.Length = 0;
			if (num5 == 0L)
			{
				sb.Append(0);
			}
			else
			{
				// The remaining part is shown negated.
				sb.Append(UIRoot.FormatPowerNoUnit(-num5));
			}
			valueText1.text = sb.ToString();
			sb.Length = 0;
			// A part shows 0 when it is 0 or when the other two parts sum to 0.
			if (num3 == 0L || num4 + num5 == 0L)
			{
				sb.Append(0);
			}
			else
			{
				sb.Append(UIRoot.FormatPowerNoUnit(num3));
			}
			valueText2.text = sb.ToString();
			sb.Length = 0;
			if (num4 == 0L || num3 + num5 == 0L)
			{
				sb.Append(0);
			}
			else
			{
				sb.Append(UIRoot.FormatPowerNoUnit(num4));
			}
			valueText3.text = sb.ToString();
			// Ratio of the current fuel generation factor to per-second fuel generation. While the
			// factor is below 1, the label is hidden and the ring shows 1 minus this ratio.
			float num7 = (float)dysonSphere.energyGenCurrentTimes / dysonSphere.energyGenPerSecByFuel;
			if (dysonSphere.energyGenCurrentTimes < 1f)
			{
				dfLableGO.SetActive(value: false);
				dfCircle.fillAmount = 1f - num7;
				if (num7 == 0f)
				{
					sb.Length = 0;
					sb.Append(0);
				}
				else
				{
					sb.Length = 0;
					double val = dysonSphere.energyGenPerSecByFuel * (double)dysonSphere.energyGenCurrentTimes;
					sb.Append(UIRoot.FormatPowerNoUnit(val));
				}
				valueText4.text = sb.ToString();
			}
			else
			{
				dfLableGO.SetActive(value: true);
				dfCircle.fillAmount = 0f;
				sb.Length = 0;
				// At a factor of 1 or more, the label shows and the ring empties. The text is the
				// product of both values.
				double val2 = dysonSphere.energyGenPerSecByFuel * (double)dysonSphere.energyGenCurrentTimes;
				sb.Append(UIRoot.FormatPowerNoUnit(val2));
				valueText4.text = sb.ToString();
			}
		}
		else
		{
			ResetUI();
		}
	}

	[SerializeField] public UIDEPowerDesc.Module powerModuleC;
	[SerializeField] public UIDEPowerDesc.Module powerModuleE;
	[SerializeField] public UIDEPowerDesc.Module powerModuleG;

	// A power line of the description: the text it shows.
	public class Module : MonoBehaviour
	{
		public Text text;

		public void SetText(StringBuilder sb)
		{
			if (this.text != null)
			{
				this.text.text = sb.ToString();
			}
		}
	}
}
