/*
 * Holds the view of one row in a kill statistics list: an item icon and name, three favourite
 * buttons, kill and peak texts, and a graph image. Colours are given for zero, kill, destroyed and
 * neutral values. For the graph it keeps a compute buffer and a material, along with the last time
 * level and two string builders.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UIKillEntry : ManualBehaviour
{
    public UIKillEntryData entryData;

    [SerializeField]
    public Image itemIcon;

    [SerializeField]
    public UIButton favoriteBtn1;

    [SerializeField]
    public UIButton favoriteBtn2;

    [SerializeField]
    public UIButton favoriteBtn3;

    [SerializeField]
    public Text itemName;

    [SerializeField]
    public Text killLabel;

    [SerializeField]
    public Text killText;

    [SerializeField]
    public Text killUnitLabel;

    [SerializeField]
    public Text peakText;

    public RawImage statGraph;

    [SerializeField]
    public Color zeroColor;

    [SerializeField]
    public Color killColor;

    [SerializeField]
    public Color destroyedColor;

    [SerializeField]
    public Color neutraColor;

    [SerializeField]
    public Color killDetailColor;

    [SerializeField]
    public Color destroyedDetailColor;

    [SerializeField]
    public Color neutraDetailColor;

    [SerializeField]
    public RectTransform rectTransform;

    [SerializeField]
    public UIStatisticsWindow productionStatWindow;

    public int index;

    public double[] lvDivisors;

    public StringBuilder sb1;

    public StringBuilder sb2;

    public ComputeBuffer killBuffer;

    public Material material;

    public int lastTimeLevel;

    /// <summary>
    /// The divisors by time level are 1, 10, 60, 600 and 6000, each a multiple of the one before.
    /// </summary>
    public const double LEVEL_1_DIVISOR = 1.0;

    public const double LEVEL_2_DIVISOR = 10.0;

    public const double LEVEL_3_DIVISOR = 60.0;

    public const double LEVEL_4_DIVISOR = 600.0;

    public const double LEVEL_5_DIVISOR = 6000.0;
}
