/*
 * Keeps starmap renderers by model index, together with per-type render flags and type tables.
 * Reset frees and drops every renderer and zeroes all the tables. IsObjectRender looks a type up
 * in renderFlags, and GetObjectRenderer returns the renderer at a model index.
 */
using PRocess;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class StarmapGPUInstancingManager
{
	public GameData gameData;

	public SectorModel sectorModel;

	public ComputeBuffer argBuffer;

	public uint[] _tmpArgArray;

	public const int kModelArgLength = 100;

	private int _rendererArrayLength;

	public bool[] renderFlags;

	public int[] rendererTypes;

	public EStarmapObjectType[] objectTypes;

	public PrefabDesc[] prefabDescs;

	public StarmapObjectRenderer[] objectRenderers;

	public const int kMinModelIndex = 273;

	public int rendererArrayLength
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._rendererArrayLength;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._rendererArrayLength = Mathf.Max(value, 1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		// Bounded by rendererArrayLength, so every array must be at least that long. Each renderer
		// is freed before its slot is nulled.
		for (int i = 0; i < this.rendererArrayLength; i++)
		{
			this.objectRenderers[i]?.Free();
			this.objectRenderers[i] = null;
			this.rendererTypes[i] = 0;
			this.objectTypes[i] = EStarmapObjectType.None;
		}
		Array.Clear(this.renderFlags, 0, this.renderFlags.Length);
		Array.Clear(this.objectRenderers, 0, this.objectRenderers.Length);
		Array.Clear(this.objectTypes, 0, this.objectTypes.Length);
		Array.Clear(this.rendererTypes, 0, this.rendererTypes.Length);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EStarmapObjectType ObtainStarmapObjecType(PrefabDesc desc)
	{
		// A null desc throws here.
		return desc.starmapType;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public StarmapObjectRenderer GetObjectRenderer(int modelIndex)
	{
		return this.objectRenderers[modelIndex];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsObjectRender(EStarmapObjectType type)
	{
		// The enum's integer value indexes renderFlags directly, so renderFlags must be longer
		// than the largest type value.
		return this.renderFlags[(int)type];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Render(UIStarmap uiStarmap)
	{
	}
}
