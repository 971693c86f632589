/*
 * Gives each vegetation instance a scale, kept in scalePool and uploaded to scaleBuffer next to
 * the base pools. Render binds the scales as _ScaleBuffer and the animation buffer as _AnimPool.
 * Both Init overloads, one per manager type, do the same setup after the base Init: size the scale
 * pool to the current capacity, fill it with Vector3.one and sync. Growth, removal and clearing
 * keep the scale pool in step with the base pools.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class VegeRenderer : ObjectRenderer
{
	public ComputeBuffer scaleBuffer;

	public Vector3[] scalePool;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Init(GPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
	{
		base.Init(_manager, _modelId, _objectDesc, _argBuffer, _argOffset, replaceMat);
		int instCapacity = this.instCapacity;
		this.scalePool = new Vector3[instCapacity];
		// 12 bytes per element, one Vector3.
		this.scaleBuffer = new ComputeBuffer(instCapacity, 12);
		// Every slot starts at scale one, so instances placed without setting a scale still draw
		// at full size.
		for (int i = 0; i < this.scalePool.Length; i++)
		{
			this.scalePool[i] = Vector3.one;
		}
		this.SyncInstBuffer();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Init(BPGPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
	{
		base.Init(_manager, _modelId, _objectDesc, _argBuffer, _argOffset, replaceMat);
		int instCapacity = this.instCapacity;
		this.scalePool = new Vector3[instCapacity];
		this.scaleBuffer = new ComputeBuffer(instCapacity, 12);
		for (int i = 0; i < this.scalePool.Length; i++)
		{
			this.scalePool[i] = Vector3.one;
		}
		this.SyncInstBuffer();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Free()
	{
		base.Free();
		if (this.scaleBuffer != null)
		{
			this.scaleBuffer.Release();
			this.scaleBuffer = null;
		}
		this.scalePool = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetInstCapacity(int newCapacity)
	{
		base.SetInstCapacity(newCapacity);
		// Slots added by Array.Resize hold a zero vector until AddInst, with setBuffer true, sets
		// them to one. Example: growing 32 to 64 leaves slots 32 to 63 at zero.
		Array.Resize<Vector3>(ref this.scalePool, newCapacity);
		if (this.scaleBuffer != null)
		{
			this.scaleBuffer.Release();
		}
		this.scaleBuffer = new ComputeBuffer(newCapacity, 12);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SyncInstBuffer()
	{
		base.SyncInstBuffer();
		// Uploads every capacity slot.
		this.scaleBuffer.SetData(this.scalePool, 0, 0, this.instCapacity);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int AddInst(int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		if (this.instLength == this.instCapacity)
		{
			this.SetInstCapacity(this.instCapacity * 2);
		}
		// With setBuffer false, neither the matrix nor the scale slot is written, so a slot that
		// was cleared or newly grown keeps a zero scale.
		if (setBuffer)
		{
			this.matrixPool[this.instLength].SetTRS(pos, rot, Vector3.one);
			this.scalePool[this.instLength] = Vector3.one;
			this.SyncInstBuffer();
		}
		return this.instLength++;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RemoveInst(int id, bool setBuffer = true)
	{
		base.RemoveInst(id, false);
		// Array.Clear sets the freed slot's scale to the zero vector.
		Array.Clear(this.scalePool, this.instLength, 1);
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
			// Wipes only the slots that were in use, setting them to zero scale; the rest keep
			// their values.
			Array.Clear(this.scalePool, 0, num);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, float planetRadius, float cullingRadius, ComputeBuffer animBuffer)
	{
		if (this.instLength > 0)
		{
			this.material.SetBuffer("_ScaleBuffer", this.scaleBuffer);
			this.material.SetBuffer("_AnimPool", animBuffer);
			base.Render(camPos, camFwd, camCullDot, planetRadius, cullingRadius, animBuffer);
		}
	}
}
