/*
 * Holds the parts of a statistics graph for a Dyson sphere: icon and group radii, a material and
 * raw image, a hover tip, float buffers for layers and swarm, per-layer tip data, and planned and
 * current power values. The logic here is WriteKMGAndTrim, which shortens a large count to a few
 * digits with a T, G or M suffix.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIStatisticDysonSphereGraph : ManualBehaviour
{
    [SerializeField]
    public float mainIconRadius;
    [SerializeField]
    public float layerGroupRadius;
    [SerializeField]
    public float swarmGroupMinRadius;
    [SerializeField]
    public float swarmGroupMaxRadius;
    public Material mat;
    [SerializeField]
    public RectTransform rectTrans;
    [SerializeField]
    public RectTransform hoverTipTrans;
    [SerializeField]
    public Text hoverTipText;
    [SerializeField]
    public RawImage rawImg;

    public int mouseHoverIndex;

    public float[] layersBufferData;

    public float[] swarmBufferData;

    public long[] layerTipsData;

    public long spherePlannedPowerGen;

    public long sphereCurrentPowerGen;

    public int innermostLayerRadiuIndex;

    public DysonSphere sphere;

    public GameData gameData;

    public StringBuilder sbw;

    public const int kMaxLayerCount = 10;

    public const int kBufferCountPerLayer = 8;

    /// <summary>
    /// Equals kMaxLayerCount * kBufferCountPerLayer: 10 layers of 8 values.
    /// </summary>
    public const int kLayersBufferCount = 80;

    public const int kSwarmBufferCount = 150;

    public const int kLifeTimeGroupGap = 3600;

    public const float kGraphRadius = 160f;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetFanName(int index)
    {
        return "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string WriteKMGAndTrim(long num)
    {
        // These three steps truncate and never round: 123,456,789 becomes 120,000,000, and
        // 1,234,567 becomes 1,200,000.
        if (num >= 100000000L)
        {
            num = num / 10000000L * 10000000L;
        }
        if (num >= 1000000L)
        {
            num = num / 100000L * 100000L;
        }
        if (num >= 1000L)
        {
            num = num / 1000L * 1000L;
        }
        // Thresholds are strict, so exactly 1,000,000 falls through to plain digits. 1,200,000
        // gives "1.2 M" and 120,000,000 gives "120 M", and the format shows at most two decimals
        // with group separators.
        if (num > 1000000000000L)
        {
            return (Math.Floor(100000.0 * (double)num / 1.0E+12) / 100000.0).ToString("#,##0.##") + " T";
        }
        if (num > 1000000000L)
        {
            return (Math.Floor(100000.0 * (double)num / 1000000000.0) / 100000.0).ToString("#,##0.##") + " G";
        }
        if (num > 1000000L)
        {
            return (Math.Floor(100000.0 * (double)num / 1000000.0) / 100000.0).ToString("#,##0.##") + " M";
        }
        // Below the M range, and for negatives, the number prints without separators; 54,321
        // becomes "54000" after the thousands step.
        return num.ToString();
    }
}
