/*
 * Keeps a growable list of GPU-instanced objects for one model. Each object is a GPUOBJECT record,
 * mirrored into a compute buffer, plus a transform matrix. Either Init overload stores its
 * manager, then shares one setup that picks the material, sizes the pools to 16 and uploads them.
 * Adding, altering and removing instances write the CPU pools and, unless setBuffer is false,
 * re-upload the whole pool. Callers that pass false to batch changes must call SyncInstBuffer
 * themselves. Render binds the instance buffer and issues an indirect draw whose arguments sit at
 * argOffset in a shared argument buffer.
 */
using System.Runtime.CompilerServices;

using Unity.Collections;
using UnityEngine;
using UnityEngine.Rendering;

public class ObjectRenderer
{
    private GPUInstancingManager m_manager;
    private BPGPUInstancingManager m_bpManager;
    private int m_modelId;
    public ModelProto modelProto;
    private PrefabDesc m_objectDesc;
    public bool isPreview;
    public BatchRenderer[] lodBatches;
    public ComputeBuffer instBuffer;
    public ComputeBuffer argBuffer;
    public int argOffset;
    public static string[] csKernelNames;
    public int csKernelId;
    public uint csThreads;
    public GPUOBJECT[] instPool;
    public int instCursor;
    public int instCapacity;
    public int[] instRecycle;
    public int instRecycleCursor;
    public int animBufferPropID;

    public GPUInstancingManager manager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_manager; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_manager = value; }
    }

    public BPGPUInstancingManager bpManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_bpManager; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_bpManager = value; }
    }

    public int modelId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_modelId; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_modelId = value; }
    }

    public PrefabDesc objectDesc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_objectDesc; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        { m_objectDesc = value; }
    }

    // The instances this renderer holds, in the order added (a removed one's place takes the last): their
    // objects, places and matrices. The material and bounds they are drawn with, and the model's index.
    public int instLength;
    public Matrix4x4[] matrixPool;
    public Material material;
    public Bounds bounds;
    public float cullingRadius;

    // The model's index, under the names the renderers log it by.
    public int modelIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_modelId; }
    }

    public int objectId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return m_modelId; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(GPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
    {
        // Only the manager matching this overload is set; bpManager keeps whatever value it
        // already had.
        this.manager = _manager;
        this.InitRenderer(_modelId, _objectDesc, _argBuffer, _argOffset, replaceMat);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(BPGPUInstancingManager _manager, int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
    {
        this.bpManager = _manager;
        this.InitRenderer(_modelId, _objectDesc, _argBuffer, _argOffset, replaceMat);
    }

    private void InitRenderer(int _modelId, PrefabDesc _objectDesc, ComputeBuffer _argBuffer, int _argOffset, Material replaceMat)
    {
        this.modelId = _modelId;
        this.objectDesc = _objectDesc;
        this.argBuffer = _argBuffer;
        this.argOffset = _argOffset;
        // A supplied replacement material is used as is; otherwise a new Material is created for
        // this renderer.
        this.material = replaceMat ?? new Material((Shader)null);
        this.instLength = 0;
        this.instCapacity = 0;
        // On a second Init, SetInstCapacity releases the previous GPU buffer. The arrays keep up
        // to 16 old entries even though instLength restarts at 0.
        this.SetInstCapacity(16);
        this.SyncInstBuffer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Free()
    {
        // After Free, Render does nothing because instLength is 0. Init must run again before
        // AddInst, because a capacity of 0 doubles to 0.
        if (this.instBuffer != null)
        {
            this.instBuffer.Release();
            this.instBuffer = null;
        }
        this.instPool = null;
        this.matrixPool = null;
        this.instLength = 0;
        this.instCapacity = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetInstCapacity(int newCapacity)
    {
        // Array.Resize keeps the existing entries up to the new size and creates the array when it
        // is null.
        System.Array.Resize<GPUOBJECT>(ref this.instPool, newCapacity);
        System.Array.Resize<Matrix4x4>(ref this.matrixPool, newCapacity);
        if (this.instBuffer != null)
        {
            this.instBuffer.Release();
        }
        // The new buffer starts without instance data, so after growth the GPU copy is blank until
        // SyncInstBuffer runs.
        this.instBuffer = new ComputeBuffer(newCapacity, GPUOBJECT.dataLen);
        this.instCapacity = newCapacity;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SyncInstBuffer()
    {
        // The whole capacity is uploaded, not just instLength entries. The tail past instLength is
        // zeroed by RemoveInst and Clear.
        this.instBuffer.SetData(this.instPool, 0, 0, this.instCapacity);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int AddInst(int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        if (this.instLength == this.instCapacity)
        {
            // Capacity doubles when full. For example, adding a 17th instance at capacity 16 grows
            // every pool and the buffer to 32.
            this.SetInstCapacity(this.instCapacity * 2);
        }
        this.SetInst(this.instLength, objId, pos, rot);
        if (setBuffer)
        {
            this.SyncInstBuffer();
        }
        // Returns the slot index before incrementing, so the first instance gets 0. RemoveInst can
        // later move an instance to another index.
        return this.instLength++;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int AddInst(int objId, Vector3 pos, Quaternion rot, uint state, bool setBuffer = true)
    {
        return this.AddInst(objId, pos, rot, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void AlterInst(int index, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        // The index is not checked against instLength. It must name a live instance, or the write
        // lands in a slot that is not counted.
        this.SetInst(index, objId, pos, rot);
        if (setBuffer)
        {
            this.SyncInstBuffer();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void AlterInst(int index, int objId, Vector3 pos, Quaternion rot, uint state, bool setBuffer = true)
    {
        this.AlterInst(index, objId, pos, rot, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlterInst(int index, int objId, Vector3 pos, bool setBuffer = true)
    {
        // Position-only update: the rotation stored in the pool is rebuilt into a Quaternion so
        // the instance keeps its orientation.
        GPUOBJECT inst = this.instPool[index];
        this.AlterInst(index, objId, pos, new Quaternion(inst.rotx, inst.roty, inst.rotz, inst.rotw), setBuffer);
    }

    private void SetInst(int index, int objId, Vector3 pos, Quaternion rot)
    {
        this.instPool[index] = new GPUOBJECT { objId = (uint)objId, posx = pos.x, posy = pos.y, posz = pos.z, rotx = rot.x, roty = rot.y, rotz = rot.z, rotw = rot.w };
        // The matrix is written together with the GPU record so both pools describe the same
        // transform, with scale fixed at one.
        this.matrixPool[index].SetTRS(pos, rot, Vector3.one);
    }

    // The last instance takes the removed one's place.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void RemoveInst(int id, bool setBuffer = true)
    {
        if (id < 0 || id >= this.instLength)
        {
            // Indices outside 0..instLength-1 are ignored without error.
            return;
        }
        this.instLength--;
        // Example: with 3 instances, removing id 0 copies the record at index 2 into slot 0 and
        // leaves instLength at 2. A caller holding index 2 must switch to 0.
        this.instPool[id] = this.instPool[this.instLength];
        this.matrixPool[id] = this.matrixPool[this.instLength];
        this.instPool[this.instLength] = default(GPUOBJECT);
        this.matrixPool[this.instLength] = default(Matrix4x4);
        if (setBuffer)
        {
            this.SyncInstBuffer();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Clear()
    {
        // Zeroes only the used slots. Capacity and the GPU buffer stay as they are, and the GPU
        // copy keeps the old records until the next SyncInstBuffer.
        if (this.instLength > 0)
        {
            System.Array.Clear(this.instPool, 0, this.instLength);
            System.Array.Clear(this.matrixPool, 0, this.instLength);
        }
        this.instLength = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Render(Vector3 camPos, Vector3 camFwd, float camCullDot, float planetRadius, float cullingRadius, ComputeBuffer animBuffer)
    {
        // Nothing is drawn while the list is empty. The buffer is bound again on every call
        // because SetInstCapacity may have replaced instBuffer.
        if (this.instLength > 0)
        {
            this.material.SetBuffer("_InstBuffer", this.instBuffer);
            Graphics.DrawMeshInstancedIndirect(null, 0, this.material, this.bounds, this.argBuffer, this.argOffset);
        }
    }
}
