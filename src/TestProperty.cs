/*
 * A Unity MonoBehaviour that groups editor toggles and values for property data: flags to ignore
 * checks, to clear save metadata, to add an id with an amount, and to push, pull or load, plus an
 * array of per-id production and consumption states. Its Start, OnDestroy and Update hooks are
 * called by Unity.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

public class TestProperty : MonoBehaviour
{
	/// <summary>
	/// Serializable so that the Unity Inspector can show the states array.
	/// </summary>
	[Serializable]
	public struct PropertyStateDisplay
	{
		public long id;

		public List<IDCNT> production;

		public List<IDCNT> consumption;
	}

	/// <summary>
	/// A static field that can hold one TestProperty, shared across the class.
	/// </summary>
	public static TestProperty instance;

	/// <summary>
	/// HeaderAttribute only labels the following fields in the Unity Inspector; it does not change
	/// behavior.
	/// </summary>
	[HeaderAttribute("无视作弊")]
	public bool ignoreGameAbnormal;

	[HeaderAttribute("无视玩家不一致")]
	public bool ignoreNotSelfGame;

	[HeaderAttribute("清除存档元数据信息")]
	public bool clearGameSaveProperty;

	[HeaderAttribute("添加元数据")]
	public bool add;

	public int id;

	public int amount;

	[HeaderAttribute("云存档")]
	public bool push;

	public bool pull;

	public bool load;

	public PropertyStateDisplay[] states;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
}
