/*
 * Keeps one layer of a star's sphere as three id-indexed pools of nodes, frames and shells, all
 * allocated through NewId, where slot 0 never holds an object so id 0 can mean none. Frames and
 * shells hold their nodes, and each node lists the frames and shells that use it, so the Remove
 * methods unlink both sides and removing a node takes down everything built on it. Export writes
 * nodes, frames, then shells, and Import reads the same order into a fresh layer, rebuilding links
 * through a saved-id map.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DysonSphereLayer
{
	public DysonSphere dysonSphere;

	public GameData gameData;

	public StarData starData;

	public int id;

	public float orbitRadius;

	public Quaternion targetOrbitRotation;

	public Quaternion orbitRotation;

	public float orbitAngularSpeed;

	public float currentAngle;

	public Quaternion currentRotation;

	public Quaternion nextRotation;

	public int drawingGridMode;

	public int paintingGridMode;

	public Color32[] cellColors;

	public ComputeBuffer cellColorsBuffer;

	public Material paintingOverlayMat;

	/// <summary>
	/// Nodes by id; slots below nodeCursor may be null where a node was removed, and those ids wait
	/// on the nodeRecycle stack (nodeRecycleCursor entries) for reuse. The frame and shell pools
	/// follow the same rule.
	/// </summary>
	public DysonNode[] nodePool;

	public int nodeCursor;

	public int nodeCapacity;

	public int[] nodeRecycle;

	public int nodeRecycleCursor;

	public DysonFrame[] framePool;

	public int frameCursor;

	public int frameCapacity;

	public int[] frameRecycle;

	public int frameRecycleCursor;

	public DysonShell[] shellPool;

	public int shellCursor;

	public int shellCapacity;

	public int[] shellRecycle;

	public int shellRecycleCursor;

	private long kv;

	public float orbitProgress;

	public float transitionTotalTime;

	public float transitionTime;

	public Quaternion q0;

	public Quaternion q1;

	public bool transtioning;

	/// <summary>
	/// The constructor sets the radius; DysonSphere.AddLayer fills inclination and longitude, and
	/// the sphere's Export writes them so Import can rebuild the same rotation.
	/// </summary>
	public DysonSphereLayer.ProtoOrbit protoOrbit = new DysonSphereLayer.ProtoOrbit();
	public DysonSphereLayer.Owner owner = new DysonSphereLayer.Owner();
	public List<DysonLayerPainting> paints = new List<DysonLayerPainting>();
	/// <summary>
	/// NewDysonNode grows both arrays to nodeCapacity, so any node id can index them.
	/// </summary>
	public VectorLF3[] nodePoints = new VectorLF3[0];
	public VectorLF3[] halfNodePoints = new VectorLF3[0];
	public DysonSphereLayer previous;
	public bool freezed;
	public bool hideDysonNodes;
	public bool hideDysonFrames;
	public int cpReferNodeCount;
	public int nodeLayerMask;

	public DysonSphereLayer(DysonSphere _dysonSphere, int _id, float _orbitRadius, Quaternion _orbitRotation)
	{
		this.dysonSphere = _dysonSphere;
		this.gameData = _dysonSphere.gameData;
		this.starData = _dysonSphere.starData;
		this.id = _id;
		this.orbitRadius = _orbitRadius;
		this.orbitRotation = _orbitRotation;
		this.targetOrbitRotation = _orbitRotation;
		this.currentRotation = _orbitRotation;
		this.protoOrbit.radius = _orbitRadius;
		// The layer's orbit speed (degrees a second, in the period of a planet at its radius): the inspector lists the
		// paintings of a layer that has one in the sphere info.
		this.orbitAngularSpeed = (float)(360.0 / UniverseGen.OrbitalPeriod(_orbitRadius / GalaxyData.AU, System.Math.Max((double)this.starData.mass, 0.1)));
		// Pools start at 64 slots with a cursor of 1, keeping slot 0 empty; NewId doubles them as
		// they fill.
		this.nodeCapacity = 64;
		this.nodePool = new DysonNode[this.nodeCapacity];
		this.nodeRecycle = new int[this.nodeCapacity];
		this.nodeCursor = 1;
		this.frameCapacity = 64;
		this.framePool = new DysonFrame[this.frameCapacity];
		this.frameRecycle = new int[this.frameCapacity];
		this.frameCursor = 1;
		this.shellCapacity = 64;
		this.shellPool = new DysonShell[this.shellCapacity];
		this.shellRecycle = new int[this.shellCapacity];
		this.shellCursor = 1;
	}

	public DysonSphere sphere => this.dysonSphere;
	public StarData star => this.starData;
	public float radius => this.orbitRadius;
	public int orbitId => this.id;
	public float starRadius => this.starData.radius;
	public float maxOrbitRadius => this.dysonSphere.maxOrbitRadius;

	/// <summary>
	/// Each count walks its pool from slot 1 to the cursor and skips nulls, so structCount walks
	/// all three pools.
	/// </summary>
	public int nodeCount => DysonSphereLayer.Count(this.nodePool, this.nodeCursor);
	public int frameCount => DysonSphereLayer.Count(this.framePool, this.frameCursor);
	public int shellCount => DysonSphereLayer.Count(this.shellPool, this.shellCursor);
	public int layerId => this.id;
	public int structCount => this.nodeCount + this.frameCount + this.shellCount;
	public float grossRad => this.orbitRadius;

	// The structures in the layer's pools that name another layer as theirs.
	public int CheckPlacementGlobalAbnormality()
	{
		int n = 0;
		for (int i = 1; i < this.nodeCursor; i++)
		{
			if (this.nodePool[i] != null && this.nodePool[i].layerId != this.id)
			{
				n++;
			}
		}
		for (int i = 1; i < this.frameCursor; i++)
		{
			if (this.framePool[i] != null && this.framePool[i].layerId != this.id)
			{
				n++;
			}
		}
		for (int i = 1; i < this.shellCursor; i++)
		{
			if (this.shellPool[i] != null && this.shellPool[i].layerId != this.id)
			{
				n++;
			}
		}
		return n;
	}

	// The sphere's swarm orbits, as the layer's swarm panel lists them.
	public DysonOrbit[] orbits
	{
		get
		{
			// A new list and new DysonOrbit objects are built on every read; a swarm slot counts
			// only where its stored id matches its index.
			List<DysonOrbit> list = new List<DysonOrbit>();
			DysonSwarm swarm = this.dysonSphere.swarm;
			for (int i = 1; i < swarm.orbitCursor; i++)
			{
				if (swarm.orbits[i].id == i)
				{
					list.Add(new DysonOrbit(this.dysonSphere, this, i, swarm.orbits[i].radius, swarm.orbits[i].inclination));
				}
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Both counts build the whole orbits array just to take its length.
	/// </summary>
	public int orbitRadiusCount => this.orbits.Length;
	public int orbitCount => this.orbitRadiusCount;

	private static int Count<T>(T[] pool, int cursor) where T : class
	{
		int n = 0;
		for (int i = 1; i < cursor; i++)
		{
			if (pool[i] != null)
			{
				n++;
			}
		}
		return n;
	}

	/// <summary>
	/// Ids come from the recycle stack first, the most recently freed first; only when the stack is
	/// empty does the cursor advance. When the cursor reaches capacity, the pool and recycle arrays
	/// double together: with capacity 64 and cursor 64, capacity becomes 128, id 64 is returned and
	/// the cursor is left at 65. Everything is passed by ref so the resize and cursor moves land in
	/// the caller's fields.
	/// </summary>
	private static int NewId<T>(ref T[] pool, ref int cursor, ref int capacity, ref int[] recycle, ref int recycleCursor) where T : class
	{
		if (recycleCursor > 0)
		{
			return recycle[--recycleCursor];
		}
		if (cursor == capacity)
		{
			capacity *= 2;
			System.Array.Resize(ref pool, capacity);
			System.Array.Resize(ref recycle, capacity);
		}
		return cursor++;
	}

	// A node of the prototype at the place (on the layer's sphere); its id.
	public int NewDysonNode(int protoId, Vector3 pos)
	{
		// The id is taken first so the point arrays below follow any capacity NewId has just
		// doubled.
		int id = DysonSphereLayer.NewId(ref this.nodePool, ref this.nodeCursor, ref this.nodeCapacity, ref this.nodeRecycle, ref this.nodeRecycleCursor);
		// The node grid's points (which the node info writes): one per node slot.
		System.Array.Resize(ref this.nodePoints, this.nodeCapacity);
		System.Array.Resize(ref this.halfNodePoints, this.nodeCapacity);
		DysonNode node = new DysonNode();
		node.id = id;
		node.protoId = protoId;
		node.layerId = this.id;
		node.layer = this;
		node.use = true;
		node.pos = pos;
		node.spMax = DysonNode.kSpPerNode;
		node.frames = new List<DysonFrame>();
		node.shells = new List<DysonShell>();
		node.firstCell = new DysonCell();
		node.firstCell.owner = node;
		node.firstCell.layer = this;
		this.GetNodeLonLat2(pos, out node.firstCell.pos.longitude, out node.firstCell.pos.latitude);
		node.cell = node.firstCell;
		node.cells = new DysonCell[] { node.firstCell };
		this.nodePool[id] = node;
		// Supply is set last, once protoId, spMax and sp are in place, because RefreshSupply
		// derives the node's energy and remaining structure point need from them.
		this.dysonSphere.RefreshSupply(node, false);
		return id;
	}

	// A frame of the prototype between two nodes of the layer; its id (0: none, where a node is missing).
	public int NewDysonFrame(int protoId, int nodeAId, int nodeBId, bool euler)
	{
		// An id outside 1 to nodeCursor − 1, or on a removed slot, yields null, so a bad endpoint
		// or the same node twice returns 0 before any id is used.
		DysonNode a = (nodeAId > 0 && nodeAId < this.nodeCursor) ? this.nodePool[nodeAId] : null;
		DysonNode b = (nodeBId > 0 && nodeBId < this.nodeCursor) ? this.nodePool[nodeBId] : null;
		if (a == null || b == null || a == b)
		{
			return 0;
		}
		int id = DysonSphereLayer.NewId(ref this.framePool, ref this.frameCursor, ref this.frameCapacity, ref this.frameRecycle, ref this.frameRecycleCursor);
		DysonFrame frame = new DysonFrame();
		frame.id = id;
		frame.protoId = protoId;
		frame.layerId = this.id;
		frame.nodeA = a;
		frame.nodeB = b;
		frame.euler = euler;
		frame.segPoints = new List<Vector3>();
		// Both endpoints list the frame so RemoveDysonNode can find and unlink it.
		a.frames.Add(frame);
		b.frames.Add(frame);
		this.framePool[id] = frame;
		return id;
	}

	// A shell of the prototype over the nodes (three or more, of the layer); its id (0: none).
	public int NewDysonShell(int protoId, List<int> nodeIds)
	{
		List<DysonNode> nodes = new List<DysonNode>();
		foreach (int nodeId in nodeIds)
		{
			// A single missing or out-of-range node rejects the whole shell; the count check comes
			// after the loop, so two valid ids also return 0.
			DysonNode node = (nodeId > 0 && nodeId < this.nodeCursor) ? this.nodePool[nodeId] : null;
			if (node == null)
			{
				return 0;
			}
			nodes.Add(node);
		}
		if (nodes.Count < 3)
		{
			return 0;
		}
		int id = DysonSphereLayer.NewId(ref this.shellPool, ref this.shellCursor, ref this.shellCapacity, ref this.shellRecycle, ref this.shellRecycleCursor);
		DysonShell shell = new DysonShell();
		shell.id = id;
		shell.protoId = protoId;
		shell.layerId = this.id;
		shell.dysonSphere = this.dysonSphere;
		shell.parentLayer = this;
		shell.nodes = nodes;
		shell.frames = new List<DysonFrame>();
		// Each node records the shell, which lets RemoveDysonNode remove shells built over it.
		foreach (DysonNode node in nodes)
		{
			node.shells.Add(shell);
		}
		this.shellPool[id] = shell;
		return id;
	}

	// The nodes (with their progress), the frames between them and the shells over them.
	public void Export(BinaryWriter w)
	{
		w.Write(0);
		// Each section's count matches the non-null entries its loop writes, and Import uses these
		// counts as loop bounds. A node is saved with its current id so that frames and shells,
		// which write node ids, can be matched back.
		w.Write(this.nodeCount);
		for (int i = 1; i < this.nodeCursor; i++)
		{
			DysonNode node = this.nodePool[i];
			if (node != null)
			{
				w.Write(node.id);
				w.Write(node.protoId);
				w.Write(node.pos.x);
				w.Write(node.pos.y);
				w.Write(node.pos.z);
				w.Write(node.sp);
			}
		}
		w.Write(this.frameCount);
		for (int i = 1; i < this.frameCursor; i++)
		{
			DysonFrame frame = this.framePool[i];
			if (frame != null)
			{
				w.Write(frame.protoId);
				w.Write(frame.nodeA.id);
				w.Write(frame.nodeB.id);
				w.Write(frame.euler);
				w.Write(frame.spA);
				w.Write(frame.spB);
			}
		}
		w.Write(this.shellCount);
		for (int i = 1; i < this.shellCursor; i++)
		{
			DysonShell shell = this.shellPool[i];
			if (shell != null)
			{
				w.Write(shell.protoId);
				// A shell writes its node count, then the node ids in order.
				w.Write(shell.nodes.Count);
				foreach (DysonNode node in shell.nodes)
				{
					w.Write(node.id);
				}
			}
		}
	}

	// The parts are made again on the new layer; the frames and shells find their nodes by the ids saved.
	public void Import(BinaryReader r)
	{
		// The leading integer that Export writes as 0 is read and ignored.
		r.ReadInt32();
		Dictionary<int, int> nodeIds = new Dictionary<int, int>();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int savedId = r.ReadInt32();
			int protoId = r.ReadInt32();
			int id = this.NewDysonNode(protoId, new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()));
			this.nodePool[id].sp = r.ReadInt32();
			// New ids are given on the fresh layer in save order, closing gaps: saved nodes 1 and
			// 3 become 1 and 2, and a frame saved between 1 and 3 is rebuilt between 1 and 2. An
			// id missing from this map makes the lookups below throw.
			nodeIds[savedId] = id;
		}
		count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int protoId = r.ReadInt32();
			int nodeA = nodeIds[r.ReadInt32()];
			int nodeB = nodeIds[r.ReadInt32()];
			int id = this.NewDysonFrame(protoId, nodeA, nodeB, r.ReadBoolean());
			this.framePool[id].spA = r.ReadInt32();
			this.framePool[id].spB = r.ReadInt32();
		}
		count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int protoId = r.ReadInt32();
			List<int> shellNodes = new List<int>();
			int nodeCount = r.ReadInt32();
			for (int j = 0; j < nodeCount; j++)
			{
				shellNodes.Add(nodeIds[r.ReadInt32()]);
			}
			this.NewDysonShell(protoId, shellNodes);
		}
	}

	// The node goes, and the frames and shells it holds with it.
	public void RemoveDysonNode(int nodeId)
	{
		DysonNode node = this.nodePool[nodeId];
		if (node == null)
		{
			return;
		}
		// The lists are copied with ToArray because RemoveDysonShell and RemoveDysonFrame take
		// entries out of the very lists being walked.
		foreach (DysonShell shell in node.shells.ToArray())
		{
			this.RemoveDysonShell(shell.id);
		}
		foreach (DysonFrame frame in node.frames.ToArray())
		{
			this.RemoveDysonFrame(frame.id);
		}
		this.nodePool[nodeId] = null;
		// The slot is cleared but the cursor stays, so the next NewId call reuses this id.
		this.nodeRecycle[this.nodeRecycleCursor++] = nodeId;
	}

	public void RemoveDysonFrame(int frameId)
	{
		DysonFrame frame = this.framePool[frameId];
		if (frame == null)
		{
			return;
		}
		// The frame leaves both endpoints' lists before its slot is freed; a null slot returns
		// early, so an id is never pushed twice.
		frame.nodeA.frames.Remove(frame);
		frame.nodeB.frames.Remove(frame);
		this.framePool[frameId] = null;
		this.frameRecycle[this.frameRecycleCursor++] = frameId;
	}

	public void RemoveDysonShell(int shellId)
	{
		DysonShell shell = this.shellPool[shellId];
		if (shell == null)
		{
			return;
		}
		foreach (DysonNode node in shell.nodes)
		{
			node.shells.Remove(shell);
		}
		this.shellPool[shellId] = null;
		this.shellRecycle[this.shellRecycleCursor++] = shellId;
	}

	// The layer leaves its sphere.
	public void Free()
	{
		// The layer is dropped only from the sphere's id table and sorted list; its pools and
		// their contents are left as they are.
		this.dysonSphere.RemoveLayer(this.id);
	}

	public void ClearNodes()
	{
		// Removing a node also removes every frame and shell that lists it, and every frame and
		// shell is listed by its nodes, so this empties all three pools. Ids are pushed from 1
		// upward, so the next new node reuses the highest freed id.
		for (int i = 1; i < this.nodeCursor; i++)
		{
			if (this.nodePool[i] != null)
			{
				this.RemoveDysonNode(i);
			}
		}
	}

	public void ClearFrames()
	{
		for (int i = 1; i < this.frameCursor; i++)
		{
			if (this.framePool[i] != null)
			{
				this.RemoveDysonFrame(i);
			}
		}
	}

	public void ClearShells()
	{
		for (int i = 1; i < this.shellCursor; i++)
		{
			if (this.shellPool[i] != null)
			{
				this.RemoveDysonShell(i);
			}
		}
	}

	public void ClearPaints()
	{
		this.paints.Clear();
	}

	// The longitude and latitude (degrees) of a place in the layer (its nodes' places turn with its orbit).
	public void GetNodeLonLat2(Vector3 pos, out float longitude, out float latitude)
	{
		longitude = UIDEToolboxBrush_Node.Lon(pos);
		latitude = UIDEToolboxBrush_Node.Lat(pos);
	}

	public object GenerateBattleBaseBuildPreference()
	{
		return null;
	}

	public DysonOrbit GetPrefferedNewOrbit()
	{
		// An orbit at the layer's own radius, with id 0 and no inclination.
		return new DysonOrbit(this.dysonSphere, this, 0, this.orbitRadius, 0f);
	}

	public class ProtoOrbit
	{
		public double radius;
		public float inclination;
		public float longitude;
	}

	public class Owner
	{
		public bool blueprintOpenState;
	}
}
