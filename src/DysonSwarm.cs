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
}
