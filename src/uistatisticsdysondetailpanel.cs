/*
 * Holds the references and state for a Dyson sphere statistics detail panel. Serialized links
 * point to the statistics window, the sphere graph, the shell and swarm entry prefabs, the tables
 * and the galaxy summary texts. Runtime fields hold entry lists, per-orbit counts, buffers and
 * power totals for one sphere, along with totals across the cluster. The class declares only
 * fields and constants, and no methods.
 */
#pragma warning disable CS0612, CS0618, CS0649, IDE1006, SwitchStatementMissingSomeEnumCasesNoDefault, InconsistentSwitchFallthrough

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIStatisticsDysonDetailPanel : ManualBehaviour
{
    [SerializeField] public UIStatisticsWindow statisticsWindow;
    [SerializeField] public UIStatisticDysonSphereGraph sphereGraph;
    [SerializeField] public UIStatisticsDysonShellEntry shellEntryPrefab;
    [SerializeField] public UIStatisticsDysonSwarmEntry swarmEntryPrefab;
    [SerializeField] public UIStatisticsDysonSwarmEntry freeSwarmEntry;
    [SerializeField] public RectTransform shellTableRT;
    [SerializeField] public GameObject tableGroup;
    [SerializeField] public RectTransform swarmOrbitRT;
    [SerializeField] public RectTransform swarmTableRT;
    [SerializeField] public GameObject graphGroup;

    [Header("Galaxy Group")]
    [SerializeField] public GameObject clusterGroup;
    [SerializeField] public Text clusterPowerGen;
    [SerializeField] public Text clusterBuiltSp;
    [SerializeField] public Text clusterPendingSp;
    [SerializeField] public Text clusterBuiltCp;
    [SerializeField] public Text clusterPendingCp;
    [SerializeField] public Text clusterSolarSail;

    [SerializeField] public Color productColor;
    [SerializeField] public Color powerColor;
    [SerializeField] public Color zeroColor;

    public List<UIStatisticsDysonShellEntry> shellEntries;
    public List<UIStatisticsDysonSwarmEntry> swarmEntries;

    public GameData gameData;
    public StringBuilder sbw;

    public DysonSphere sphere;

    /// <summary>
    /// Per-orbit counts; kMaxSwarmOrbitLength gives 20 as the orbit bound among the constants
    /// below.
    /// </summary>
    public int[] orbitAbsorbingCnt;
    public int[] orbitTotalSail;

    public float[] layersBufferData;
    public float[] swarmBufferData;
    public int innermostLayerRadiuIndex;
    public long[] layerTipsData;
    public int totalSailCnt;

    /// <summary>
    /// Planned and current generation are kept side by side for the one sphere held in the sphere
    /// field.
    /// </summary>
    public long spherePlannedPowerGen;
    public long sphereCurrentPowerGen;

    /// <summary>
    /// The sizes are linked: kLayersBufferCount is kBufferCountPerLayer times ten (8 × 10 = 80),
    /// and kSwarmBufferMaxIndex is kSwarmBufferCount minus one, the last valid index of a 150-long
    /// buffer.
    /// </summary>
    public const int kBufferCountPerLayer = 8;
    public const int kLayersBufferCount = 80;
    public const int kSwarmBufferCount = 150;
    public const int kSwarmBufferMaxIndex = 149;

    /// <summary>
    /// The cluster power total is unsigned 64-bit, while the shell and sail totals are int or long.
    /// </summary>
    public ulong clusterPowerGenData;
    public int clusterBuiltSpData;
    public int clusterPendingSpData;
    public long clusterBuiltCpData;
    public long clusterPendingCpData;
    public long clusterSolarSailData;

    public const int kMaxLayerLength = 11;
    public const int kMaxSwarmOrbitLength = 20;

    public const int kEntryHeight = 19;
    /// <summary>
    /// Evaluates to 3600.
    /// </summary>
    public const int kLifeTimeGroupGap = 60 * 60;

    public int currentIndex;
    public float calculatedActiveNode;
}
