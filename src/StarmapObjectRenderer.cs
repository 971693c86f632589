/*
 * Holds star-map draw settings for one model. Its model id, proto and description are borrowed
 * from a paired SpaceObjectRenderer, so those properties throw a NullReferenceException while
 * relatedRenderer is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;


public class StarmapObjectRenderer
{
    public StarmapGPUInstancingManager manager;
    public SpaceObjectRenderer relatedRenderer;
    public BatchRenderer batchRenderer;
    public int observeLevel;
    public ComputeBuffer argBuffer;
    public int argOffset;
    public static string csKernelName;
    public int csKernelId;
    public uint csThreads;
    public bool disable_culling;

    public int modelId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return relatedRenderer.modelId; }
    }

    public ModelProto modelProto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return relatedRenderer.modelProto; }
    }

    public PrefabDesc objectDesc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        { return relatedRenderer.objectDesc; }
    }

    // The renderer lets its buffers go.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        // Only references are cleared here. After this, modelId, modelProto and objectDesc throw
        // until relatedRenderer is set again.
        this.argBuffer = null;
        this.relatedRenderer = null;
        this.batchRenderer = null;
    }
}
