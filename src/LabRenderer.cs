/*
 * Renderer for lab models that wraps the base ObjectRenderer with logging. Add, alter, remove,
 * clear and render pass through to the base after writing log lines. Init, Free, SetInstCapacity
 * and SyncInstBuffer only log and do not call the base, so no pool or buffer setup or upload
 * happens through them. _object_exist and the state checks read a state word whose low 4 bits are
 * compared with the object id.
 */
using PRocess;
using System.Runtime.CompilerServices;
using UnityEngine;

public class LabRenderer : ObjectRenderer
{
	public ComputeBuffer stateBuffer;
	/// <summary>
	/// Read by _object_exist, so it must be non-null and at least instCapacity long before that
	/// call.
	/// </summary>
	public uint[] statePool;
	public bool isPrebuild;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Init(GPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
	{
		Loader.Log($"LabRenderer Init with GPU {_modelId}");

	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Init(BPGPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
	{
		Loader.Log($"LabRenderer Init with BP {_modelId}");
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Free()
	{
		Loader.Log($"LabRenderer FREE {objectId}");
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetInstCapacity(int newCapacity)
	{
		Loader.Log($"LabRenderer SetInstCapacity {newCapacity} {objectId}");
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SyncInstBuffer()
	{
		Loader.Log($"LabRenderer SyncInstBuffer {objectId}");
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool _object_exist(int objId)
	{
		// Scans every capacity slot, live or not. A slot matches when its low 4 bits equal objId
		// and the bits above them are non-zero. Example: state 0x35 has low bits 5 and upper value
		// 3, so it matches objId 5; an objId above 15 can never match.
		int len = instCapacity;
		for (int i = 0; i < len; i++)
		{
			if (((int)(statePool[i] & 15u) == objId) && ((statePool[i] >> 4) != 0u))
			{
				return true;
			}
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int AddInst(int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		// An objId of 0 gets its own log line; either way the call goes to the base unchanged.
		if (objId == 0)
		{
			Loader.Log($"AddInst with ObjId 0 {objectId}");
		}
		else
		{
			Loader.Log($"AddInst {objId} {objectId}");
		}
		return base.AddInst(objId, pos, rot, setBuffer);
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int AddInst(int objId, Vector3 pos, Quaternion rot, uint state, bool setBuffer = true)
	{
		// These branches only log whether the state is zero, or whether its low 4 bits match
		// objId. The call proceeds the same in every case.
		if (state == 0)
		{
			Loader.Log($"AddInst with 0 state {objectId}");
		}
		else if (((int)(state & 15u) == objId))
		{
			Loader.Log($"AddInst {objId} {objectId} {state}");
		}
		else
		{
			Loader.Log($"AddInst {objId} {objectId} {state&15u} !present");
		}
		// Any objId under 100 other than 5, 6, 9, 10, 15, 16 and 18 writes five error lines
		// (objId, low state bits, objectId, modelIndex, pos), but the instance is still added.
		// Example: 7 is reported, while 120 and 5 are not.
		if (objId != 5 && objId != 6 && objId != 9 && objId != 10 && objId != 15 && objId != 16 && objId != 18 && objId < 100)
		{
			Debug.LogError(objId);
			Debug.LogError(state & 15u);
			Debug.LogError(objectId);
			Debug.LogError(modelIndex);
			Debug.LogError(pos);
		}
		return base.AddInst(objId, pos, rot, state, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void AlterInst(int index, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
	{
		Loader.Log($"AlterInst {objId} {index} {objectId}");
		base.AlterInst(index, objId, pos, rot, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void AlterInst(int index, int objId, Vector3 pos, Quaternion rot, uint state, bool setBuffer = true)
	{
		// Same id check as the state AddInst, run before the base alter.
		if (objId != 5 && objId != 6 && objId != 9 && objId != 10 && objId != 15 && objId != 16 && objId != 18 && objId < 100)
		{
			Debug.LogError(objId);
			Debug.LogError(state & 15u);
			Debug.LogError(objectId);
			Debug.LogError(modelIndex);
			Debug.LogError(pos);
		}
		Loader.Log($"AlterInst {objId} {index} {state} {objectId}");
		base.AlterInst(index, objId, pos, rot, state, setBuffer);
    }


	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void RemoveInst(int id, bool setBuffer = true)
	{
		Loader.Log($"RemoveInst {objectId}");
		base.RemoveInst(id, setBuffer);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Clear()
	{
		Loader.Log($"LabRenderer.Clear {objectId}");
		base.Clear();
		
	}

	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, float planetRadius, float cullingRadius, ComputeBuffer animBuffer)
	{
		base.Render(camPos, camFwd, camCullDot, planetRadius, cullingRadius, animBuffer);
	}

}
