/*
 * Holds the planet-side GPU instancing state: per model index, a renderer for placed objects and
 * one for prebuilds. Alongside them are LOD and type tables of the same length, and one
 * indirect-argument buffer in which each model owns kModelArgLength uints. Init must run first,
 * since it allocates every array and the argument buffer. RefreshFactoryModels then fills the
 * object renderers from a factory, and the Add, Remove and Alter methods route single changes to
 * the renderer at a model index. Render draws behind the flags that LateUpdate turns back on, and
 * Free releases the renderers and the argument buffer.
 */
using PRocess;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public partial class GPUInstancingManager
{
    /// <summary>
    /// One buffer serves all models: model m's arguments start at uint m * kModelArgLength, e.g.
    /// model 12 at 1200.
    /// </summary>
    public ComputeBuffer argBuffer;

    public uint[] _tmpArgArray;

    // The property block of the alpha (preview) draws: the builder points set on it wait there until uploaded.
    public GPUIPropertyBlock alphaMatpb = new GPUIPropertyBlock();
	
	/// <summary>
	/// Size of each model's slot in argBuffer, counted in uints.
	/// </summary>
	public const int kModelArgLength = 100;

    private int _rendererArrayLength;

    /// <summary>
    /// LOD level count per model index, which AlterModel uses to find the extra LOD renderers.
    /// </summary>
    public int[] lodCounts;

    public int[] rendererTypes;

    public EObjectType[] objectTypes;

    public PrefabDesc[] prefabDescs;

    /// <summary>
    /// Indexed by model index. A null entry means no renderer exists for that model, and every loop
    /// here skips it.
    /// </summary>
    public ObjectRenderer[] objectRenderers;

    /// <summary>
    /// Indexed by model index; the ghost methods address the renderer at modelIndex + 1 in this
    /// array.
    /// </summary>
    public ObjectRenderer[] prebuildRenderers;

    public int[] objRendererRefreshPool;

    public int objRendererRefreshCursor;

    public int objRendererRefreshCapacity;

    public bool renderEntity;

    public bool renderCraft;

    public bool renderVegetable;

    public bool renderVein;

    public bool renderPrebuild;

    public bool renderEnemy;

    /// <summary>
    /// When set, overrides the local planet for activePlanet and activeFactory.
    /// </summary>
    public PlanetData specifyPlanet;

    // The animation states the renderers read, and the switches of the trace log and the shadow pass.
    public ComputeBuffer animBuffer;

    public bool loghang;

    public bool loghangtrace;

    public bool renderShadowcaster;

    /// <summary>
    /// The setter clamps to at least 1, so 0 or -5 become 1.
    /// </summary>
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

    public PlanetData activePlanet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (this.specifyPlanet != null)
            {
                return this.specifyPlanet;
            }
            return GameMain.localPlanet;
        }
    }

    public PlanetFactory activeFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Logs on every read. Without a specified planet it yields null when there is no local
            // planet.
            if (this.specifyPlanet != null)
            {
                Loader.Log($"active planet {specifyPlanet.factory}");
                return this.specifyPlanet.factory;
            }
            Loader.Log($"game planet {GameMain.localPlanet?.factory}");
            return GameMain.localPlanet?.factory;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init()
    {
        // renderPrebuild is not set here, so prebuilds draw only once LateUpdate has set it.
        // renderShadowcaster is not set here either.
        this.renderEntity = true;
        this.renderCraft = true;
        this.renderVegetable = true;
        this.renderVein = true;
        this.rendererArrayLength = 6000;
        this.lodCounts = new int[this.rendererArrayLength];
        this.rendererTypes = new int[this.rendererArrayLength];
        this.objectTypes = new EObjectType[this.rendererArrayLength];
        this.prefabDescs = new PrefabDesc[this.rendererArrayLength];
        this.objectRenderers = new ObjectRenderer[this.rendererArrayLength];
        this.prebuildRenderers = new ObjectRenderer[this.rendererArrayLength];
        this._tmpArgArray = new uint[GPUInstancingManager.kModelArgLength];
        // 6000 models × 100 uints gives 600,000 entries of 4 bytes each.
        this.argBuffer = new ComputeBuffer(this.rendererArrayLength * GPUInstancingManager.kModelArgLength, 4, ComputeBufferType.IndirectArguments);
    }

    // The renderers take the buildings of the factory as they are now: one instance each (its entity id, place
    // and rotation) in the renderer of its item's model, made the first time a model is met.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshFactoryModels(PlanetFactory factory)
    {
        // Every existing renderer is emptied first, so a null factory leaves all of them with no
        // instances.
        for (int i = 0; i < this.objectRenderers.Length; i++)
        {
            if (this.objectRenderers[i] != null)
            {
                this.objectRenderers[i].Clear();
            }
        }
        if (factory != null)
        {
            // Entity ids start at 1, and a slot whose stored id differs from its index is skipped.
            for (int id = 1; id < factory.entityCursor; id++)
            {
                EntityData entity = factory.entityPool[id];
                ItemProto item = (entity.id == id) ? LDB.items.Select(entity.protoId) : null;
                if (item == null || item.prefabDesc == null)
                {
                    continue;
                }
                int modelIndex = item.prefabDesc.modelIndex;
                if (this.objectRenderers[modelIndex] == null)
                {
                    // Only the first entity of each model records the prefab and LOD count and
                    // creates the renderer, with its argument slot at modelIndex *
                    // kModelArgLength. LOD renderers are not created here.
                    this.prefabDescs[modelIndex] = item.prefabDesc;
                    this.lodCounts[modelIndex] = item.prefabDesc.lodCount;
                    this.objectRenderers[modelIndex] = new ObjectRenderer();
                    this.objectRenderers[modelIndex].Init(this, modelIndex, item.prefabDesc, this.argBuffer, modelIndex * GPUInstancingManager.kModelArgLength, null);
                }
                // setBuffer false defers the upload, so each renderer syncs once in the loop below
                // instead of once per entity.
                this.objectRenderers[modelIndex].AddInst(id, entity.pos, entity.rot, false);
            }
        }
        for (int i = 0; i < this.objectRenderers.Length; i++)
        {
            if (this.objectRenderers[i] != null)
            {
                this.objectRenderers[i].SyncInstBuffer();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        // Renderers are freed and both arrays dropped, then argBuffer is released. The LOD and
        // type tables stay, but Init must run again before further use because the renderer arrays
        // and argBuffer are now null.
        if (this.objectRenderers != null)
        {
            for (int i = 0; i < this.objectRenderers.Length; i++)
            {
                ObjectRenderer objectRenderer = this.objectRenderers[i];
                if (objectRenderer != null)
                {
                    objectRenderer.Free();
                }
            }
            this.objectRenderers = null;
        }
        if (this.prebuildRenderers != null)
        {
            for (int j = 0; j < this.prebuildRenderers.Length; j++)
            {
                ObjectRenderer prebuildRenderer = this.prebuildRenderers[j];
                if (prebuildRenderer != null)
                {
                    prebuildRenderer.Free();
                }
            }
            this.prebuildRenderers = null;
        }
        this.objRendererRefreshPool = null;
        if (this.argBuffer != null)
        {
            this.argBuffer.Release();
            this.argBuffer = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
        // Loops over the fixed 6000 entries that Init allocates, so Init must have run. Prefab
        // descriptors and renderers are left in place.
        for (int i = 0; i < 6000; i++)
        {
            this.lodCounts[i] = 0;
            this.rendererTypes[i] = 0;
            this.objectTypes[i] = EObjectType.None;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectRenderer GetObjectRenderer(int modelIndex)
    {
        return this.objectRenderers[modelIndex];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectRenderer GetPrebuildRenderer(int modelIndex)
    {
        // Logs a full stack trace on every call.
        Loader.Log($"get prebuild render with  {modelIndex} {Environment.StackTrace}");
        return this.prebuildRenderers[modelIndex];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int AddModel(int modelIndex, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        Loader.Log("place with gpu");
        // The renderer must already exist at modelIndex. The returned value is the instance index
        // to pass to RemoveModel and AlterModel.
        return this.objectRenderers[modelIndex].AddInst(objId, pos, rot, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int AddPrebuildModel(int modelIndex, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        return this.prebuildRenderers[modelIndex].AddInst(objId, pos, rot, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveObjectModelUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveModel(int modelIndex, int modelId, bool setBuffer = true)
    {
        this.objectRenderers[modelIndex].RemoveInst(modelId, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemovePrebuildModel(int modelIndex, int modelId, bool setBuffer = true)
    {
        this.prebuildRenderers[modelIndex].RemoveInst(modelId, setBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetObjRefreshCapacity(int newCapacity)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlterModel(int modelIndex, int modelId, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        this.objectRenderers[modelIndex].AlterInst(modelId, objId, pos, rot, setBuffer);
        // For LOD prefabs, the culling radius becomes the distance from the coordinate origin plus
        // the first LOD mesh's bounds radius. Example: pos magnitude 200 and radius 5 give 205.
        if (this.prefabDescs[modelIndex].lodCount > 0)
        {
            this.objectRenderers[modelIndex].cullingRadius = pos.magnitude + this.prefabDescs[modelIndex].lodMesh[0].bounds.radius;
        }
        // Extra LOD levels live at the prefab's modelIndex + 1 to + (lodCount - 1) and are moved
        // at the same instance index. Example: lodCount 3 with prefab modelIndex 40 also moves
        // renderers 41 and 42.
        if (this.lodCounts[modelIndex] > 1)
        {
            for (int i = 0; i < this.lodCounts[modelIndex] - 1; i++)
            {
                this.objectRenderers[this.prefabDescs[modelIndex].modelIndex + i + 1].AlterInst(modelId, objId, pos, rot, setBuffer);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlterModel(int modelIndex, int modelId, int objId, Vector3 pos, bool setBuffer = true)
    {
		Loader.Log("MODEL ALTER, POS ONLY, this model has no other params so it seems");
        // Position-only variant: the same culling-radius and LOD steps, with no rotation passed to
        // AlterInst.
        this.objectRenderers[modelIndex].AlterInst(modelId, objId, pos, setBuffer);
        if (this.prefabDescs[modelIndex].lodCount > 0)
        {
            this.objectRenderers[modelIndex].cullingRadius = pos.magnitude + this.prefabDescs[modelIndex].lodMesh[0].bounds.radius;
        }
        if (this.lodCounts[modelIndex] > 1)
        {
            for (int i = 0; i < this.lodCounts[modelIndex] - 1; i++)
            {
                this.objectRenderers[this.prefabDescs[modelIndex].modelIndex + i + 1].AlterInst(modelId, objId, pos, setBuffer);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlterPrebuildModel(int modelIndex, int modelId, int objId, Vector3 pos, Quaternion rot, bool setBuffer = true)
    {
        Loader.Log("PRE MODEL ALTER");
        this.prebuildRenderers[modelIndex].AlterInst(modelId, objId, pos, rot, setBuffer);
        // The radius update needs prebuild LOD meshes, and prebuilds get no copying to LOD
        // renderers.
        if (this.prefabDescs[modelIndex].lodCount > 0 && this.prefabDescs[modelIndex].lodMeshPrebuild != null)
        {
            this.prebuildRenderers[modelIndex].cullingRadius = pos.magnitude + this.prefabDescs[modelIndex].lodMeshPrebuild[0].bounds.radius;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlterPrebuildModelGhost(int modelIndex, int modelId, int objId, Vector3 pos, Quaternion rot)
    {
        // Ghost instances use the renderer one model index above, while the culling data still
        // comes from the prefab at modelIndex.
        this.prebuildRenderers[modelIndex + 1].AlterInst(modelId, objId, pos, rot, true);
        if (this.prefabDescs[modelIndex].lodCount > 0 && this.prefabDescs[modelIndex].lodMeshPrebuild != null)
        {
            this.prebuildRenderers[modelIndex + 1].cullingRadius = pos.magnitude + this.prefabDescs[modelIndex].lodMeshPrebuild[0].bounds.radius;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RevertPrebuildModelGhost(int modelIndex, int modelId, int objId, Vector3 pos, Quaternion rot)
    {
        // First moves the ghost to pos and uploads, then sets it to the origin without uploading.
        // The GPU therefore keeps pos until a later sync uploads the zeroed position.
        this.prebuildRenderers[modelIndex + 1].AlterInst(modelId, objId, pos, rot, true);
        this.prebuildRenderers[modelIndex + 1].AlterInst(modelId, objId, Vector3.zero, rot, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SyncAllGPUBuffer()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        // Turns the five draw flags back on, renderPrebuild included; renderEnemy and
        // renderShadowcaster are untouched.
        this.renderEntity = true;
        this.renderCraft = true;
        this.renderVegetable = true;
        this.renderVein = true;
        this.renderPrebuild = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Render()
    {
        if (loghangtrace)
        {
            Loader.Log($"gpu manager render {Environment.StackTrace}");
        }
        // Its x component is passed to each renderer as camCullDot.
        Vector2 mainViewMaskRadius = GameMain.data.mainPlayer.mainViewMaskRadius;
        // activePlanet must be non-null here, since its radius is read for every object renderer.
        if (this.renderCraft)
        {
            // The plane from the cursor's 3D coordinate supplies the camera values. Its negated
            // normal is camPos, and the same vector passed through ToVec2buf is camFwd.
            VFInput._cursor.Get3dCoord(out Plane plane);

			foreach (ObjectRenderer objectRenderer in this.objectRenderers)
			{
                if (objectRenderer == null)
                    continue;
                if (loghang)
                    Loader.Log($"BP Manager patch render, inside check {objectRenderer.cullingRadius}");
                objectRenderer.Render(-plane.normal, (-plane.normal).ToVec2buf(), mainViewMaskRadius.x, this.activePlanet.realRadius, objectRenderer.cullingRadius, this.animBuffer);
            }
        }
        if (this.renderPrebuild)
        {
            foreach (ObjectRenderer objectRenderer in this.prebuildRenderers)
            {
                if (objectRenderer == null)
                    continue;
                // Bounds centred on the planet span 4 radii plus 100 on each axis, so radius 200
                // gives 900. The culling radius passed below is the planet's maximum height plus
                // 1.
                objectRenderer.bounds = new Bounds(this.activePlanet.uPosition, new Vector3(this.activePlanet.realRadius * 4f + 100f, this.activePlanet.realRadius * 4f + 100f, this.activePlanet.realRadius * 4f + 100f));
                objectRenderer.Render(GameMain.mainPlayer.position, (GameMain.mainPlayer.position - this.activePlanet.uPosition).normalized, mainViewMaskRadius.x, this.activePlanet.realRadius, this.activePlanet.aux.maxHeight + 1f, this.animBuffer);
            }
        }
        if (renderShadowcaster)
        {
            // The argument offset is in bytes: kModelArgLength × 4 = 400 bytes, the start of model
            // index 1's slot.
            Graphics.DrawProceduralIndirectNow(MeshTopology.Triangles, this.argBuffer, GPUInstancingManager.kModelArgLength * 4);
        }
    }
}
