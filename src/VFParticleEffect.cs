/*
 * Pools particle effects per effect id. Create hands out the last live pooled object for that id,
 * or builds a new one through VFEffect.Create when the list is empty or holds only destroyed
 * objects, then opens it and places it at the given pose. An effect is added to its id's list when
 * it is disabled, and handing an object out does not remove it from the list. CloseAll stops every
 * live effect listed for an id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class VFParticleEffect : VFEffect
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static VFParticleEffect Create(int effectId, Vector3 position, Quaternion rotation)
	{
		VFParticleEffect result;
		// On the first request for an id, the new effect is listed right away and is positioned
		// but not opened.
		if (!VFParticleEffect.pool.ContainsKey(effectId))
		{
			VFParticleEffect effect = VFEffect.Create(effectId) as VFParticleEffect;
			VFParticleEffect.pool[effectId] = new List<VFParticleEffect>();
			VFParticleEffect.pool[effectId].Add(effect);
			Transform transform = effect.transform;
			transform.position = position;
			transform.rotation = rotation;
			result = effect;
		}
		else
		{
			List<VFParticleEffect> list = VFParticleEffect.pool[effectId];
			VFParticleEffect pooled = null;
			if (list.Count == 0)
			{
				pooled = (VFEffect.Create(effectId) as VFParticleEffect);
			}
			else
			{
				for (int i = list.Count - 1; i >= 0; i--)
				{
					// Unity's bool check skips destroyed objects, and scanning from the end picks
					// the most recently listed survivor.
					if (list[i])
					{
						pooled = VFParticleEffect.pool[effectId][i];
						break;
					}
				}
				if (!pooled)
				{
					// Every entry is destroyed, so the list is emptied before a fresh effect is
					// built.
					list.Clear();
					pooled = (VFEffect.Create(effectId) as VFParticleEffect);
				}
			}
			pooled.Open();
			Transform pooledTransform = pooled.transform;
			pooledTransform.position = position;
			pooledTransform.rotation = rotation;
			result = pooled;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CloseAll(int effectId)
	{
		List<VFParticleEffect> list;
		if (!VFParticleEffect.pool.TryGetValue(effectId, out list))
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i])
			{
				list[i].Close();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Open()
	{
		this.psys.Play();
		base.gameObject.SetActive(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Close()
	{
		this.psys.Stop();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Reset()
	{
		this.psys.Stop();
		this.psys.Clear();
		this.psys.transform.localPosition = Vector3.zero;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		if (!VFParticleEffect.pool.ContainsKey(this.effectId))
		{
			VFParticleEffect.pool[this.effectId] = new List<VFParticleEffect>();
		}
		// The Contains check stops an effect from being listed twice when it is disabled again.
		if (!VFParticleEffect.pool[this.effectId].Contains(this))
		{
			VFParticleEffect.pool[this.effectId].Add(this);
		}
	}

	public static Dictionary<int, List<VFParticleEffect>> pool = new Dictionary<int, List<VFParticleEffect>>();

	public ParticleSystem psys;
}
