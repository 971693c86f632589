/*
 * Holds one star's solar-sail swarm data: a sail array with a list of recycled slot indices, up to
 * kMaxOrbit sail orbits with HSVA colours, expiry and absorb order arrays that each have a cursor
 * and an ending index, and a bullet pool with its own recycle list. It also keeps the compute
 * buffers, kernel and shader property ids, thread counts and materials used to simulate and draw
 * sails on the GPU, plus _add_solar_sail_list of sail and integer pairs with its own lock object.
 * Only fields are declared here, so the code that uses them must set every capacity, cursor and
 * buffer and keep them consistent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class DysonSwarm
{
	public DysonSphere dysonSphere;

	public GameData gameData;

	public StarData starData;

	public int randSeed;

	public int sailCapacity;

	public int sailCursor;

	public DysonSailInfo[] sailInfos;

	public int[] sailRecycle;

	public int sailRecycleCursor;

	public DysonSail[] tmpSolarSail;

	public DysonSail[] sailPoolForSave;

	public SailOrbit[] orbits;

	public int orbitCursor;

	public int orbitCapacity;

	public const int kMaxOrbit = 20;

	public Vector4[] orbitColorsHSVA;

	public ExpiryOrder[] expiryOrder;

	public int expiryCursor;

	public int expiryEnding;

	public bool eternal;

	public AbsorbOrder[] absorbOrder;

	public int absorbCursor;

	public int absorbEnding;

	public SailBullet[] bulletPool;

	public int bulletCapacity;

	public int bulletCursor;

	public int[] bulletRecycle;

	public int bulletRecycleCursor;

	public ComputeBuffer swarmBuffer;

	public ComputeBuffer sailOrbitColorsBuffer;

	public ComputeBuffer swarmInfoBuffer;

	public ComputeBuffer bulletBuffer;

	public ComputeBuffer nearIdBuffer;

	public ComputeBuffer argBuffer;

	public uint[] args;

	public ComputeShader computeShader;

	public Material sailFarMaterial;

	public Material sailNearMaterial;

	public Material bulletMaterial;

	public int kernelUpdatePosId;

	public int kernelUpdateVelId;

	public int kernelBlitBufferId;

	public int kernelAppendNearId;

	public int propGravityId;

	public int propBufferId;

	public int propNewBufferId;

	public int propInfoBufferId;

	public int propNewInfoBufferId;

	public int propNearBufferId;

	public int propNodeBufferId;

	public int propGameTickId;

	public int propCameraPosId;

	public int propNearThrshId;

	public int propNearCursorId;

	public uint threadNumUpdatePos;

	public uint threadNumUpdateVel;

	public uint threadNumBlitBuffer;

	public uint threadNumAppendNear;

	public int propMatSizeId;

	public float sizeInMat;

	private long kw;

	public List<ValueTuple<DysonSail, int>> _add_solar_sail_list;

	public readonly object _add_solar_sail_list_lock;

	public bool memory_cleared;

	public int autoConstructSeed;

	public const int kAbsorbTick = 14400;

	public DysonRocket[] sailPool = new DysonRocket[1];
	public int cursor;
	public int capacity = 1;
	public long energy;
	public float bulletGenPerFrame = 1f;
	public int nextNormalSailLife;
	public int nextUltraSailLife;

	// The swarm of the sphere: no orbit yet (orbit ids from 1).
	public DysonSwarm(DysonSphere _dysonSphere)
	{
		this.dysonSphere = _dysonSphere;
		this.gameData = _dysonSphere.gameData;
		this.starData = _dysonSphere.starData;
		this.orbitCapacity = DysonSwarm.kMaxOrbit + 1;
		this.orbits = new SailOrbit[this.orbitCapacity];
		this.orbitColorsHSVA = new Vector4[this.orbitCapacity];
		this.orbitCursor = 1;
		this._add_solar_sail_list = new List<ValueTuple<DysonSail, int>>();
		this._add_solar_sail_list_lock = new object();
	}

	public int sailCount => this.cursor;

	// The ids of the orbits the swarm holds.
	public List<int> orbitIds
	{
		get
		{
			List<int> ids = new List<int>();
			for (int i = 1; i < this.orbitCursor; i++)
			{
				if (this.orbits[i].id == i)
				{
					ids.Add(i);
				}
			}
			return ids;
		}
	}

	// An orbit of the radius, tilted by the inclination about the ascending node's longitude (degrees); its id
	// (0: none, when kMaxOrbit orbits are held or the radius is outside the sphere's orbit limits).
	public int NewOrbit(float radius, float inclination, float lan)
	{
		if (radius < this.dysonSphere.minOrbitRadius || radius > this.dysonSphere.maxOrbitRadius)
		{
			return 0;
		}
		int id = 0;
		for (int i = 1; i < this.orbitCursor; i++)
		{
			if (this.orbits[i].id == 0)
			{
				id = i;
				break;
			}
		}
		if (id == 0)
		{
			if (this.orbitCursor > DysonSwarm.kMaxOrbit)
			{
				return 0;
			}
			id = this.orbitCursor++;
		}
		this.orbits[id] = default(SailOrbit);
		this.orbits[id].id = id;
		this.orbits[id].enabled = true;
		this.orbits[id].color = Color.white;
		this.SetOrbit(id, radius, inclination, lan);
		return id;
	}

	private void SetOrbit(int id, float radius, float inclination, float lan)
	{
		this.orbits[id].radius = radius;
		this.orbits[id].inclination = inclination;
		this.orbits[id].lan = lan;
		this.orbits[id].rotation = Quaternion.Euler(0f, lan, 0f) * Quaternion.Euler(0f, 0f, inclination);
		this.orbits[id].up = this.orbits[id].rotation * Vector3.up;
	}

	public void RemoveOrbit(int id)
	{
		if (id > 0 && id < this.orbitCursor && this.orbits[id].id == id)
		{
			this.orbits[id] = default(SailOrbit);
		}
	}

	// The sail orbits: their radius, tilt, ascending node, whether they are on and their colour.
	public void Export(System.IO.BinaryWriter w)
	{
		w.Write(0);
		List<int> ids = this.orbitIds;
		w.Write(ids.Count);
		foreach (int id in ids)
		{
			w.Write(this.orbits[id].radius);
			w.Write(this.orbits[id].inclination);
			w.Write(this.orbits[id].lan);
			w.Write(this.orbits[id].enabled);
			w.Write(this.orbits[id].color.r);
			w.Write(this.orbits[id].color.g);
			w.Write(this.orbits[id].color.b);
			w.Write(this.orbits[id].color.a);
		}
	}

	// Each orbit is made again on the new swarm.
	public void Import(System.IO.BinaryReader r)
	{
		r.ReadInt32();
		int count = r.ReadInt32();
		for (int i = 0; i < count; i++)
		{
			int id = this.NewOrbit(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			this.orbits[id].enabled = r.ReadBoolean();
			this.orbits[id].color = new Color(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
		}
	}

	// The orbit takes the radius, inclination and ascending node of the data.
	public void ModifyOrbit(int id, DysonOrbitData data)
	{
		if (id > 0 && id < this.orbitCursor && this.orbits[id].id == id)
		{
			this.SetOrbit(id, data.radius, data.inclination, data.lan);
		}
	}

	public void ModifyOrbitColor(int id, Color color)
	{
		if (id > 0 && id < this.orbitCursor && this.orbits[id].id == id)
		{
			this.orbits[id].color = color;
			float h, s, v;
			Color.RGBToHSV(color, out h, out s, out v);
			this.orbitColorsHSVA[id] = new Vector4(h, s, v, color.a);
		}
	}

	public void GetColorHSV(Color color, out float h, out float s, out float v)
	{
		Color.RGBToHSV(color, out h, out s, out v);
	}

	// The layer of the sphere whose radius is the orbit's (none).
	public DysonSphereLayer GetOrbitLayer(int orbitId)
	{
		foreach (DysonSphereLayer layer in this.dysonSphere.layersIdBased)
		{
			if (layer != null && orbitId > 0 && orbitId < this.orbitCursor && layer.orbitRadius == this.orbits[orbitId].radius)
			{
				return layer;
			}
		}
		return null;
	}

	public void NotifyOrbitUpdate()
	{
	}

	// The sail's slot is emptied.
	public void RemoveSolarSail(int id)
	{
		this.sailPool[id] = default(DysonRocket);
	}

	// The command is taken at once for the sails launched next (orbit -1: on every orbit): PostLife sets a normal
	// sail's life (frames), SetStatus the life of a sail of the status (0 normal, 1 eternal).
	public void EnqueueCommand(DysonSwarm.SailCommand command, int orbitId, int status, float value)
	{
		if (command == DysonSwarm.SailCommand.SetStatus && status == 1)
		{
			this.nextUltraSailLife = (int)value;
		}
		else
		{
			this.nextNormalSailLife = (int)value;
		}
	}

	public enum SailCommand
	{
		PostLife,
		SetStatus
	}

	// The nodes the swarm keeps (the field generator window walks them up to the cursor); nothing adds one yet.
	public int nodeCursor;

	public DysonNode[] nodePool = new DysonNode[0];

	// The orbit of that id.
	public SailOrbit GetOrbit(int orbitId)
	{
		return this.orbits[orbitId];
	}

	// The rotation of an orbit's plane about the star's axis at the longitude (degrees).
	public Quaternion QN(float longitude)
	{
		return Quaternion.AngleAxis(longitude, Vector3.up);
	}

	// Where the swarm's process stands and the point it runs to (the goals set both while a tech is researched).
	public int processPointOffset;

	public int processPointMax;

	public void SetProcessPointOffset(int offset, int max)
	{
		this.processPointOffset = offset;
		this.processPointMax = max;
	}

	// The beam the swarm last shot (a scene's laser): the astro it was shot at, from where, which way and how far;
	// the next waits out the cooldown (seconds of the game's time).
	public int beamAstroId;

	public Vector3 beamOrigin;

	public Vector3 beamDirection;

	public float beamDistance;

	public double beamReadyTime;

	public void BeamShootOnce(int astroId, Vector3 origin, Vector3 direction, float distance, float cooldown)
	{
		double now = GameMain.gameTick / 60.0;
		if (now < this.beamReadyTime)
		{
			return;
		}
		this.beamAstroId = astroId;
		this.beamOrigin = origin;
		this.beamDirection = direction;
		this.beamDistance = distance;
		this.beamReadyTime = now + cooldown;
	}
}
