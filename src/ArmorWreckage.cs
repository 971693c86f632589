/*
 * A Unity component that holds the state of one wreckage piece. It keeps a Rigidbody and a
 * BoxCollider, a starting position and velocity, a particle system and materials. It also keeps a
 * position and a velocity as VectorLF3 values, alongside a StarData and an in-space flag.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ArmorWreckage : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdatePhysic()
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SyncTrans()
	{
		throw null;
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareRespawn()
	{
		throw null;
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RespawnLogic(int tick)
	{
		throw null;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLocalAstroChange()
	{
		throw null;
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick()
	{
		throw null;
	}

	public Rigidbody rigid;

	public BoxCollider bc;

	public Vector3 initPos;

	public Vector3 initVel;

	public Vector3 wCenter;

	public ParticleSystem effect;

	public Material[] mats;

	public bool inSpace;

	public StarData nearStar;

	public VectorLF3 uPos;

	public VectorLF3 uVel;

	/// <summary>
	/// armorId, isPart and trans carry NonSerialized, so Unity does not save them with the scene or
	/// prefab; they keep their defaults until set at run time.
	/// </summary>
	[NonSerialized]
	public int armorId;

	[NonSerialized]
	public bool isPart;

	[NonSerialized]
	public Transform trans;

	public const int RESPAWN_TIME = 180;

	public Pose respawnStartPose;

	public Pose respawnMidPose;

	public Pose respawnEndPose;

	public bool _hasLocalPlanet;
}
