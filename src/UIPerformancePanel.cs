/*
 * Declares the state of a performance panel: a parent statistics window, and for CPU, GPU and data
 * each a sector graph, an activation button, a scroll view, a content transform, a label text and
 * two value texts. It also holds a deep-profile button, two tip objects, five StringBuilders, two
 * active flags, a long data total and a frame integer.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPerformancePanel : ManualBehaviour
{
	public UIStatisticsWindow parentWindow;

	public UISectorGraph cpuGraph;

	public UISectorGraph gpuGraph;

	public UISectorGraph dataGraph;

	public UIButton cpuActiveButton;

	public UIButton gpuActiveButton;

	public UIButton dataActiveButton;

	public UIButton cpuDeepProfileButton;

	public ScrollRect cpuScrollRect;

	public ScrollRect gpuScrollRect;

	public ScrollRect dataScrollRect;

	public RectTransform cpuContentTrans;

	public RectTransform gpuContentTrans;

	public RectTransform dataContentTrans;

	public Text cpuLabelText;

	public Text cpuValueText1;

	public Text cpuValueText2;

	public GameObject cpuTipGo1;

	public GameObject cpuTipGo2;

	public Text gpuLabelText;

	public Text gpuValueText1;

	public Text gpuValueText2;

	public Text dataLabelText;

	public Text dataValueText1;

	public Text dataValueText2;

	public RectTransform maxUpsTipTrigger;

	public StringBuilder textBuilder;

	public StringBuilder textBuilderB;

	public StringBuilder label;

	public StringBuilder value1;

	public StringBuilder value2;

	public bool cpuActive;

	public bool gpuActive;

	public long dataTotalDisplaying;

	public int frame;
}
