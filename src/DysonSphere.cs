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

	// The mask drawn over the sphere's star.
	public StarMaskRenderer rStarMask;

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

	public int id => this.starData.id;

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

	public const float kRocketLifeYears = 10000f;

	public int node_dn;

	public bool autoConstruct;
	public double energyDeliverRate = 1.0;
	public float energyGenCurrentTimes;
	public float energyGenPerSecByFuel = 1f;
	public double energyReqCoef = 1.0;
	public long energySendOutByDysonNodeCurrentTick;
	public int gene;
	public bool[] injectLockRequired = new bool[1];
	public int rocketCount;
	public double totalSailPower;
	public DysonSphere.EnergySystem energySystem = new DysonSphere.EnergySystem();
	public DysonSphere.Statistics statistics = new DysonSphere.Statistics();
	public DysonSphere.Topology topology = new DysonSphere.Topology();

	// The sphere of the star in the game: its orbit limits from the star, no layer yet and an empty swarm.
	public void Init(GameData _gameData, StarData _starData)
	{
		this.gameData = _gameData;
		this.starData = _starData;
		this.randSeed = _starData.seed;
		this.minOrbitRadius = _starData.radius * 800f * 1.5f;
		this.maxOrbitRadius = Mathf.Max(this.minOrbitRadius * 4f, 50000f);
		this.defOrbitRadius = Mathf.Clamp(40000f, this.minOrbitRadius, this.maxOrbitRadius);
		this.layersSorted = new DysonSphereLayer[DysonSphere.kMaxLayerCount];
		this.layersIdBased = new DysonSphereLayer[DysonSphere.kMaxLayerCount + 1];
		this.layerCount = 0;
		this.swarm = new DysonSwarm(this);
		float lumino = _starData.dysonLumino;
		this.energyGenPerSail = (long)(400.0 * lumino);
		this.energyGenPerNode = (long)(1500.0 * lumino);
		this.energyGenPerFrame = (long)(1500.0 * lumino);
		this.energyGenPerShell = (long)(300.0 * lumino);
	}

	// A layer at the radius, its orbit tilted by the inclination about the ascending node's longitude (degrees);
	// none past the layer count, outside the orbit limits, or nearer than kMinOrbitInterval to another layer.
	public DysonSphereLayer AddLayer(float orbitRadius, float inclination, float longitude)
	{
		if (this.layerCount >= DysonSphere.kMaxLayerCount || orbitRadius < this.minOrbitRadius || orbitRadius > this.maxOrbitRadius)
		{
			return null;
		}
		int id = 0;
		for (int i = 1; i <= DysonSphere.kMaxLayerCount; i++)
		{
			DysonSphereLayer other = this.layersIdBased[i];
			if (other == null)
			{
				if (id == 0)
				{
					id = i;
				}
			}
			else if (Mathf.Abs(other.orbitRadius - orbitRadius) < DysonSphere.kMinOrbitInterval)
			{
				return null;
			}
		}
		Quaternion rotation = Quaternion.Euler(0f, longitude, 0f) * Quaternion.Euler(0f, 0f, inclination);
		DysonSphereLayer layer = new DysonSphereLayer(this, id, orbitRadius, rotation);
		layer.protoOrbit.inclination = inclination;
		layer.protoOrbit.longitude = longitude;
		this.layersIdBased[id] = layer;
		this.layerCount++;
		this.SortLayers();
		return layer;
	}

	// The layers (each with its orbit, then its nodes, frames and shells) and the swarm.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.layerCount);
		for (int i = 0; i < this.layerCount; i++)
		{
			DysonSphereLayer layer = this.layersSorted[i];
			w.Write(layer.orbitRadius);
			w.Write(layer.protoOrbit.inclination);
			w.Write(layer.protoOrbit.longitude);
			layer.Export(w);
		}
		this.swarm.Export(w);
	}

	// Read into the star's new sphere: each layer is added at its orbit again and reads its parts.
	public void Import(System.IO.BinaryReader r)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			this.AddLayer(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()).Import(r);
		}
		this.swarm.Import(r);
	}

	// The layer with the id is taken away.
	public void RemoveLayer(int id)
	{
		if (id <= 0 || id > DysonSphere.kMaxLayerCount || this.layersIdBased[id] == null)
		{
			return;
		}
		this.layersIdBased[id] = null;
		this.layerCount--;
		this.SortLayers();
	}

	public void SortLayers()
	{
		int n = 0;
		for (int i = 0; i < this.layersSorted.Length; i++)
		{
			this.layersSorted[i] = null;
		}
		foreach (DysonSphereLayer layer in this.layersIdBased)
		{
			if (layer != null)
			{
				this.layersSorted[n++] = layer;
			}
		}
		System.Array.Sort(this.layersSorted, 0, n, Comparer.instance);
		this.grossRadius = n > 0 ? this.layersSorted[n - 1].orbitRadius : 0f;
	}

	// The nodes, frames and shells of every layer.
	public void CalcLayerCellCounts(out int nodeCnt, out int frameCnt, out int shellCnt)
	{
		nodeCnt = frameCnt = shellCnt = 0;
		foreach (DysonSphereLayer layer in this.layersIdBased)
		{
			if (layer != null)
			{
				nodeCnt += layer.nodeCount;
				frameCnt += layer.frameCount;
				shellCnt += layer.shellCount;
			}
		}
	}

	// The power the sphere gives: its sails, nodes (each the energy its type gives it: RefreshSupply), frames and shells.
	public long power
	{
		get
		{
			this.CalcLayerCellCounts(out int _, out int frameCnt, out int shellCnt);
			long nodeEnergy = 0;
			foreach (DysonSphereLayer layer in this.layersIdBased)
			{
				for (int i = 1; layer != null && i < layer.nodeCursor; i++)
				{
					nodeEnergy += (layer.nodePool[i] != null) ? layer.nodePool[i].energy : 0;
				}
			}
			return this.swarm.sailCount * this.energyGenPerSail + nodeEnergy + frameCnt * this.energyGenPerFrame + shellCnt * this.energyGenPerShell;
		}
	}

	public long totalConsumption => this.energyReqCurrentTick;

	// The rockets the star's sphere launches a minute: one each time a sail has joined its orbit.
	public static int RocketGen(StarData star)
	{
		return Mathf.RoundToInt(3600f / DysonSphere.SailConnectionCost(star));
	}

	public static float RocketLifeInFrame(StarData star)
	{
		return DysonSphere.RocketLifeInYear(star) * 60f * 60f;
	}

	public static float RocketLifeInYear(StarData star)
	{
		return star.dysonLumino > 0.0001f ? DysonSphere.kRocketLifeYears / star.dysonLumino : float.PositiveInfinity;
	}

	// The frames a sail takes to join its orbit: three seconds round a star of the sun's radius, longer round a
	// larger star.
	public static float SailConnectionCost(StarData star)
	{
		return 180f * star.radius;
	}

	// The node's supply by its type: a typed node gives the sphere's power a node and needs the structure points it
	// still lacks; a node of no type (0) gives and needs nothing.
	public void RefreshSupply(DysonNode node, bool syncUpdate)
	{
		bool typed = node.protoId > 0;
		node.energy = typed ? this.energyGenPerNode : 0;
		node.supply = node.energy;
		node._spReq = typed ? node.spMax - node.sp : 0;
	}

	public void RefreshShell(DysonShell shell, bool syncUpdate)
	{
	}

	public enum SailStatus
	{
		Normal,
		Eternal
	}

	public class EnergySystem
	{
		public float layerConstructSpeedMultiplier = 100f;
	}

	public class Statistics
	{
		public long sumNewInjected;
		public long sumConsumed;
	}

	public class Topology
	{
		public int[] previousNotInjectedCount = new int[1];

		// The swarm's sails take the status (eternal: they stay); the sails that have yet to take it are counted.
		public void RecalculateStatus(DysonSphere sphere, DysonSphere.SailStatus status)
		{
			DysonSwarm swarm = sphere.swarm;
			swarm.eternal = status == DysonSphere.SailStatus.Eternal;
			int count = 0;
			for (int i = 1; i <= swarm.cursor; i++)
			{
				if (swarm.sailPool[i].id == i)
				{
					count++;
				}
			}
			this.previousNotInjectedCount[0] = count;
		}
	}

	private class Comparer : System.Collections.Generic.IComparer<DysonSphereLayer>
	{
		public static readonly Comparer instance = new Comparer();

		public int Compare(DysonSphereLayer a, DysonSphereLayer b)
		{
			return a.orbitRadius.CompareTo(b.orbitRadius);
		}
	}

	// The power the sphere sends to space, recorded; nothing in the game records it, so it stays null.
	public DysonProductionStats productionStats;

	// The dark fog relays at the star, by planet id (the star's own by its planet count); nothing in the game
	// adds them.
	public System.Collections.Generic.Dictionary<int, DFRelayState> relayStates = new System.Collections.Generic.Dictionary<int, DFRelayState>();
}
