/*
 * A legend row of the deep profiler. Init keeps the row's entry kind and colour. The refresh
 * methods write the row's name and time cost into its texts, and SetHighlightStatus keeps the
 * highlight flag. RefreshNameText reads the name at the index of the kind that Init stored.
 */
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static DeepProfiler;

public class UIDeepProfilerLegendEntry : MonoBehaviour
{
    [SerializeField]
    public UIDeepProfilerTitleBanner titleBannerRef;

    [SerializeField]
    public UIDeepProfilerBarGraph barGraphRef;

    [SerializeField]
    public UIDeepProfilerInfos infosRef;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public UIButton hoverBtn;

    [SerializeField]
    public Image bgImage;

    [SerializeField]
    public Image colorImage;

    [SerializeField]
    public Text nameText;

    [SerializeField]
    public Text timeCostText;

    [HideInInspector]
    public DPEntry type;

    [HideInInspector]
    public Color color;

    public System.Text.StringBuilder sb = new System.Text.StringBuilder();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(DPEntry _type, Color _color)
    {
        type = _type;
        color = _color;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshNameText()
    {
        // The enum's value is the index into DeepProfiler.entryNames, so the name shown follows
        // the kind given to Init.
        nameText.text = DeepProfiler.entryNames[(int)type];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshColor()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTrans(int width, int row, int col)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTimeCostText(float cost)
    {
        // The one builder is cleared and reused on each call so no earlier text stays; a cost of
        // 1.23456 reads "1.235 ms".
        sb.Clear();
        sb.Append(cost.ToString("0.000")).Append(" ms");
        timeCostText.text = sb.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void _Update()
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHighlight(bool highlight)
    {
    }

    // Sum entries list before idle entries, idle entries before the others.
    public bool isSums;

    public bool isIdle;

    public bool highlight;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHighlightStatus(bool _highlight)
    {
        // The field takes the value before SetHighlight is handed the same value.
        highlight = _highlight;
        SetHighlight(_highlight);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHoverButtonClick(int data)
    {
    }

}
