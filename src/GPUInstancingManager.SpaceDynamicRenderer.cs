/*
 * Extends the space object renderer with one Vector4 of extra data per instance, kept in extraPool
 * and uploaded to extraBuffer beside the base pools. Capacity changes, syncs, removals and clears
 * each handle the base data first and then the extra pool. Render binds the astro buffers before
 * the base draw.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SpaceDynamicRenderer : SpaceObjectRenderer
{
	public ComputeBuffer extraBuffer;

	public Vector4[] extraPool;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Free()
	{
		base.Free();
		if (this.extraBuffer != null)
		{
			this.extraBuffer.Release();
			this.extraBuffer = null;
		}
		this.extraPool = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetInstCapacity(int newCapacity)
	{
		base.SetInstCapacity(newCapacity);
		Array.Resize<Vector4>(ref this.extraPool, newCapacity);
		if (this.extraBuffer != null)
		{
			this.extraBuffer.Release();
		}
		// Stride 16 is one Vector4. Array.Resize keeps the existing CPU entries, but the old GPU
		// buffer is released and replaced, so its data returns only on the next SyncInstBuffer.
		this.extraBuffer = new ComputeBuffer(newCapacity, 16);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SyncInstBuffer()
	{
		base.SyncInstBuffer();
		// Uploads the whole capacity, not just the live instances.
		this.extraBuffer.SetData(this.extraPool, 0, 0, this.instCapacity);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int AddInst(int objId, int astroId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		// A full pool doubles before the new slot is written, e.g. 64 to 128.
		if (this.instLength == this.instCapacity)
		{
			this.SetInstCapacity(this.instCapacity * 2);
		}
		// With setBuffer false only the slot is reserved and nothing is written into it.
		if (setBuffer)
		{
			this.matrixPool[this.instLength].SetTRS(pos, rot, Vector3.one);
			this.entityPool[this.instLength].x = (float)astroId;
			this.SyncInstBuffer();
		}
		return this.instLength++;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RemoveInst(int id, bool setBuffer = true)
	{
		// The base removal skips its own upload so only one sync happens. That sync comes after
		// the extra slot is cleared at the instLength the base leaves.
		base.RemoveInst(id, false);
		Array.Clear(this.extraPool, this.instLength, 1);
		if (setBuffer)
		{
			this.SyncInstBuffer();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Clear()
	{
		// Read before base.Clear runs, so the slots that were in use are the ones wiped.
		int num = this.instLength;
		base.Clear();
		if (num > 0)
		{
			Array.Clear(this.extraPool, 0, num);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, ComputeBuffer animBuffer, ComputeBuffer astroBuffer, ComputeBuffer galaxyAstroBuffer)
	{
		if (this.instLength > 0)
		{
			this.material.SetBuffer("_AstroBuffer", astroBuffer);
			this.material.SetBuffer("_GalaxyAstroBuffer", galaxyAstroBuffer);
			base.Render(camPos, camFwd, camCullDot, animBuffer, astroBuffer, galaxyAstroBuffer);
		}
	}
}
