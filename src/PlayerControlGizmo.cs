/*
 * Per-player holder for helper gizmos: mouse-over highlights, mining and prebuild markers,
 * navigation lines, logistics pairing lines, bomb targeting, plant previews and order markers.
 * Each gizmo is a field kept beside the ids or keys it relates to. It is a plain class, not a
 * MonoBehaviour, so Unity never calls GameTick, AfterMechaGameTick or OnOutlineDraw by itself; the
 * owning code must call them. No field has an initializer, so every gizmo, array and list starts
 * null and every id starts at 0 until code fills it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlayerControlGizmo
    {
    	
    	public int plantRemovalGizmoPoolLength
    	{
    		[MethodImpl(MethodImplOptions.NoInlining)]
    		get
    		{
    			throw null;
    		}
    	}
    
    	/// <summary>
    	/// This short form has no astroId or portId parameter and defaults clusterId and formId to
    	/// 0, so a caller that passes only a type and id gets zero for both.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void SetMouseOverTarget(EObjectType tarType, int tarId, int clusterId = 0, int formId = 0)
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// This form takes every id, including the astroId and portId the short form lacks, and has
    	/// no defaults.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void SetMouseOverTarget(EObjectType tarType, int astroId, int tarId, int clusterId, int formId, int portId)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow_Prebuild(PrefabDesc pdesc, Vector3 pos, Quaternion rot, int modelId, AnimData anim)
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// The ref AnimData overloads differ only in their ids: this one takes astroId, the next
    	/// adds modelId, and the one after adds objId.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow(PrefabDesc pdesc, int astroId, Vector3 pos, Quaternion rot, ref AnimData anim)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow(PrefabDesc pdesc, int astroId, Vector3 pos, Quaternion rot, int modelId, ref AnimData anim)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow(PrefabDesc pdesc, int astroId, Vector3 pos, Quaternion rot, int modelId, int objId, ref AnimData anim)
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// The only overload that takes an explicit scale; it has no AnimData parameter.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow(PrefabDesc pdesc, Vector3 pos, Quaternion rot, Vector3 scl)
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// Takes two poses plus t1 and t2, along with AnimData by ref.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DrawLocalOutlineMeshNow(PrefabDesc pdesc, Vector3 pos, Quaternion rot, Vector3 pos2, Quaternion rot2, float t1, float t2, ref AnimData anim)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DetermineOutlineDrawing()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void OnOutlineDraw()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void SetMiningTarget(EObjectType tarType, int tarId)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AlterMiningPercent(float percent)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void SetPrebuildTarget(bool enable, Vector3 pos)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AddOrderGizmo(OrderNode order)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void SetPlantPreviewGizmo(ModelPreview preview)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AddPlantRemovalGizmo(ModelPreview mp)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DisablePlantRemovalModel(int idx)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void DestroyAllPlantModelGizmos()
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// Takes a local rpos and rrot with an onGround flag; the overload below takes a VectorLF3
    	/// upos and urot with no flag. Both take radius and selfDestoryTime.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AddBombTargetGizmo(bool onGround, Vector3 rpos, Quaternion rrot, float radius, float selfDestoryTime)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AddBombTargetGizmo(VectorLF3 upos, Quaternion urot, float radius, float selfDestoryTime)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void GameTick()
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void AfterMechaGameTick()
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// Returns a bool and also sets effectPairingCount and needRefreshPairLine through out
    	/// parameters, which C# requires to be assigned on every normal return.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public bool DeterminDesignatedEffectPairingCount(int begin, int end, StationComponent interstellarStation0, StationComponent interstellarStation1, out int effectPairingCount, out bool needRefreshPairLine)
    	{
    		throw null;
    	}
    
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public void RefreshDispenserPairing(int dispenserId)
    	{
    		throw null;
    	}
    
    	/// <summary>
    	/// Plain public fields: the owning code must set player, playerController and playerTrans,
    	/// since nothing here assigns them.
    	/// </summary>
    	public Player player;
    
    	public PlayerController playerController;
    
    	public Transform playerTrans;
    
    	public EnemyData testEnemy;
    
    	public AnimData anim;
    
    	public CircleGizmo mouseOverTargetGizmo;
    
    	public BoxGizmo mouseOverBuildingGizmo;
    
    	public BuildingGizmo mouseOverMinerGizmo;
    
    	public EObjectType mouseOverTargetType;
    
    	public int mouseOverTargetAstroId;
    
    	public int mouseOverTargetId;
    
    	public int mouseOverEnemyClusterId;
    
    	public int mouseOverEnemyFormId;
    
    	public int mouseOverEnemyPortId;
    
    	public LineGizmo naviIndicatorGizmo;
    
    	public LineGizmo naviIndicatorGizmoStarmap;
    
    	public int localAstroIdBuffer;
    
    	public LogisticsPairGizmo controlPanelInterstellarPairingConvergenceGizmo;

    	public LogisticsPairGizmo controlPanelInterstellarPairingStarmapGizmo;

    	/// <summary>
    	/// The interstellar and intraplanetary groups each keep a long key, an info array and a
    	/// count. The dispenser group keeps one info and a bool in place of an array and count.
    	/// </summary>
    	public long interstellarPairingKey;

    	public LogisticsGizmoPairingInfo[] interstellarPairingInfos;

    	public int interstellarPairingCount;

    	public long intraplanetaryPairingKey;

    	public LogisticsGizmoPairingInfo[] intraplanetaryPairingInfos;

    	public int intraplanetaryPairingCount;

    	public LogisticsPairGizmo controlPanelDispenserPairingGizmo;

    	public long dispenserPairingKey;

    	public LogisticsGizmoPairingInfo dispenserPairingInfo;

    	public bool isDispenserPairingExist;

    	/// <summary>
    	/// These height offsets are consts, so their values are copied into every reader at build
    	/// time, and changing one means rebuilding those readers.
    	/// </summary>
    	public const int kInterstellarStationHeightOffset = 33;

    	public const int kDispenserHeightOffset = 2;

    	public const int kIntraplanetaryStationHeightOffset = 24;

    	public const int kMiningStationHeightOffset = 14;

    	public BombCurveGizmo bombCurveGizmo;

    	public BombTargetGizmo bombTargetGizmo;

    	public ModelGizmo plantPreviewGizmo;

    	public int plantPreviewModelId;

    	/// <summary>
    	/// Starts null, like every list and gizmo here, and sits beside plantRemovalGizmoCursor, a
    	/// separate int field.
    	/// </summary>
    	public List<ModelGizmo> plantRemovalGizmos;

    	public int plantRemovalGizmoCursor;

    	public GPUInstancingManager gpuiManager;

    	public Vector3 _tmp_outline_local_pos;

    	public int _tmp_outline_local_objcnt;

    	public CircleGizmo miningTargetGizmo;

    	public EObjectType miningTargetType;

    	public int miningTargetId;

    	public CircleGizmo prebuildTargetGizmo;

    	/// <summary>
    	/// Holds GizmoBase entries added through AddOrderGizmo; null until code creates the list.
    	/// </summary>
    	public List<GizmoBase> orderGizmos;
    }
