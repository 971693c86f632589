/*
 * Holds the player's tool for placing and removing veins and veges. Mode flags choose planting,
 * removal or neither, and raycast results and removal previews hold what the cursor points at.
 * References to the planet, factory and physics are kept as fields. The sandbox menu fields at the
 * end feed the tool: SetTempSelected puts a vege in hand and turns on plant mode, or clears the
 * hand. SetMonitorOutputCursor writes an item id straight into the player's hand, and
 * ResetVegeMask copies the menu's filter switches into the removal filters. Both selection methods
 * first set activeGeoType to None and veinType to null.
 */
using System.Collections.Generic;

using System.Runtime.CompilerServices;
using UnityEngine;
/// <summary>
/// The overlap buffers, their counts and _tmp_cols are static, so every instance reads and writes
/// the same arrays and counts.
/// </summary>
public class PlayerAction_Plant : PlayerAction { private int ew; private int ey; public bool plantMode; public bool castTerrain; public bool castPlatform; public bool castGround; public UnityEngine.Vector3 castGroundPos; public UnityEngine.Vector3 castGroundPosSnapped; public bool veinRandomRot; public int veinAmount; public bool removalMode; public int castVeinId; public int castVegeId; public int removalCursorType; public int removalCursorSize; public bool veinRemovalFilter; public bool vegeRemovalFilter; public UnityEngine.Vector3 castObjectPos; public System.Collections.Generic.List<ModelPreview> removalPreviews; public System.Collections.Generic.List<int> removalVeinIds; public System.Collections.Generic.List<int> removalVegeIds; public GameData gameData; public PlanetData planet; public PlanetFactory factory; public FactoryModel factoryModel; public NearColliderLogic nearcdLogic; public PlanetPhysics planetPhysics; public PlanetAuxData planetAux; public ModelPreview handPlantPreview; private bool ez; public static UnityEngine.Collider[] _tmp_cols; public static int[] overlap_vein_ids; public static int _overlappedVeinCount; public static int[] overlap_vege_ids; public static int _overlappedVegeCount;
    public int handVeinProtoId { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } [MethodImpl(MethodImplOptions.NoInlining)]  set { } }
    public int handVegeProtoId { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } [MethodImpl(MethodImplOptions.NoInlining)]  set { } }
    public bool active { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } [MethodImpl(MethodImplOptions.NoInlining)]  set { } }
    /// <summary>
    /// Init only passes the player to the base set-up, so planet, factory and the removal lists
    /// keep whatever they held before.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player){ base.Init(_player); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    /// <summary>
    /// SetTempSelected calls this right after SetHandVege, so the vege is already in hand when
    /// plant mode starts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPlantMode(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRemovalMode(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseRemovalMode(){}
    /// <summary>
    /// SetTempSelected calls this when clear is true, and in that case its protoId goes unused.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetNoneMode(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateRaycast(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCollidersForCursor(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFactoryReferences(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UnsetFactoryReferences(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool DetermineActive(){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Open(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Close(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseWithoutResetAxes(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHandVein(int veinProtoId){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetHandVege(int vegeProtoId){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeterminePlantPreview(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckPlantCondition(){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePlantPreviewGizmos(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool ConfirmVeinPlantOperation(bool condition){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool ConfirmVegePlantOperation(bool condition){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlantVeinFinally(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlantVegeFinally(){}
    /// <summary>
    /// Without the last two arguments the search uses objSize 0 and areaSize 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetOverlappedVeinsNonAlloc(UnityEngine.Vector3 pos, float objSize = 0, float areaSize = 10){}
    /// <summary>
    /// Takes the same defaults as the vein search, objSize 0 and areaSize 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetOverlappedVegesNonAlloc(UnityEngine.Vector3 pos, float objSize = 0, float areaSize = 10){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineRemovePreviews(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateRemoveGizmos(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveAction(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EscLogic(){}
    // What the sandbox menu sets: the cursor (0 single, 1 area), the mode, the removal filters, the random
    // rotation of planted veins, the batch size of fast building, instant dismantling, the vein in hand.
    public int cursorType;
    public int mode;
    /// <summary>
    /// These switches reach veinRemovalFilter and vegeRemovalFilter only when ResetVegeMask runs,
    /// so flipping one on its own leaves the current removal filter unchanged.
    /// </summary>
    public bool veinFilterStatus;
    public bool vegeFilterStatus;
    public bool randomRotate;
    public int fastBuildBatchSize;
    public bool instantDismantle;
    /// <summary>
    /// SetMonitorOutputCursor and SetTempSelected both set this to EGeoType.None and clear
    /// veinType, so after either call no vein kind stays selected.
    /// </summary>
    public EGeoType activeGeoType;
    public VeinProto veinType;
    public ActionStatus actionLevelLimit;
    public int actionLevelLimitObj;
    public object nearestAreaObj;
    // Puts the monitor (a building that reads the belt it stands on) in the player's hand, to build.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMonitorOutputCursor(int protoId){ this.activeGeoType = EGeoType.None; this.veinType = null; this.player.inhandItemId = protoId; }
    // Puts a vege kind in hand, or clears the hand.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTempSelected(int protoId, bool clear){ this.activeGeoType = EGeoType.None; this.veinType = null; if (clear) { this.SetNoneMode(); } else { this.SetHandVege(protoId); this.SetPlantMode(); } }
    // The removal filters follow the menu's switches.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetVegeMask(){ this.veinRemovalFilter = this.veinFilterStatus; this.vegeRemovalFilter = this.vegeFilterStatus; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerAction_Plant(){}
    /// <summary>
    /// The static constructor body is empty, so _tmp_cols and the overlap arrays stay null and both
    /// counts stay 0 until code assigns them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static PlayerAction_Plant(){}
}
