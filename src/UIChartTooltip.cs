using UnityEngine;

// The tooltip on a chart's tab, and the style selectors its border follows.
public class UIChartTooltip : MonoBehaviour
{
	public ChartStyleSelector[] selectors;
}
