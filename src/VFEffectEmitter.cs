/*
 * Keeps one scene instance of a prefab whose child particle systems can be fired by index or by
 * name. Init loads and instantiates the prefab only when no instance exists; a destroyed instance
 * also counts as missing through Unity's object bool check. Awake registers the instance and fills
 * two static lookups, one by child order and one by child name, and OnDestroy nulls them. Emit
 * moves the chosen system to the given pose, sets a single one-particle burst at time zero and
 * plays it; an unknown id or name does nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class VFEffectEmitter : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Init()
	{
		if (!VFEffectEmitter.instance)
		{
			GameObject gameObject = Resources.Load<GameObject>("misc/VFEffectEmitter");
			UnityEngine.Object.Instantiate<GameObject>(gameObject).name = gameObject.name;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		VFEffectEmitter.instance = this;
		VFEffectEmitter.emittersById = new Dictionary<int, ParticleSystem>();
		VFEffectEmitter.emittersByName = new Dictionary<string, ParticleSystem>();
		// Passing true includes inactive children, so the index ids follow hierarchy order whether
		// or not a child is active.
		ParticleSystem[] componentsInChildren = base.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			VFEffectEmitter.emittersById.Add(i, componentsInChildren[i]);
			// Dictionary.Add throws on a repeated key, so two child systems with the same name
			// make Awake fail partway through.
			VFEffectEmitter.emittersByName.Add(componentsInChildren[i].name, componentsInChildren[i]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		VFEffectEmitter.emittersById = null;
		VFEffectEmitter.emittersByName = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Emit(int effId, Vector3 pos, Quaternion rot)
	{
		ParticleSystem particleSystem;
		if (VFEffectEmitter.emittersById == null || !VFEffectEmitter.emittersById.TryGetValue(effId, out particleSystem))
		{
			return;
		}
		particleSystem.emission.SetBursts(new ParticleSystem.Burst[]
		{
			new ParticleSystem.Burst(0f, 1f)
		});
		particleSystem.transform.position = pos;
		particleSystem.transform.rotation = rot;
		particleSystem.Play();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Emit(string effName, Vector3 pos, Quaternion rot)
	{
		ParticleSystem particleSystem;
		if (VFEffectEmitter.emittersByName == null || !VFEffectEmitter.emittersByName.TryGetValue(effName, out particleSystem))
		{
			return;
		}
		particleSystem.emission.SetBursts(new ParticleSystem.Burst[]
		{
			new ParticleSystem.Burst(0f, 1f)
		});
		particleSystem.transform.position = pos;
		particleSystem.transform.rotation = rot;
		particleSystem.Play();
	}

	public static VFEffectEmitter instance;

	public static Dictionary<int, ParticleSystem> emittersById;

	public static Dictionary<string, ParticleSystem> emittersByName;
}
