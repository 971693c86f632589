/*
 * Adds a per-instance SpaceRuinRenderingData record to the space object renderer, held in infoPool
 * and uploaded to infoBuffer. Render binds that buffer to the material as _RuinBuffer together
 * with the astro buffers. Growth, syncs, removals and clears update the ruin records right after
 * the base pools.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SpaceRuinRenderer : SpaceObjectRenderer
{
	public ComputeBuffer infoBuffer;

	public SpaceRuinRenderingData[] infoPool;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Free()
	{
		base.Free();
		if (this.infoBuffer != null)
		{
			this.infoBuffer.Release();
			this.infoBuffer = null;
		}
		this.infoPool = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetInstCapacity(int newCapacity)
	{
		base.SetInstCapacity(newCapacity);
		Array.Resize<SpaceRuinRenderingData>(ref this.infoPool, newCapacity);
		if (this.infoBuffer != null)
		{
			this.infoBuffer.Release();
		}
		// Each record takes 160 bytes in the GPU buffer. The buffer is recreated on every resize,
		// so it holds data again only after the next sync.
		this.infoBuffer = new ComputeBuffer(newCapacity, 160);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SyncInstBuffer()
	{
		base.SyncInstBuffer();
		this.infoBuffer.SetData(this.infoPool, 0, 0, this.instCapacity);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int AddInst(int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		if (this.instLength == this.instCapacity)
		{
			// Doubling runs before any write, so the slot at instLength exists when it is filled.
			this.SetInstCapacity(this.instCapacity * 2);
		}
		if (setBuffer)
		{
			this.matrixPool[this.instLength].SetTRS(pos, rot, Vector3.one);
			this.entityPool[this.instLength].x = (float)astroId;
			// A new instance starts with a fixed palette color; the record's other fields keep
			// whatever the slot already held.
			this.infoPool[this.instLength].paletteColor = new Color(0.03921569f, 0.03921569f, 0.03921569f, 1f);
			this.SyncInstBuffer();
		}
		return this.instLength++;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RemoveInst(int id, bool setBuffer = true)
	{
		base.RemoveInst(id, false);
		// Clears the record at the instLength the base removal leaves, then syncs once if asked.
		Array.Clear(this.infoPool, this.instLength, 1);
		if (setBuffer)
		{
			this.SyncInstBuffer();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Clear()
	{
		int num = this.instLength;
		base.Clear();
		if (num > 0)
		{
			Array.Clear(this.infoPool, 0, num);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, ComputeBuffer animBuffer, ComputeBuffer astroBuffer, ComputeBuffer galaxyAstroBuffer)
	{
		// Nothing is bound or drawn while there are no instances.
		if (this.instLength > 0)
		{
			this.material.SetBuffer("_RuinBuffer", this.infoBuffer);
			this.material.SetBuffer("_AstroBuffer", astroBuffer);
			this.material.SetBuffer("_GalaxyAstroBuffer", galaxyAstroBuffer);
			base.Render(camPos, camFwd, camCullDot, animBuffer, astroBuffer, galaxyAstroBuffer);
		}
	}
}
