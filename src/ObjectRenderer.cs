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
}
