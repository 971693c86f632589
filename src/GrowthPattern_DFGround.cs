/*
 * Turns a list of saved node configurations into a baked ground-base layout. Import and Export
 * read and write the node list. Bake places each node on the unit sphere, keeps only the node
 * links that both ends agree on for some rank, and emits one builder per node followed by one
 * builder per connection, each connection builder set midway between its ends and rotated along
 * the arc. Bake draws from seeded random streams but also reads UnityEngine.Random and static
 * scratch arrays shared by every instance, so calls must not overlap. BakePreview steps a builder
 * array through a number of ticks and gathers marker points for the build tool's instanced
 * preview.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class GrowthPattern_DFGround : GrowthPattern
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public GrowthPattern_DFGround()
	{
	}

	/// <summary>
	/// Maps a hex coordinate toward the unit sphere. u = x·y + z/2 and v = x·y give the first
	/// component and, scaled by w, the second, and the third is sqrt(1 − u² − v²). For x = 0.2, y =
	/// 0.5, z = 0.2, w = 1 this gives u = 0.2, v = 0.1 and the result (0.2, 0.1, ≈0.975). When u² +
	/// v² exceeds 1, the third component is NaN.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public VectorLF3 Hex2Cartesian(double x, double y, double z, double w, double grid)
	{
		double u = x * y + z * 0.5;
		double v = x * y;
		return new VectorLF3((float)u, (float)(w * v), (float)Math.Sqrt(1.0 - u * u - v * v));
	}

	/// <summary>
	/// Walks each node's 36 slots in rankShufflesIndex order. At the first slot whose output is -1,
	/// it resets the shared scratch list, set and arrays and moves on to the next node. The loop
	/// bound is nodes.Length, so Bake must have run first.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PairOutputs()
	{
		List<int> list = GrowthPattern_DFGround._tmp_idx;
		HashSet<int> hashSet = GrowthPattern_DFGround._tmp_idx_hash;
		int[] cursors = GrowthPattern_DFGround._tmp_cursor;
		int[] chances = GrowthPattern_DFGround._tmp_chance;
		int[] cdtimes = GrowthPattern_DFGround._tmp_cdtime;
		for (int i = 0; i < this.nodes.Length; i++)
		{
			for (int j = 0; j < 36; j++)
			{
				GrowthPattern_DFGround.NodeConfig nodeConfig = this.nodeConfigs[i];
				int slot = nodeConfig.rankShufflesIndex[j];
				if (nodeConfig.outputsIndex[slot] == -1)
				{
					if (!hashSet.Contains(i))
					{
						for (int k = 0; k < list.Count; k++)
						{
							this.nodeConfigs[list[k]].outputsIndex[slot] = i;
						}
						list.Clear();
						hashSet.Clear();
						Array.Clear(cursors, 0, cursors.Length);
						Array.Clear(chances, 0, chances.Length);
						Array.Clear(cdtimes, 0, cdtimes.Length);
						break;
					}
					int peer = nodeConfig.outputsIndex[slot];
					GrowthPattern_DFGround.NodeConfig peerConfig = this.nodeConfigs[peer];
					int back = 0;
					while (back < 36 && peerConfig.outputsIndex[back] != i)
					{
						back++;
					}
					nodeConfig.outputsIndex[slot] = peer;
					peerConfig.outputsIndex[back] = i;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds nodes, conns and builders from nodeConfigs. The seed feeds one generator whose
	/// first three draws seed three more, so the same seed gives the same streams: random2 for
	/// twists and trigger thresholds, random3 for node builder offsets and random4 for connection
	/// builder offsets. An empty or missing config list logs an error and leaves earlier baked data
	/// in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Bake(int seed, Vector3 cPos, float cYaw)
	{
		if (this.nodeConfigs == null || this.nodeConfigs.Count == 0)
		{
			Debug.LogError("nodeConfigs==null or .Count==0");
			return;
		}
		if (this.nodes != null)
		{
			this.ClearBakedInfos();
		}
		this.growthSeed = seed;
		NodeProtoSet nodeProtoSet;
		// The representative radius becomes the grid size, with 17.6 used when no set is returned;
		// Bake uses it to turn arc angles into connection lengths.
		NodeProtoSet.instance.GetRepresentScales(out nodeProtoSet);
		System.Random random = new System.Random(seed);
		System.Random random2 = new System.Random(random.Next());
		System.Random random3 = new System.Random(random.Next());
		System.Random random4 = new System.Random(random.Next());
		this.nodes = new GrowthPattern_DFGround.Node[this.nodeConfigs.Count];
		this.hexGridSize = ((nodeProtoSet == null) ? 17.6 : ((double)nodeProtoSet.radius));
		for (int i = 0; i < this.nodeConfigs.Count; i++)
		{
			// Each node gets the config proto, its hex coordinate projected and normalized, a
			// rotation of config yaw plus cYaw degrees about world up, the float rank truncated to
			// int, and 36 connection slots that start at 0.
			this.nodes[i] = new GrowthPattern_DFGround.Node
			{
				protoId = this.nodeConfigs[i].protoId,
				pos = this.Hex2Cartesian((double)this.nodeConfigs[i].hexCoord.x, (double)this.nodeConfigs[i].hexCoord.y, (double)this.nodeConfigs[i].hexCoord.z, (double)this.nodeConfigs[i].hexCoord.w, this.hexGridSize).normalized,
				rot = Quaternion.AngleAxis(this.nodeConfigs[i].yaw + cYaw, Vector3.up),
				rank = (int)this.nodeConfigs[i].rank,
				connections = new int[36]
			};
		}
		List<GrowthPattern_DFGround.Connection> list = new List<GrowthPattern_DFGround.Connection>(256);
		for (int j = 0; j < this.nodeConfigs.Count; j++)
		{
			for (int k = 0; k < 36; k++)
			{
				// Each link is taken only from its higher-index end (j > idx), so a link listed by
				// both ends gives at most one connection. A negative entry means no output.
				int idx = this.nodeConfigs[j].outputsIndex[k];
				if (idx >= 0 && j > idx)
				{
					bool paired = false;
					// Ranks from the lower end's rank up to this node's rank are tried. A rank
					// counts for an end when it equals that end's rank, or when both are at least
					// 6, so ranks 6 and up act as one band; for end ranks 6 and 8, l = 6 already
					// passes.
					for (int l = (int)this.nodeConfigs[idx].rank; l <= this.nodeConfigs[j].rank; l++)
					{
						if ((l == this.nodeConfigs[idx].rank || (this.nodeConfigs[idx].rank >= 6 && l >= 6)) && (l == this.nodeConfigs[j].rank || (this.nodeConfigs[j].rank >= 6 && l >= 6)))
						{
							// slotA and slotB are the first positions whose shuffle entry equals
							// l, or 36 if there is none. The link is kept when j's slot k is where
							// l sits in idx's shuffle and j's output at its own slot for l points
							// back to idx.
							int slotA = 0;
							while (slotA < 36 && this.nodeConfigs[idx].rankShufflesIndex[slotA] != l)
							{
								slotA++;
							}
							int slotB = 0;
							while (slotB < 36 && this.nodeConfigs[j].rankShufflesIndex[slotB] != l)
							{
								slotB++;
							}
							if (k == slotA && idx == this.nodeConfigs[j].outputsIndex[slotB])
							{
								paired = true;
								break;
							}
						}
					}
					if (paired)
					{
						// Both ends record the new connection's index: this node at slot k, and
						// the other end at the slot named by this node's shuffle entry k.
						this.nodes[j].connections[k] = list.Count;
						this.nodes[idx].connections[this.nodeConfigs[j].rankShufflesIndex[k]] = list.Count;
						list.Add(new GrowthPattern_DFGround.Connection
						{
							nodeA = idx,
							nodeB = j
						});
					}
				}
			}
		}
		this.conns = list.ToArray();
		// Node builders come first at their node index, then each connection at nodes.Length plus
		// its connection index. With 10 nodes and 4 connections the array has 14 entries, and
		// connection 2 is builder 12.
		this.builders = new GrowthPattern_DFGround.Builder[this.nodes.Length + this.conns.Length];
		for (int m = 0; m < this.nodes.Length; m++)
		{
			// Node builders have length 0 and connections {-1, own index}; the -1 makes isConn
			// false. Rail and tower nodes get fixed offsets, and only other protos draw from
			// random3, so the proto mix shifts later random3 draws.
			this.builders[m] = new GrowthPattern_DFGround.Builder
			{
				protoId = this.nodes[m].protoId,
				pos = this.nodes[m].pos,
				rot = this.nodes[m].rot,
				length = 0f,
				connections = new int[]
				{
					-1,
					m
				},
				rank = this.nodes[m].rank,
				truckSegOffset = ((this.nodes[m].protoId != 8127) ? ((this.nodes[m].protoId != 8124 && this.nodes[m].protoId != 8125) ? random3.Next() : 7975) : 8484),
				matterSpeed = this.nodes[m].matterSpeed
			};
		}
		// The cursor, chance and cdtime arrays are all zeroed here.
		Array.Clear(GrowthPattern_DFGround._tmp_cursor, 0, GrowthPattern_DFGround._tmp_cursor.Length);
		Array.Clear(GrowthPattern_DFGround._tmp_chance, 0, GrowthPattern_DFGround._tmp_chance.Length);
		Array.Clear(GrowthPattern_DFGround._tmp_cdtime, 0, GrowthPattern_DFGround._tmp_cdtime.Length);
		for (int n = 0; n < this.conns.Length; n++)
		{
			GrowthPattern_DFGround.Node startNode = this.nodes[this.conns[n].nodeA];
			GrowthPattern_DFGround.Node endNode = this.nodes[this.conns[n].nodeB];
			// For unit vectors the squared length of this cross product is the squared sine of the
			// angle between the ends.
			Vector3 axis = Vector3.Cross(startNode.pos, endNode.pos);
			int twist = 0;
			float minSqr = Mathf.Pow(this.growthRandomness, 2f);
			int tries = 0;
			// The axis is redrawn from UnityEngine.Random, up to 64 times, while its squared
			// length is below growthRandomness squared (0.16 by default) or both ends are rails.
			// Ends 30° apart give 0.25 and are kept. Every fourth try draws a twist of 0 to 19
			// from random2 and, for rail pairs, divides the threshold by 1.01. Rail-to-rail links
			// run all 64 tries.
			while (tries < 64 && (axis.sqrMagnitude < minSqr || (startNode.protoId == 8127 && endNode.protoId == 8127)))
			{
				axis = UnityEngine.Random.onUnitSphere;
				tries++;
				if (tries % 4 == 3)
				{
					twist = random2.Next(20);
					if (startNode.protoId == 8127 && endNode.protoId == 8127)
					{
						minSqr /= 1.01f;
					}
				}
			}
			axis = axis.normalized;
			// Length is the arc angle in radians times hexGridSize; ends 0.1 rad apart on the 17.6
			// grid give 1.76.
			float angle = Mathf.Acos(Vector3.Dot(startNode.pos, endNode.pos));
			float length = (float)(angle * this.hexGridSize);
			// The twist, in degrees, spins the axis about the start position. The rotation first
			// turns the start position onto that vector, then turns by half the arc about the
			// axis, where 57.29578 converts radians to the degrees that AngleAxis expects.
			Vector3 to = Quaternion.AngleAxis(twist, startNode.pos) * axis;
			Quaternion rot = Quaternion.AngleAxis(angle * 0.5f * 57.29578f, axis) * Quaternion.FromToRotation(startNode.pos, to);
			int freeA = 0;
			// freeA and freeB are the first slots that hold -1, or 36 when none do.
			while (freeA < 36 && startNode.connections[freeA] != -1)
			{
				freeA++;
			}
			int freeB = 0;
			while (freeB < 36 && endNode.connections[freeB] != -1)
			{
				freeB++;
			}
			this.builders[this.conns[n].nodeA].connections[((this.nodes[this.conns[n].nodeA].protoId != 8124) ? ((this.nodes[this.conns[n].nodeA].protoId != 8125) ? freeA : 1) : 0) + 2] = this.nodes.Length + n;
			// The connection builder sits at the chord midpoint, which is not renormalized. It
			// takes the start node's proto, the larger end rank and the arc length; rail
			// connections get offset 0 and all others a random4 draw.
			this.builders[this.nodes.Length + n] = new GrowthPattern_DFGround.Builder
			{
				protoId = startNode.protoId,
				pos = (startNode.pos + endNode.pos) * 0.5f,
				rot = rot,
				length = length,
				connections = new int[]
				{
					this.conns[n].nodeA,
					this.conns[n].nodeB
				},
				rank = Math.Max(startNode.rank, endNode.rank),
				truckSegOffset = ((startNode.protoId != 8127) ? random4.Next() : 0)
			};
			// For non-rail connections, per-node scratch counters decide extra links. chance rises
			// when the twist is below (cdtime & 3) × angle, and cdtime rises each time the node is
			// used. The second random2 threshold (3 to 5) is drawn only when the first test
			// passes, so the random2 stream depends on these outcomes.
			if (startNode.protoId != 8127)
			{
				if ((float)twist < (float)(((ulong)(long)GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeA]).GetHashCode() & 3) * angle)
				{
					GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeA]++;
				}
				if ((float)(47 - twist) < (float)(((ulong)(long)GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeB]).GetHashCode() & 3) * angle)
				{
					GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeB]++;
				}
				if (++GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeA] >= 3 + random2.Next(3) && GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeA] >= 3 + random2.Next(3))
				{
					// Each pass writes this connection's builder index into the node builder,
					// redraws the connection's offset from random4 and uses up one unit of cdtime.
					// Both counters are zeroed afterwards.
					while (GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeA] > 0 && GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeA] > 0)
					{
						freeA = GrowthPattern_DFGround._tmp_cursor[this.conns[n].nodeA];
						this.builders[this.conns[n].nodeA].connections[freeA & 3] = this.nodes.Length + n;
						this.builders[this.nodes.Length + n].truckSegOffset = random4.Next();
						GrowthPattern_DFGround._tmp_cursor[this.conns[n].nodeA] = (freeA & 3) + 1;
						GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeA]--;
						twist++;
					}
					GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeA] = 0;
					GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeA] = 0;
				}
				if (++GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeB] >= 3 + random2.Next(3) && GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeB] >= 3 + random2.Next(3))
				{
					while (GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeB] > 0 && GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeB] > 0)
					{
						freeB = GrowthPattern_DFGround._tmp_cursor[this.conns[n].nodeB];
						this.builders[this.conns[n].nodeB].connections[(freeB & 3) + 2] = this.nodes.Length + n;
						this.builders[this.nodes.Length + n].truckSegOffset = random4.Next();
						GrowthPattern_DFGround._tmp_cursor[this.conns[n].nodeB] = (freeB & 3) + 1;
						GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeB]--;
						// For the end node the twist is mirrored as 48 − twist and then
						// incremented.
						twist = 48 - twist;
						int prevTwist = twist;
						twist = prevTwist + 1;
					}
					GrowthPattern_DFGround._tmp_chance[this.conns[n].nodeB] = 0;
					GrowthPattern_DFGround._tmp_cdtime[this.conns[n].nodeB] = 0;
				}
			}
		}
	}

	/// <summary>
	/// Drops the baked arrays but keeps nodeConfigs, so Bake can run again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearBakedInfos()
	{
		this.nodes = null;
		this.conns = null;
		this.builders = null;
	}

	/// <summary>
	/// Steps a leading run of builders through ticks preview steps and collects marker points for
	/// the build tool's instancing batch. With step &gt; 0 the run is every leading builder of rank
	/// ≤ rank. Otherwise, for each rank from 0 up, it passes builders of lower rank and then rail
	/// node builders of that rank. For ranks [0 rail node, 0, 1, 2] and rank 1 this stops at 2.
	/// workTicks is zeroed on every builder first.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BakePreview(GrowthPattern_DFGround.Builder[] builders, int seed, int ticks, int rank, int step, int matterSpeedScale)
	{
		if (builders == null)
		{
			return;
		}
		System.Random random = new System.Random(seed);
		int activeCount = 0;
		BuildToolState buildToolState = VFPreload.constructState ? VFPreload.constructState : new BuildToolState(null);
		List<Vector3> list = new List<Vector3>(64);
		if (step > 0)
		{
			while (activeCount < builders.Length && builders[activeCount].rank <= rank)
			{
				activeCount++;
			}
		}
		else
		{
			for (int i = 0; i <= rank; i++)
			{
				while (activeCount < builders.Length && builders[activeCount].rank < i)
				{
					activeCount++;
				}
				while (activeCount < builders.Length && builders[activeCount].rank == i && builders[activeCount].protoId == 8127 && builders[activeCount].connections[1] == activeCount)
				{
					activeCount++;
				}
			}
		}
		for (int j = 0; j < builders.Length; j++)
		{
			builders[j].workTicks = 0;
		}
		for (int k = 0; k < ticks; k++)
		{
			int busy = 0;
			// busy counts every active builder with proto 8120, and tower or rail builders only
			// when l + k is a multiple of 8.
			for (int l = 0; l < activeCount; l++)
			{
				GrowthPattern_DFGround.Builder builder = builders[l];
				switch (builder.protoId)
				{
				case 8120:
					busy++;
					break;
				case 8124:
				case 8125:
				case 8127:
					busy += ((l + k & 7) == 0) ? 1 : 0;
					break;
				}
			}
			// The point list is handed over each tick before this tick's points are appended.
			DysonSphereSegmentRenderer.SetBuilders(list, buildToolState.gpuiManager.alphaMatpb);
			for (int m = 0; m < activeCount; m++)
			{
				// target is a copy of the struct element; only its work ticks are stored back into
				// the array.
				GrowthPattern_DFGround.Builder target = builders[m];
				int speedLevel;
				if (m < Mecha.kMinCache / 4)
				{
					// The level comes from random.Next(busy) − random.Next(20) + (m × 24 − ((k +
					// seed) mod 24) × matterSpeedScale) / 16, scaled by 0.012, clamped to 0..1 and
					// multiplied by 3.999. A sum of 50 gives 0.6 → 2.399 → level 3, and a sum of 0
					// or less gives level 1. Builders from Mecha.kMinCache / 4 on use level 4.
					speedLevel = 1 + (int)(Mathf.Clamp01((float)(random.Next(busy) - random.Next(20) + (m * 24 - ((k + seed) % 24) * matterSpeedScale) / 16) * 0.012f) * 3.999f);
				}
				else
				{
					speedLevel = 4;
				}
				// Protos other than 8120, the two towers and rail run at level 4, and a turret at
				// level 4 gets proto -2.
				if (target.protoId != 8120 && target.protoId != 8124 && target.protoId != 8125 && target.protoId != 8127)
				{
					speedLevel = 4;
				}
				if (target.isTurret && speedLevel == 4)
				{
					target.protoId = -2;
				}
				int prevProgress = target.workTicks * 16 + speedLevel;
				// Level 4 adds 1 work tick, level 3 adds 2 + 6 × lengthFactor, level 2 adds 6 + 12
				// × lengthFactor and level 1 adds 16, truncated to int; at lengthFactor 0.5, level
				// 3 adds 5.
				target.workTicks += (int)((speedLevel == 4) ? 1 : ((speedLevel == 3) ? (2 + target.lengthFactor * 6f) : ((speedLevel == 2) ? (6 + target.lengthFactor * 12f) : 16)));
				builders[m].workTicks = target.workTicks;
				int progress = target.workTicks * 16;
				// Two marker points are added when progress passes 8. Connections put them 1.6 to
				// either side and ∓6.5 × lengthFactor along the builder's rotation. Node builders
				// use fixed offsets per proto, and protos other than 8120, tower 1 and rail add
				// none.
				if (prevProgress <= 8 && progress > 8)
				{
					if (target.isConn)
					{
						list.Add(target.pos + target.rot * new Vector3(-1.6f, 0f, target.lengthFactor * 6.5f));
						list.Add(target.pos + target.rot * new Vector3(1.6f, 0f, target.lengthFactor * -6.5f));
					}
					else
					{
						int protoId = target.protoId;
						if (protoId != 8120)
						{
							if (protoId != 8124)
							{
								if (protoId == 8127)
								{
									list.Add(target.pos + target.rot * new Vector3(-3.5f, 0.5f, 0f));
									list.Add(target.pos + target.rot * new Vector3(3.5f, -0.5f, 0f));
								}
							}
							else
							{
								list.Add(target.pos + target.rot * new Vector3(-2f, 0.5f, 2f));
								list.Add(target.pos + target.rot * new Vector3(-2f, 0.5f, -2f));
							}
						}
						else
						{
							list.Add(target.pos + target.rot * new Vector3(2f, 0.5f, 0f));
							list.Add(target.pos + target.rot * new Vector3(-2f, -0.5f, 0f));
						}
					}
				}
			}
		}
		// The batch is uploaded once, after all ticks.
		buildToolState.gpuiManager.alphaMatpb.UploadGPUI();
	}

	/// <summary>
	/// Replaces nodeConfigs with a count-prefixed list read in order; the layout must match what
	/// Export writes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Import(BinaryReader r)
	{
		this.nodeConfigs = new List<GrowthPattern_DFGround.NodeConfig>();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			GrowthPattern_DFGround.NodeConfig nodeConfig = new GrowthPattern_DFGround.NodeConfig();
			nodeConfig.Import(r);
			this.nodeConfigs.Add(nodeConfig);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Export(BinaryWriter w)
	{
		int count = this.nodeConfigs.Count;
		w.Write(count);
		for (int i = 0; i < count; i++)
		{
			this.nodeConfigs[i].Export(w);
		}
	}

	/// <summary>
	/// Nulls every config's arrays, empties the list and drops baked data, so Import can fill the
	/// same instance again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		if (this.nodeConfigs != null)
		{
			for (int i = 0; i < this.nodeConfigs.Count; i++)
			{
				this.nodeConfigs[i].Free();
			}
			this.nodeConfigs.Clear();
		}
		this.ClearBakedInfos();
	}

	public const int kRailPID = 8127;

	public const int kGTower1PID = 8124;

	public const int kGTower2PID = 8125;

	public List<GrowthPattern_DFGround.NodeConfig> nodeConfigs;

	public double hexGridSize;

	public GrowthPattern_DFGround.Node[] nodes;

	public GrowthPattern_DFGround.Connection[] conns;

	public GrowthPattern_DFGround.Builder[] builders;

	public int growthSeed;

	/// <summary>
	/// Bake redraws the connection axis while its squared length is below the square of this value.
	/// </summary>
	public float growthRandomness = 0.4f;

	public static List<int> _tmp_idx = new List<int>(64);

	public static HashSet<int> _tmp_idx_hash = new HashSet<int>();

	/// <summary>
	/// Per-node scratch arrays shared by all instances; node indices must stay below 20100.
	/// </summary>
	public static int[] _tmp_cursor = new int[20100];

	public static int[] _tmp_chance = new int[20100];

	public static int[] _tmp_cdtime = new int[20100];

	/// <summary>
	/// Saved data for one node. Import allocates 36 entries for each of the five slot arrays and
	/// reads only the stored count, so a count above 36 throws and a smaller count leaves zeros.
	/// </summary>
	[Serializable]
	public class NodeConfig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Import(BinaryReader r)
		{
			this.protoId = r.ReadInt32();
			this.hexCoord.x = r.ReadSingle();
			this.hexCoord.y = r.ReadSingle();
			this.hexCoord.z = r.ReadSingle();
			this.hexCoord.w = r.ReadSingle();
			this.yaw = r.ReadSingle();
			this.matterSpeed = r.ReadInt32();
			// rank is stored as a float; Bake truncates it for the node but compares the float in
			// its pairing loop.
			this.rank = r.ReadSingle();
			this.rankGroup = r.ReadInt32();
			int count = r.ReadInt32();
			this.rankShufflesIndex = new int[36];
			for (int i = 0; i < count; i++)
			{
				this.rankShufflesIndex[i] = r.ReadInt32();
			}
			count = r.ReadInt32();
			this.outputsVector = new Vector4[36];
			for (int j = 0; j < count; j++)
			{
				this.outputsVector[j].x = r.ReadSingle();
				this.outputsVector[j].y = r.ReadSingle();
				this.outputsVector[j].z = r.ReadSingle();
				this.outputsVector[j].w = r.ReadSingle();
			}
			count = r.ReadInt32();
			this.outputsSize = new float[36];
			for (int k = 0; k < count; k++)
			{
				this.outputsSize[k] = r.ReadSingle();
			}
			count = r.ReadInt32();
			this.outputsMatterSpeed = new int[36];
			for (int l = 0; l < count; l++)
			{
				this.outputsMatterSpeed[l] = r.ReadInt32();
			}
			count = r.ReadInt32();
			this.outputsIndex = new int[36];
			for (int m = 0; m < count; m++)
			{
				this.outputsIndex[m] = r.ReadInt32();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Export(BinaryWriter w)
		{
			w.Write(this.protoId);
			w.Write(this.hexCoord.x);
			w.Write(this.hexCoord.y);
			w.Write(this.hexCoord.z);
			w.Write(this.hexCoord.w);
			w.Write(this.yaw);
			w.Write(this.matterSpeed);
			w.Write(this.rank);
			w.Write(this.rankGroup);
			w.Write(this.rankShufflesIndex.Length);
			for (int i = 0; i < this.rankShufflesIndex.Length; i++)
			{
				w.Write(this.rankShufflesIndex[i]);
			}
			w.Write(this.outputsVector.Length);
			for (int j = 0; j < this.outputsVector.Length; j++)
			{
				w.Write(this.outputsVector[j].x);
				w.Write(this.outputsVector[j].y);
				w.Write(this.outputsVector[j].z);
				w.Write(this.outputsVector[j].w);
			}
			w.Write(this.outputsSize.Length);
			for (int k = 0; k < this.outputsSize.Length; k++)
			{
				w.Write(this.outputsSize[k]);
			}
			w.Write(this.outputsMatterSpeed.Length);
			for (int l = 0; l < this.outputsMatterSpeed.Length; l++)
			{
				w.Write(this.outputsMatterSpeed[l]);
			}
			w.Write(this.outputsIndex.Length);
			for (int m = 0; m < this.outputsIndex.Length; m++)
			{
				w.Write(this.outputsIndex[m]);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Free()
		{
			this.rankShufflesIndex = null;
			this.outputsVector = null;
			this.outputsSize = null;
			this.outputsMatterSpeed = null;
			this.outputsIndex = null;
		}

		public int protoId;

		public Vector4 hexCoord;

		public float yaw;

		public int matterSpeed;

		public float rank;

		public int rankGroup;

		public int[] rankShufflesIndex;

		public Vector4[] outputsVector;

		public float[] outputsSize;

		public int[] outputsMatterSpeed;

		public int[] outputsIndex;
	}

	/// <summary>
	/// Baked node: unit-sphere position, rotation, rank and a 36-entry table of connection indices.
	/// Import sizes connections from the stored count and clears instId, which Export does not
	/// write.
	/// </summary>
	[Serializable]
	public struct Node
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return string.Format("node<{0}@{1}>", this.protoId, this.rank);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Import(BinaryReader r)
		{
			this.protoId = r.ReadInt32();
			this.pos.x = r.ReadSingle();
			this.pos.y = r.ReadSingle();
			this.pos.z = r.ReadSingle();
			this.rot.x = r.ReadSingle();
			this.rot.y = r.ReadSingle();
			this.rot.z = r.ReadSingle();
			this.rot.w = r.ReadSingle();
			this.matterSpeed = r.ReadInt32();
			this.rank = r.ReadInt32();
			this.connections = new int[r.ReadInt32()];
			for (int i = 0; i < this.connections.Length; i++)
			{
				this.connections[i] = r.ReadInt32();
			}
			this.instId = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Export(BinaryWriter w)
		{
			w.Write(this.protoId);
			w.Write(this.pos.x);
			w.Write(this.pos.y);
			w.Write(this.pos.z);
			w.Write(this.rot.x);
			w.Write(this.rot.y);
			w.Write(this.rot.z);
			w.Write(this.rot.w);
			w.Write(this.matterSpeed);
			w.Write(this.rank);
			w.Write(this.connections.Length);
			for (int i = 0; i < this.connections.Length; i++)
			{
				w.Write(this.connections[i]);
			}
		}

		public int protoId;

		public Vector3 pos;

		public Quaternion rot;

		public int matterSpeed;

		public int rank;

		public int[] connections;

		public int instId;
	}

	/// <summary>
	/// Baked link between two node indices; Bake fills only nodeA and nodeB, and instId is not
	/// serialized.
	/// </summary>
	[Serializable]
	public struct Connection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return string.Format("conn<{0},{1}>", this.nodeA, this.nodeB);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Import(BinaryReader r)
		{
			this.nodeA = r.ReadInt32();
			this.nodeB = r.ReadInt32();
			this.protoId = r.ReadInt32();
			this.matterSpeed = r.ReadInt32();
			this.instId = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Export(BinaryWriter w)
		{
			w.Write(this.nodeA);
			w.Write(this.nodeB);
			w.Write(this.protoId);
			w.Write(this.matterSpeed);
		}

		public int nodeA;

		public int nodeB;

		public int protoId;

		public int matterSpeed;

		public int instId;
	}

	/// <summary>
	/// One build unit. Node builders have connections[0] == -1, and connection builders hold their
	/// two node indices there.
	/// </summary>
	[Serializable]
	public struct Builder
	{
		public bool isConn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.connections[0] >= 0;
			}
		}

		public bool isTurret
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.protoId == 8125 || this.protoId == 8124;
			}
		}

		/// <summary>
		/// Maps length into 0..1 as ((length − 3) × 0.1 + 0.48), clamped to 0..0.96, divided by
		/// 0.96. Length 3 gives 0.5, node builders with length 0 give 0.1875, and 7.8 or more gives
		/// 1.
		/// </summary>
		public float lengthFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Mathf.Clamp((this.length - 3f) * 0.1f + 0.48f, 0f, 0.96f) / 0.96f;
			}
		}

		/// <summary>
		/// Reads fields in the order Export writes them, sizes connections from the stored count,
		/// and clears the two instance ids, which are not serialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Import(BinaryReader r)
		{
			this.protoId = r.ReadInt32();
			this.pos.x = r.ReadSingle();
			this.pos.y = r.ReadSingle();
			this.pos.z = r.ReadSingle();
			this.rot.x = r.ReadSingle();
			this.rot.y = r.ReadSingle();
			this.rot.z = r.ReadSingle();
			this.rot.w = r.ReadSingle();
			this.length = r.ReadSingle();
			this.connections = new int[r.ReadInt32()];
			for (int i = 0; i < this.connections.Length; i++)
			{
				this.connections[i] = r.ReadInt32();
			}
			this.rank = r.ReadInt32();
			this.truckSegOffset = r.ReadInt32();
			this.matterProvided = r.ReadInt32();
			this.matterNeeded = r.ReadInt32();
			this.matterSpeed = r.ReadInt32();
			this.workTicks = r.ReadInt32();
			this.instId = 0;
			this.instBuilderId = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Export(BinaryWriter w)
		{
			w.Write(this.protoId);
			w.Write(this.pos.x);
			w.Write(this.pos.y);
			w.Write(this.pos.z);
			w.Write(this.rot.x);
			w.Write(this.rot.y);
			w.Write(this.rot.z);
			w.Write(this.rot.w);
			w.Write(this.length);
			w.Write(this.connections.Length);
			for (int i = 0; i < this.connections.Length; i++)
			{
				w.Write(this.connections[i]);
			}
			w.Write(this.rank);
			w.Write(this.truckSegOffset);
			w.Write(this.matterProvided);
			w.Write(this.matterNeeded);
			w.Write(this.matterSpeed);
			w.Write(this.workTicks);
		}

		public int protoId;

		public Vector3 pos;

		public Quaternion rot;

		public float length;

		public int[] connections;

		public int rank;

		public int truckSegOffset;

		public int matterProvided;

		public int matterNeeded;

		public int matterSpeed;

		public int workTicks;

		public int instId;

		public int instBuilderId;
	}
}
