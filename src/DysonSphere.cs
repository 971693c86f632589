using System.Threading;
using UnityEngine;

public class DysonSphere
{
	public GameData gameData;

	public StarData starData;

	public float defOrbitRadius;

	public float minOrbitRadius;

	public float maxOrbitRadius;

	public float avoidOrbitRadius;

	public Color sunColor;

	public Color emissionColor;

	public float gravity;

	public const int kMaxLayerCount = 10;

	public const float kMinOrbitInterval = 1000f;

	public const double kEnergyDebuffPerDFGammaS = 0.0003;

	public const double kEnergyDebuffPerDFGammaL = 0.0007;

	public int randSeed;

	public DysonSwarm swarm;

	public int layerCount;

	public DysonSphereLayer[] layersSorted;

	public DysonSphereLayer[] layersIdBased;

	public DysonRocket[] rocketPool;

	public int rocketCapacity;

	public int rocketCursor;

	public int[] rocketRecycle;

	public int rocketRecycleCursor;

	public DysonNode[] autoNodes;

	public int autoNodeCount;

	public const int kAutoNodeMax = 8;

	public DysonNodeRData[] nrdPool;

	public int nrdCapacity;

	public int nrdCursor;

	public int[] nrdRecycle;

	public int nrdRecycleCursor;

	public DysonSphereSegmentRenderer modelRenderer;

	public DysonRocketRenderer rocketRenderer;

	public ComputeBuffer nrdBuffer;

	public long energyGenCurrentTick;

	public long energyGenOriginalCurrentTick;

	public long energyReqCurrentTick;

	public float grossRadius;

	// The square of the sphere's gross radius.
	public float RadiusSqr()
	{
		return this.grossRadius * this.grossRadius;
	}

	public long energyGenPerSail;

	public long energyGenPerNode;

	public long energyGenPerFrame;

	public long energyGenPerShell;

	public int[] _productRegister;

	public int[] _consumeRegister;

	public int inEditorRenderMaskS;

	public int inEditorRenderMaskL;

	public int inGameRenderMaskS;

	public int inGameRenderMaskL;

	public Mutex dysonSphere_mx;

	public static ERenderPlace renderPlace;
}
