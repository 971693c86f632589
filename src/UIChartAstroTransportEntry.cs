/*
 * One row of the transport chart: its icon, speed-ratio text and tip, its position index, the stat
 * data it shows and a string builder.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIChartAstroTransportEntry : MonoBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Image itemIcon;

	[SerializeField]
	public Text speedRatioText;

	[SerializeField]
	public UIDashboardTip tip;

	public int index;

	public AstroTransportStatPlan.StatData statData;

	public StringBuilder sb1;
}
