/*
 * Runs the mecha appearance editor: it holds the appearance being edited, the armor built from it,
 * the brushes, the transform gizmos and the material panels, and drives them each frame. Opening
 * builds a default appearance and its armor, opens the title, save and load groups and picks the
 * SelectVoxel brush. Closing drops the appearance and sets the brush to None. Whenever the
 * appearance is replaced, the armor is rebuilt from its mechaArmorInit, the property summaries are
 * recalculated and the title group is told. In sandbox mode an applied appearance goes straight to
 * the mecha; otherwise it costs silk items and level through a confirmation box, and mechaDIY
 * keeps the baseline for the next cost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System;
using System.Collections;

public partial class UIMechaEditor : ManualBehaviour
{
    // state
    public static bool isOpened = false;

    // common
    [SerializeField] public GameObject editorScene;
    /// <summary>
    /// Its targetCamera turns the mouse position into the ray that UpdateInput stores in input each
    /// frame.
    /// </summary>
    [SerializeField] public MechaEditorCamera cameraController;
    /// <summary>
    /// Per-frame input and hover state: UpdateInput and UpdateBeforeBrushes fill it, and the gizmo
    /// handlers and MarkUsedInHistory read it.
    /// </summary>
    [SerializeField] public UIMechaEditorInput input;
    
    // ui
    [Header("UIs")]
    [SerializeField] public RawImage screenImage;

    /// <summary>
    /// SetLeftScrollTop and EnsureGroupBottomInViewport move this panel's content, and the colour
    /// picker maps its screen position through this panel's transform.
    /// </summary>
    [SerializeField] public ScrollRect leftPanelScrollRect;
    [SerializeField] public RectTransform leftPanelContentRect;
    [SerializeField] public Image leftPanelScrollBar;
    [SerializeField] public Text titleText;

    [SerializeField] public UIMechaTitleGroup titleGroup;
    [SerializeField] public UIMechaPartGroup partGroup;
    [SerializeField] public UIMechaBoneGroup boneGroup;
    [SerializeField] public UIMechaMatsGroup matsGroup;
    [SerializeField] public UIMechaPropGroup propGroup;
    
    [SerializeField] public UIMechaSaveGroup saveGroup;
    [SerializeField] public UIMechaLoadGroup loadGroup;
    
    [SerializeField] public UIMechaEditorColorPicker leftColorPicker;
    [SerializeField] public UIMechaEditorColorPicker bottomColorPicker;

    [SerializeField] public UIMechaVoxelToolbox voxelToolBox;
    [SerializeField] public UIMechaMaterialPanel materialPanel;
    [SerializeField] public UIMechaMaterialLibrary materialLibrary;

    // gizmos
    [Header("Gizmos")]
    [SerializeField] public MovingGizmo movingGizmo;
    /// <summary>
    /// Each gizmo is updated every frame in UpdateGizmoInput and set up again by the
    /// On*GizmoOperate handlers after each change.
    /// </summary>
    [SerializeField] public RotatingGizmo rotatingGizmo;
    [SerializeField] public ScalingGizmo scalingGizmo;

    /// <summary>
    /// Which gizmo is the active transform tool; each gizmo handler sets up the gizmo of this type
    /// again against transGizmoTarget.
    /// </summary>
    public enum ETransformType
    {
        None,
        Move,
        Rotate,
        Scale,
    }

    public ETransformType transGizmoType = ETransformType.None;
    /// <summary>
    /// Moving gizmo setup uses this transform after every gizmo operation, and the rotating gizmo
    /// takes its rotation from it.
    /// </summary>
    public Transform transGizmoTarget;

    // brushes
    [Header("Brushes")]
    public EBrushMode _brushMode = EBrushMode.None;
    /// <summary>
    /// Indexed by the EBrushMode value, so element 0 belongs to None and elements 1 to 3 must be
    /// the CreateBone, SelectVoxel and AlterVoxel brushes that the typed accessors cast to.
    /// </summary>
    public UIMechaBrush[] brushes;
    /// <summary>
    /// Parallel to brushes and indexed by the same mode value; entries may be null, because
    /// SetBrushMode uses ?. on them.
    /// </summary>
    public GameObject[] brushTips;

    /// <summary>
    /// The numeric values double as indexes into brushes and brushTips, so the order of members has
    /// to match the order of those arrays.
    /// </summary>
    public enum EBrushMode
    {
        None,
        CreateBone,
        SelectVoxel,
        AlterVoxel,
    }

    // sandbox
    public string mechaFilename = null;

    /// <summary>
    /// Taken from GameMain.mainPlayer in _OnInit; mecha is that player's mecha, or null when there
    /// is no player.
    /// </summary>
    public Player player = null;

    public Mecha mecha = null;
    /// <summary>
    /// The appearance under edit; mechaArmor is always built anew from its mechaArmorInit when this
    /// is replaced by the editor's own methods.
    /// </summary>
    public MechaAppearance mechaAppearance = null;
    public MechaArmor mechaArmor = null;

    /// <summary>
    /// mechaProperty summarises the live armor's nodes (CalcMechaProperty); diyProperty summarises
    /// the appearance's initial armor nodes (CalcDIYProperty).
    /// </summary>
    public MechaArmorPropertyDesc mechaProperty;
    public MechaArmorPropertyDesc diyProperty;
    /// <summary>
    /// Created on the first UpgradeMecha; its node count times 3 is the silk baseline and its
    /// upgrade counter sets the level cost in ApplyMechaAppearance.
    /// </summary>
    [NonSerialized] public MechaDIY mechaDIY;
    
    /// <summary>
    /// Its nodeCounts sets the silk cost of applying, and RevertMechaAppearance resets its node
    /// level to None.
    /// </summary>
    public MechaEditorSelection selection;
    public UIMechaPartInspector inspector;
    /// <summary>
    /// -1 means no material is selected; SelMaterial and UnselMaterial set it.
    /// </summary>
    public int selectedMaterialIndex = -1;

    public Player mainPlayer { get { return this.player; } }
    public Mecha mainMecha { get { return this.mecha; } }
    public BoneArmor boneClipboard;

    #region mecha panels (materials, parts, saving and loading)

    [SerializeField] public UIMechaComponentPanel temper;
    [NonSerialized] public MechaBoneAsset nmesh;
    /// <summary>
    /// A fresh offset object per editor instance, not serialized.
    /// </summary>
    [NonSerialized] public MechaModelOffset modelOffset = new MechaModelOffset();
    [NonSerialized] public bool capture_flag;
    [NonSerialized] public bool artisan_mode;
    [NonSerialized] public int applyResultItemCount;
    [NonSerialized] public int currentConfigCategory;
    /// <summary>
    /// config holds the material slots edited through SetMaterialSetting; OnSettingChanged
    /// recalculates it and siConfig and tests siConfig into saveConfig.
    /// </summary>
    [NonSerialized] public MechaMaterialConfig config = new MechaMaterialConfig();
    [NonSerialized] public MechaMaterialConfig siConfig = new MechaMaterialConfig();
    [NonSerialized] public MechaMaterialConfig saveConfig = new MechaMaterialConfig();
    [NonSerialized] public MechaMaterialTest siMatsTest = new MechaMaterialTest();
    [NonSerialized] public MechaAppearance preset;

    public UIMechaMaterialPanel mpanel { get { return this.materialPanel; } }
    public UIMechaMaterialLibrary mlibrary { get { return this.materialLibrary; } }
    public UIMechaTitleGroup UITitleGroup { get { return this.titleGroup; } }
    public UIRoot UIRoot { get { return UIRoot.instance; } }
    public MechaAppearance appr { get { return this.mechaAppearance; } }
    /// <summary>
    /// Null whenever there is no mecha.
    /// </summary>
    public MechaForge form { get { return this.mecha != null ? this.mecha.forge : null; } }

    /// <summary>
    /// Returns the array itself, so writes through it change config directly.
    /// </summary>
    public MechaMaterialSetting[] GetConfigMats()
    {
        return this.config.mats;
    }

    /// <summary>
    /// Ignores a null material or an index outside config.mats; an empty slot gets a new setting
    /// before the material's fields are copied in.
    /// </summary>
    public void SetMaterialSetting(int index, MechaMaterial mat)
    {
        if (mat == null || index < 0 || index >= this.config.mats.Length)
            return;
        MechaMaterialSetting setting = this.config.mats[index];
        if (setting == null)
        {
            setting = new MechaMaterialSetting();
            this.config.mats[index] = setting;
        }
        setting.type = 1;
        setting.proto = mat.protoId;
        setting.itemId = mat.itemId;
        setting.material = mat.material;
        // The colours are cloned so the setting owns its own array; later changes to the
        // material's array don't reach it, and a null array stays null.
        setting.colors = mat.colors != null ? (Color32[])mat.colors.Clone() : null;
        // The changed slot becomes the selected one in the material panel before its balls are
        // redrawn and the properties recomputed.
        this.materialPanel.selected = index;
        this.materialPanel.config = setting;
        this.materialPanel.RefreshAllMaterialBalls();
        this.OnSettingChanged();
    }

    /// <summary>
    /// Reads from the library's own slot list when it has one, else from the editor's config; a
    /// null target, an index out of range or an empty source slot changes nothing.
    /// </summary>
    public void SetCategroyMaterial(int libraryIndex, MechaMaterialSetting target)
    {
        MechaMaterialSetting[] mats = this.materialLibrary.configMats ?? this.GetConfigMats();
        if (target == null || libraryIndex < 0 || libraryIndex >= mats.Length || mats[libraryIndex] == null)
            return;
        target.CopyFrom(mats[libraryIndex]);
        this.materialPanel.RefreshAllMaterialBalls();
        this.OnSettingChanged();
    }

    /// <summary>
    /// An index out of range still opens the library but leaves the panel's selection as it was.
    /// </summary>
    public void OpenLibrary(int index)
    {
        if (index >= 0 && index < this.config.mats.Length)
        {
            this.materialPanel.selected = index;
            this.materialPanel.config = this.config.mats[index];
        }
        this.OpenMaterialLibrary();
    }

    public void OnSettingChanged()
    {
        // siConfig is recalculated before the test reads it, so saveConfig is filled from its
        // up-to-date values.
        this.config.CalcPropertyNs();
        this.siConfig.CalcPropertyNs();
        this.siMatsTest.TestFromConfig(this.siConfig, ref this.saveConfig);
    }

    /// <summary>
    /// Rebuilds the armor from the appearance's initial armor, dropping changes made on the
    /// previous armor object; only mechaProperty is recomputed, not diyProperty.
    /// </summary>
    public void UpdateReforgeMesh()
    {
        if (this.mechaAppearance == null)
            return;
        this.mechaArmor = new MechaArmor(this.mechaAppearance.mechaArmorInit);
        this.CalcMechaProperty();
    }

    // Back to the appearance last saved to (or loaded from) a file; the default one when there is none.
    public void ResetAssetReverseTo_SavedTemp()
    {
        // A load is tried only when a file name is set and that file exists; when
        // LoadMechaAppearance fails it has already discarded the current appearance, so the
        // fallback installs the default one.
        if (!string.IsNullOrEmpty(this.mechaFilename) && System.IO.File.Exists(this.mechaFilename) && this.LoadMechaAppearance(this.mechaFilename))
        {
            this.CalcMechaProperty();
            this.CalcDIYProperty();
            this.titleGroup.OnAppearanceChange();
        }
        else
        {
            this.RevertMechaAppearance();
        }
    }

    // Takes up the appearance of the bone asset nmesh, and shows its name to save it under.
    public void OnNMeshChangedInternal()
    {
        if (this.nmesh == null || this.nmesh.appearance == null)
            return;
        // The editor and nmesh now share the same appearance object, so edits made here show
        // through nmesh.appearance.
        this.mechaAppearance = this.nmesh.appearance;
        this.saveGroup.nameInput.text = this.mechaAppearance.overrideName;
        this.mechaArmor = new MechaArmor(this.mechaAppearance.mechaArmorInit);
        this.CalcMechaProperty();
        this.CalcDIYProperty();
        this.titleGroup.OnAppearanceChange();
    }

    // The editor keeps no undo history: there is nothing to clear.
    public void ResetUndoRedo()
    {
    }

    public void ReactivePartInspector(bool active)
    {
        this.inspector.gameObject.SetActive(active);
    }

    // Writes the hidden parts of the mecha into the appearance's hide mask.
    public void ResetModelHidden()
    {
        // Bit i of the mask is set when batch i is hidden; only the first 64 batches fit in the
        // ulong. Example: batches 0 and 3 hidden gives mask 0b1001 = 9.
        MechaParts parts = this.mecha != null ? this.mecha.parts : null;
        if (parts == null || this.mechaAppearance == null)
            return;
        ulong mask = 0UL;
        for (int i = 0; i < parts.batch.Length && i < 64; i++)
        {
            if (parts.batch[i] != null && parts.batch[i].isHidden)
                mask |= 1UL << i;
        }
        this.mechaAppearance.partHideMask = mask;
    }

    public void DoSwitchAllParts(bool on)
    {
        MechaParts parts = this.mecha != null ? this.mecha.parts : null;
        if (parts == null)
            return;
        // on = true unhides every part and false hides every one; null batches are skipped, then
        // the mask is rebuilt and the part group refreshed.
        for (int i = 0; i < parts.batch.Length; i++)
        {
            if (parts.batch[i] != null)
                parts.batch[i].isHidden = !on;
        }
        this.ResetModelHidden();
        this.partGroup.OnSelectedPartChange();
    }

    // The part takes its look from the mecha again (it is no longer custom).
    public void DoApplyInheritPart(int armModelIndex, int partId, int mode)
    {
        // partId must fit the 64-bit custom mask; for example partId 5 clears bit 5 (value 32) and
        // leaves the other bits.
        if (this.mechaAppearance == null || partId < 0 || partId >= 64)
            return;
        this.mechaAppearance.partCustomMask &= ~(1UL << partId);
    }

    public void InmessageTempState(string message)
    {
        UIRealtimeTip.Popup(message, false);
    }

    public void SaveMechaToFile(string path)
    {
        // The folder is created first so SaveTo can write into a directory that does not yet
        // exist.
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
        // The remembered file name and the current arm model's file path change only after a
        // successful save, and only when armModelIndex is inside armModels.
        if (this.SaveMechaAppearance(path))
        {
            this.mechaFilename = path;
            if (this.player != null && this.player.armModelIndex >= 0 && this.player.armModelIndex < this.player.armModels.Length)
                this.player.armModels[this.player.armModelIndex].filePath = path;
        }
    }

    public void DoRefreshTempList()
    {
        this.loadGroup.RefreshFileEntries();
    }

    public void DoSaveMecha(string name)
    {
        // The file is name + ".clmecha" in GameConfig.mechaDir; the load list is refreshed
        // afterwards so the new file shows up.
        this.SaveMechaToFile(System.IO.Path.Combine(GameConfig.mechaDir, name + ".clmecha"));
        this.DoRefreshTempList();
    }

    #endregion

    // left panel scrolling
    public float _last_left_scroll_vpos = 1.0f;
    public float _left_bar_alpha = 0.0f;
    /// <summary>
    /// Lower bound for the left content height in EnsureGroupBottomInViewport.
    /// </summary>
    public float _left_content_height_max = 0.0f;

    /// <summary>
    /// Set by MarkUsedInHistory to the hovered bone id when the mecha accepts the appearance.
    /// </summary>
    public int lastClickHoverBone;
    public double lastClickTime;

    // input and brushes
    public UIMechaBrush_CreateBone brush_CreateBone { get { return (UIMechaBrush_CreateBone)this.brushes[(int)(EBrushMode.CreateBone)]; } }
    /// <summary>
    /// Each typed accessor casts the brush at its mode's index; a brush of another type in that
    /// slot throws an InvalidCastException.
    /// </summary>
    public UIMechaBrush_SelectVoxel brush_SelectVoxel { get { return (UIMechaBrush_SelectVoxel)this.brushes[(int)(EBrushMode.SelectVoxel)]; } }
    public UIMechaBrush_AlterVoxel brush_AlterVoxel { get { return (UIMechaBrush_AlterVoxel)this.brushes[(int)(EBrushMode.AlterVoxel)]; } }

    // screen
    public Vector2 screenSize
    {
        // Read fresh from Screen on each access, so layout maths follows resolution changes.
        get
        {
            int screen_width, screen_height;
            GetScreenWidthAndHeight(out screen_width, out screen_height);
            return new Vector2(screen_width, screen_height);
        }
    }

    // brush mode
    public EBrushMode brushMode
    {
        get { return _brushMode; }
        // Assigning goes through SetBrushMode, so brushes are closed and tips switched, not just
        // the field.
        set { SetBrushMode(value); }
    }

    /// <summary>
    /// A mode outside the brushes array becomes None, for example mode 7 with four brushes. Every
    /// other open brush is closed and every other tip hidden, then the requested tip is shown.
    /// </summary>
    public void SetBrushMode(EBrushMode _next_mode)
    {
        int brush_count = brushes.Length;
        int whichMode = (int)_next_mode;

        if(whichMode < 0 || whichMode >= brush_count)
            _next_mode = EBrushMode.None;

        int n;
        n = (int)EBrushMode.None;
        for(; n < brush_count; ++n)
        {
            // The loop starts at index 0, so the brush in the None slot is closed too when another
            // mode is chosen.
            if(n != (int)_next_mode && brushes[n].isOpened == true)
                brushes[n].Close();
        }

        n = (int)EBrushMode.None;
        for(; n < brush_count; ++n)
        {
            if(n == (int)_next_mode)
                continue;

            GameObject brushTip;

            brushTip = brushTips[n];
            brushTip?.SetActive(false);
        }

        // Uses the requested index, so when it was out of range no tip is shown and the None
        // slot's tip is neither hidden nor shown.
        if(whichMode >= 0 && whichMode < brush_count)
        {
            GameObject brushTip;

            brushTip = brushTips[whichMode];
            brushTip?.SetActive(true);
        }

        _brushMode = _next_mode;
    }

    // mecha armor model stuff
    public MechaArmorModel mechaArmorModel
    {
        // In sandbox mode the model comes from the player's mecha, otherwise from the factory
        // system of the planet the player's controller is on; null when neither exists.
        get
        {
            if(player.sandboxMode)
            {
                if(player.mecha != null)
                    return player.mecha.mechaArmorModel;
            }
            else
            {
                PlanetFactory curFactory = player.controller?.factory;
                
                if(curFactory != null)
                    return curFactory.factorySystem.mechaArmorModel;
            }

            return null;
        }
    }

    #region  overrides

    public override void _OnCreate()
    {
        UIGame game = UIRoot.instance.uiGame;

        base._OnCreate();
    }

    public override void _OnDestroy()
    {
        UIGame game = UIRoot.instance.uiGame;

        base._OnDestroy();
    }
    
    /// <summary>
    /// Caches the main player and its mecha before base initialisation; mecha stays null when there
    /// is no player.
    /// </summary>
    public override bool _OnInit()
    {
        UIGame game = UIRoot.instance.uiGame;
        this.player = GameMain.mainPlayer;
        this.mecha = this.player?.mecha;

        base._OnInit();
        return true;
    }

    public override void _OnFree()
    {
        UIGame game = UIRoot.instance.uiGame;

        base._OnFree();
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();
    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();
    }

    /// <summary>
    /// Brushes are initialised before SetBrushMode opens one, and a default appearance exists
    /// before the title group opens and reads it.
    /// </summary>
    public override void _OnOpen()
    {
        UIGame game = UIRoot.instance.uiGame;

        isOpened = true;

        for(int n = 0; n < brushes.Length; ++n)
            brushes[n].Init();

        NewMechaAppearance();
        titleGroup._Open();
        saveGroup._Open();
        loadGroup._Open();
        SetBrushMode(EBrushMode.SelectVoxel);
        OpenMaterialPanel();
        ShutMaterialLibrary();
        SetShaderSpecularEnable(true);
        if(VFInput._UIEscape)
            VFInput.UseEscape();

        // The scroll reset runs through tryLate, one frame later.
        tryLate(() =>
        {
            SetLeftScrollTop();
        });
    }

    /// <summary>
    /// Open brushes are closed and all groups shut before the appearance is dropped; the brush mode
    /// goes to None and the specular keyword is turned back on.
    /// </summary>
    public override void _OnClose()
    {
        UIGame game = UIRoot.instance.uiGame;

        isOpened = false;

        for(int n = 0; n < brushes.Length; ++n)
        {
            if(brushes[n].isOpened == true)
                brushes[n].Close();
        }

        titleGroup._Close();
        saveGroup._Close();
        loadGroup._Close();
        boneGroup._Close();
        DiscardMechaAppearance();
        SetBrushMode(EBrushMode.None);
        SetShaderSpecularEnable(false);
    }

    /// <summary>
    /// Order matters: closing brushes first, gizmos before input, the ray and the reset voxel
    /// position before the hover raycast, and the brushes only after hover and voxel data are
    /// known.
    /// </summary>
    public override void _OnUpdate()
    {
        UIGame game = UIRoot.instance.uiGame;

        UpdateClosingBrushes();
        UpdateGizmoInput();
        UpdateInput();

        UpdateBeforeBrushes();
        UpdateBrushes();
        UpdateAfterBrushes();
        
        if(VFInput._UIEscape)
            VFInput.UseEscape();
    }

    public override void _OnLateUpdate()
    {
    }

    #endregion

    /// <summary>
    /// Any current appearance is discarded first, then a default is built, its armor created and
    /// both property summaries and the title refreshed.
    /// </summary>
    public void NewMechaAppearance()
    {
        if(this.mechaAppearance != null)
            DiscardMechaAppearance();

        this.mechaAppearance = new MechaAppearance();
        this.mechaAppearance.NewDefault();
        
        this.mechaArmor = new MechaArmor(this.mechaAppearance.mechaArmorInit);

        CalcMechaProperty();
        CalcDIYProperty();

        this.titleGroup.OnAppearanceChange();
    }

    /// <summary>
    /// Returns false when MechaAppearance.LoadFrom gives null, leaving the appearance null;
    /// properties and title are left to the caller, as ResetAssetReverseTo_SavedTemp does.
    /// </summary>
    public bool LoadMechaAppearance(string path)
    {
        if(this.mechaAppearance != null)
            DiscardMechaAppearance();

        this.mechaAppearance = MechaAppearance.LoadFrom(path);

        if(this.mechaAppearance == null)
            return false;

        this.mechaArmor = new MechaArmor(this.mechaAppearance.mechaArmorInit);
        return true;
    }

    public bool SaveMechaAppearance(string path)
    {
        // False when there is no appearance to save.
        return this.mechaAppearance?.SaveTo(path) ?? false;
    }

    /// <summary>
    /// Replaces the appearance with a default one; in sandbox mode the mecha takes it at once, and
    /// the selection's node level is reset.
    /// </summary>
    public void RevertMechaAppearance()
    {
        MechaAppearance defaultMechaAppearance = new MechaAppearance();
        defaultMechaAppearance.NewDefault();

        this.mechaAppearance = defaultMechaAppearance;
        this.mechaArmor = new MechaArmor(this.mechaAppearance.mechaArmorInit);

        if(player.Sandbox.isSandboxMode)
            mecha.SetMechaAppearance(this.player.package, mechaAppearance);

        selection.nodeLevel = EMechaEditNodeClass.None;

        CalcMechaProperty();
        CalcDIYProperty();

        this.titleGroup.OnAppearanceChange();
    }

    /// <summary>
    /// Sandbox mode applies at once. Otherwise the silk cost is 3 per selected node against 3 per
    /// node at the last upgrade; for example 40 nodes now and 30 before give 120 − 90 = 30. Only a
    /// higher cost is charged, after confirmation, and a cost that is not higher upgrades straight
    /// away.
    /// </summary>
    public void ApplyMechaAppearance()
    {
        if(player.Sandbox.isSandboxMode)
        {
            mecha.SetMechaAppearance(this.player.package, mechaAppearance);
        }
        else
        {
            int[] consumeRegister = GameMain.statistics.production.productionIOEntries.consumeRegister;
            int[] product_ids = GameMain.data.mainPlayer.package.product_ids;

            // The silk item's product id, taken from the package's product_ids at the
            // ESilkMaterialIndex slot.
            int product_id = product_ids[(int)ESilkMaterialIndex.Silk_Winding_C];
            int silkCosts = this.selection.nodeCounts * 3;
            // A missing mechaDIY counts as 0 nodes, so the first apply pays for every selected
            // node.
            int originSilkCosts = this.mechaDIY?.nodeCounts * 3 ?? 0;

            if(silkCosts > originSilkCosts)
            {
                int deltaSilkCosts = silkCosts - originSilkCosts;

                // Refused with a tip when there is no silk product id, the extra cost is above
                // 300, or the package holds fewer items than needed.
                if(product_id <= 0 || deltaSilkCosts > 300 || deltaSilkCosts > player.package.GetItemCount(product_id))
                {
                    UIRealtimeTip.Popup("缺少战斗材料".Translate(), false);
                }
                else
                {
                    int upgradeCounter = this.mechaDIY?.upgradeCounter ?? 0;
                    // Level cost grows with the square of the upgrades done: counter 0 costs 1024,
                    // 1 costs 4096, 2 costs 9216.
                    int upgradeCost = 1024 * (upgradeCounter + 1) * (upgradeCounter + 1);

                    // The first callback does nothing; the second one adds the level, removes the
                    // silk, records the consumption and upgrades.
                    UIMessageBox.
                    Show("警告".Translate(), "火花定制预计损耗".Translate() + deltaSilkCosts + "个战斗材料，等级(Devel)提升".Translate() + upgradeCost + "点。确定吗?".Translate(), "取消".Translate(), "确定".Translate(), 0, new UIMessageBox.Response(() =>
                    {
                    }),
                    delegate
                    {
                        player.Sandbox.mechaLevel += upgradeCost;

                        // The silk is taken from package grid 1 or 2 when that grid holds this
                        // item in sufficient count, by adding a negative amount there; otherwise
                        // RemoveItem takes it from wherever it lies.
                        if(deltaSilkCosts <= player.package.grids[1].count && product_id == player.package.grids[1].itemId)
                            player.package.AddItem(product_id, -1 * deltaSilkCosts, 1, out _);
                        else if(deltaSilkCosts <= player.package.grids[2].count && product_id == player.package.grids[2].itemId)
                            player.package.AddItem(product_id, -1 * deltaSilkCosts, 2, out _);
                        else
                            player.package.RemoveItem(product_id, deltaSilkCosts);

                        // The spent silk is added to the production statistics' consume counter
                        // for that item id.
                        consumeRegister[product_id] += deltaSilkCosts;
                        UpgradeMecha();
                    });
                }
            }
            else
            {
                UpgradeMecha();
            }
        }
    }

    /// <summary>
    /// Logs an error and keeps the old value when there is no armor.
    /// </summary>
    public void CalcMechaProperty()
    {
        if(mechaArmor != null)
            this.mechaProperty = MechaArmorPropertyDesc.Calculate(mechaArmor.nodes, false);
        else
            Debug.LogError("mechaArmor is null!");
    }

    /// <summary>
    /// Falls back to the default property summary when there is no mecha.
    /// </summary>
    public void CalcDIYProperty()
    {
        if(this.mecha != null)
            this.diyProperty = MechaArmorPropertyDesc.Calculate(mechaAppearance.mechaArmorInit.nodes, false);
        else
            this.diyProperty = default(MechaArmorPropertyDesc);
    }

    /// <summary>
    /// A vertical normalized position of 1 is the top of a ScrollRect; the cached value is set to
    /// match.
    /// </summary>
    public void SetLeftScrollTop()
    {
        this._last_left_scroll_vpos = 1.0f;
        this.leftPanelScrollRect.verticalNormalizedPosition = 1.0f;
    }

    /// <summary>
    /// Grows the content to at least desiredHeight and scrolls so the group's bottom is in view.
    /// Example: the group sits at y = 100 in the scroll rect, desiredHeight 300 and bottomExpand 20
    /// give f = −200, and the content moves up by 220.
    /// </summary>
    public void EnsureGroupBottomInViewport(RectTransform groupRect, int desiredHeight, int bottomExpand)
    {
        ScrollRect.MovementType movementType = leftPanelScrollRect.movementType;
        // Unrestricted movement lets the content be placed past its bounds; the original movement
        // type is put back after the try, also when an exception was logged.
        leftPanelScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
        
        try
        {
            leftPanelContentRect.sizeDelta = new Vector2(leftPanelContentRect.sizeDelta.x, Math.Max(desiredHeight, _left_content_height_max));
            float f = leftPanelScrollRect.transform.InverseTransformPoint(groupRect.position).y - desiredHeight;
        
            if(f < 0.0f)
            {
                Vector2 anchoredPosition = leftPanelContentRect.anchoredPosition;
                anchoredPosition.y -= f - bottomExpand;
                leftPanelContentRect.anchoredPosition = anchoredPosition;
            }
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }

        leftPanelScrollRect.movementType = movementType;
    }

    /// <summary>
    /// Any brush whose closingTimer is positive gets Close called this frame, whatever the current
    /// mode.
    /// </summary>
    public void UpdateClosingBrushes()
    {
        int brush_count = brushes.Length;
        int n = (int)EBrushMode.None;

        for(; n < brush_count; ++n)
        {
            UIMechaBrush brush = brushes[n];

            if(brush.closingTimer > 0)
                brush.Close();
        }
    }

    public void UpdateGizmoInput()
    {
        movingGizmo.Update();
        rotatingGizmo.Update();
        scalingGizmo.Update();
    }

    /// <summary>
    /// With the screen image hidden the ray is the default one; the voxel position (−1, −1, −1)
    /// means no voxel until UpdateBeforeBrushes finds one.
    /// </summary>
    public void UpdateInput()
    {
        input.mouseRay = screenImage.enabled ? cameraController.targetCamera.ScreenPointToRay(Input.mousePosition) : default(Ray);
        input.raycastVoxelPositionI = new Vector3(-1f, -1f, -1f);
    }
    
    /// <summary>
    /// Clears the hover state, casts the mouse ray and works out which part or bone is under the
    /// mouse, the hit point and normal in that model's local space, and the bone voxel under the
    /// mouse.
    /// </summary>
    public void UpdateBeforeBrushes()
    {
        if(screenImage.enabled)
        {
            MechaArmor _mechaArmor = mechaArmor;

            input.hoverPartId = MechaArmor.kNullId;
            input.hoverBoneId = MechaArmor.kNullId;
            input.hoverPartModel = null;
            input.hoverBoneModel = null;
            input.raycastVoxelNormal = new Vector3(0f, 0f, 0f);

            Ray ray;

            ray = input.mouseRay;

            // The ray starts 100 units behind its origin and runs 200 units, so hits from 100
            // behind to 100 ahead of the camera point count; the hit goes into
            // input.mouseRaycastHit.
            if(Physics.Raycast(new Ray(ray.origin - 100.0f * ray.direction, ray.direction), out input.mouseRaycastHit, 200.0f, 
                    VoxelRaycastHelper.kEverythingRayCastMask, QueryTriggerInteraction.Ignore))
            {
                input.raycastVoxelPositionF = new Vector3(input.mouseRaycastHit.point.x, input.mouseRaycastHit.point.y, input.mouseRaycastHit.point.z);
                input.raycastVoxelNormal = input.mouseRaycastHit.normal;

                bool flag = false;

                // A collider whose parent is the armor root gives armor-space coordinates;
                // otherwise the nearest PartArmorModel above it gives the part and its local
                // space. flag records that a local conversion was made.
                if(input.mouseRaycastHit.collider.transform.IsChildOf(mechaArmor.transform))
                {
                    GameObject gameObject = input.mouseRaycastHit.collider.transform.parent.gameObject;

                    if(gameObject.transform == mechaArmor.transform)
                    {
                        input.raycastVoxelPositionF = mechaArmor.transform.InverseTransformPoint(input.raycastVoxelPositionF);
                        input.raycastVoxelNormal = mechaArmor.transform.InverseTransformVector(input.raycastVoxelNormal);
                        flag = true;
                    }
                    else
                    {
                        PartArmorModel componentInParent = gameObject.GetComponentInParent<PartArmorModel>();

                        if(componentInParent != null && componentInParent.partArmor != null)
                        {
                            input.hoverPartModel = componentInParent;
                            input.hoverPartId = componentInParent.partArmor.id;
                            input.raycastVoxelPositionF = componentInParent.transform.InverseTransformPoint(input.raycastVoxelPositionF);
                            input.raycastVoxelNormal = componentInParent.transform.InverseTransformVector(input.raycastVoxelNormal);
                            flag = true;
                        }
                    }
                }
                
                // Every PartArmorModel above the collider whose id is a node of the armor is taken
                // in turn, so a later match overwrites an earlier one.
                if(_mechaArmor != null && _mechaArmor.nodes != null)
                {
                    foreach(var item in input.mouseRaycastHit.collider.gameObject.GetComponentsInParent<PartArmorModel>())
                    {
                        PartArmorModel partArmorModel = item;

                        if(partArmorModel != null)
                        {
                            PartArmor partArmor = partArmorModel.partArmor;

                            if(partArmor != null && _mechaArmor.nodes.ContainsKey(partArmor.id))
                            {
                                input.hoverPartModel = partArmorModel;
                                input.hoverPartId = partArmor.id;
                            }
                        }
                    }
                }

                BoneArmorModel componentInParent2;

                // Only a bone model on the collider's own object counts here; it sets the part id
                // to kBoneId and converts to the bone's space only when no conversion was made
                // above.
                componentInParent2 = input.mouseRaycastHit.collider.gameObject.GetComponent<BoneArmorModel>();

                if(componentInParent2 != null)
                {
                    MechaArmor mechaArmor = componentInParent2.mechaArmor;
                    BoneArmor boneArmor = componentInParent2.boneArmor;

                    if(mechaArmor != null && boneArmor != null)
                    {
                        if(mechaArmor.nodes.ContainsKey(boneArmor.id))
                        {
                            input.hoverPartId = MechaArmor.kBoneId;
                            input.hoverBoneId = boneArmor.id;
                            input.hoverBoneModel = componentInParent2;

                            if(!flag)
                            {
                                input.raycastVoxelPositionF = componentInParent2.transform.InverseTransformPoint(input.raycastVoxelPositionF);
                                input.raycastVoxelNormal = componentInParent2.transform.InverseTransformVector(input.raycastVoxelNormal);
                            }
                        }
                    }
                }

                // Samples up to 8 points 0.2 apart along the ray from the hit (0 to 1.4 units),
                // turns each into the bone's voxel coordinates and keeps the first one the bone
                // contains or affirms; if none match, the position is left at (−1, −1, −1).
                componentInParent2 = input.mouseRaycastHit.collider.gameObject.GetComponentInParent<BoneArmorModel>();

                if(componentInParent2 != null && componentInParent2.mechaArmor != null && componentInParent2.boneArmor != null)
                {
                    for(int n = 0; n < 8; ++n)
                    {
                        Vector3
                        position = input.mouseRaycastHit.point + ray.direction * ((float)n * 0.2f);
                        position = mechaArmor.transform.InverseTransformPoint(position);

                        input.raycastVoxelPositionI = BoneArmor.ScaleOffsetPositionLocal(componentInParent2.boneArmor.scale, componentInParent2.boneArmor.offsetPos, position);
                        // Draws a debug cube at each sample, in the space of the bone model's
                        // child at index 1.
                        VFDebug.DrawCube(componentInParent2.transform.GetChild(1).localToWorldMatrix, input.raycastVoxelPositionI.GetCenterF(), 0.05f, 0.25f, new Color(0, 1, 0, 0.5f));

                        if(componentInParent2.boneArmor.contains(input.raycastVoxelPositionI) || componentInParent2.boneArmor.containsAffirm(input.raycastVoxelPositionI).success)
                            break;
                        else
                            input.raycastVoxelPositionI = new Vector3(-1f, -1f, -1f);
                    }
                }
            }
        }
    }

    public void UpdateAfterBrushes()
    {
    }

    /// <summary>
    /// Three passes: each brush first gets UpdateBefore if it is the current mode's brush or
    /// UpdateOther if not, then only that brush gets UpdateInput, then UpdateAfter. With mode None
    /// the brush at index 0 is the one treated as current.
    /// </summary>
    public void UpdateBrushes()
    {
        int brush_count = brushes.Length;
        int n = (int)EBrushMode.None;

        for(; n < brush_count; ++n)
        {
            UIMechaBrush brush = brushes[n];

            if(n == (int)_brushMode)
                brush.UpdateBefore();
            else
                brush.UpdateOther();
        }

        n = (int)EBrushMode.None;

        for(; n < brush_count; ++n)
        {
            UIMechaBrush brush = brushes[n];

            if(n == (int)_brushMode)
                brush.UpdateInput();
        }

        n = (int)EBrushMode.None;

        for(; n < brush_count; ++n)
        {
            UIMechaBrush brush = brushes[n];

            if(n == (int)_brushMode)
                brush.UpdateAfter();
        }
    }

    public void SetTitle(string text, bool translate = true)
    {
        // The text passes through Translate unless translate is false.
        if(translate)
            text = text.Translate();

        titleText.text = text;
    }

    /// <summary>
    /// Showing the panel always hides the library; the library can be opened over the panel later
    /// with OpenMaterialLibrary.
    /// </summary>
    public void OpenMaterialPanel()
    {
        materialPanel.gameObject.SetActive(true);
        materialLibrary.gameObject.SetActive(false);
    }

    public void ShutMaterialPanel()
    {
        materialPanel.gameObject.SetActive(false);
    }

    public void OpenMaterialLibrary()
    {
        materialLibrary.gameObject.SetActive(true);
    }

    public void ShutMaterialLibrary()
    {
        materialLibrary.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Clears the click, escape, interact, GUI and gizmo flags; button and drag states are left as
    /// they are.
    /// </summary>
    public void QuitInputLogic()
    {
        input.blankClick = false;
        input.blankLeftClick = false;
        input.blankRightClick = false;
        input.escape = false;
        input.interact = false;

        input.onGui = false;
        input.onGizmo = false;
    }

    public void MarkUsedInHistory()
    {
        // The mecha takes the appearance; when it reports success the hovered bone is remembered.
        if(mecha.ChangeMechaAppearance(player.package, mechaAppearance, out var stateChanged))
            lastClickHoverBone = input.hoverBoneId;
    }

    /// <summary>
    /// After moving the selection by p, the moving gizmo is set up again only when it is the active
    /// type, while the scaling gizmo always follows the new selection position and size.
    /// </summary>
    public void OnMovingGizmoOperate(Vector3 p)
    {
        brush_SelectVoxel.MoveSelection(p);

        // hack
        if(transGizmoType == ETransformType.Move)
            movingGizmo.Setup(transGizmoTarget);
        
        scalingGizmo.Setup(brush_SelectVoxel.mouseNowSelectPosLocal, brush_SelectVoxel.mouseNowSelectSize);
    }

    public void OnRotatingGizmoOperate(Quaternion q)
    {
        // The rotating gizmo is set up again only when it is active; moving and scaling gizmos
        // always follow the rotated selection.
        brush_SelectVoxel.ApplyWorldRotationAndSync(q);

        // hack
        if(transGizmoType == ETransformType.Rotate)
            rotatingGizmo.Setup(rotatingGizmo.transform, transGizmoTarget.rotation);
        
        movingGizmo.Setup(transGizmoTarget);
        scalingGizmo.Setup(brush_SelectVoxel.mouseNowSelectPosLocal, brush_SelectVoxel.mouseNowSelectSize);
    }

    /// <summary>
    /// Takes the first axis of s with a magnitude above 1e-5, in x, y, z order, and its sign: 0/1
    /// grow or shrink x, 2/3 y, 4/5 z. A zero vector leaves n at 0 and grows x.
    /// </summary>
    public void OnScalingGizmoOperate(Vector3 s)
    {
        int n = 0;

        if(Math.Abs(s.x) > 1e-05f)
            n = (s.x > 0 ? 0 : 1);
        else if(Math.Abs(s.y) > 1e-05f)
            n = (s.y > 0 ? 2 : 3);
        else if(Math.Abs(s.z) > 1e-05f)
            n = (s.z > 0 ? 4 : 5);

        Vector3 o = brush_SelectVoxel.mouseNowSelectPosLocal;
        Vector3 v = brush_SelectVoxel.mouseNowSelectSize;

        // Corners are centre ± (size − 1) / 2. Example: centre (5,5,5), size (3,3,3) gives min
        // (4,4,4) and max (6,6,6); s = (0.3,0,0) moves max.x to 7.
        Vector3 mouseNowSelectPosLocalMin = o - 0.5f * new Vector3(v.x - 1, v.y - 1, v.z - 1);
        Vector3 mouseNowSelectPosLocalMax = o + 0.5f * new Vector3(v.x - 1, v.y - 1, v.z - 1);

        switch(n)
        {
            case 0: mouseNowSelectPosLocalMax.x += 1; break;
            case 1: mouseNowSelectPosLocalMax.x -= 1; break;

            case 2: mouseNowSelectPosLocalMax.y += 1; break;
            case 3: mouseNowSelectPosLocalMax.y -= 1; break;
            
            case 4: mouseNowSelectPosLocalMax.z += 1; break;
            case 5: mouseNowSelectPosLocalMax.z -= 1; break;
        }

        // An unchanged box returns early, so no history entry or gizmo setup happens.
        if(brush_SelectVoxel.sizeLocalMin == mouseNowSelectPosLocalMin && brush_SelectVoxel.sizeLocalMax == mouseNowSelectPosLocalMax)
            return;

        brush_SelectVoxel.SetSize(mouseNowSelectPosLocalMin, mouseNowSelectPosLocalMax);
        MarkUsedInHistory();

        // hack
        if(transGizmoType == ETransformType.Scale)
            scalingGizmo.Setup(brush_SelectVoxel.mouseNowSelectPosLocal, brush_SelectVoxel.mouseNowSelectSize);
        
        movingGizmo.Setup(transGizmoTarget);
    }

    public void GetScreenWidthAndHeight(out int width, out int height)
    {
        width = Screen.width;
        height = Screen.height;
    }

    public void tryLate(Action action)
    {
        // The action runs one frame later through a coroutine on this component.
        StartCoroutine(RunLate(action));
    }

    private IEnumerator RunLate(Action action)
    {
        // Waits one frame; an exception thrown by the action is logged, not passed on.
        yield return null;

        try
        {
            action?.Invoke();
        }
        catch(Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void DiscardMechaAppearance()
    {
        // Both are dropped together, so later code sees no armor without an appearance.
        this.mechaAppearance = null;
        this.mechaArmor = null;
    }

    public void UpgradeMecha()
    {
        // The mecha takes the appearance, then the current node count becomes the baseline and the
        // counter goes up, raising the next apply's silk baseline and level cost.
        mecha.SetMechaAppearance(this.player.package, mechaAppearance);

        if(this.mechaDIY == null)
            this.mechaDIY = new MechaDIY();

        this.mechaDIY.nodeCounts = this.selection.nodeCounts;
        this.mechaDIY.upgradeCounter++;

        CalcDIYProperty();
        this.titleGroup.OnAppearanceChange();
    }

    public void SelMaterial(int index)
    {
        this.selectedMaterialIndex = index;
    }

    public void UnselMaterial()
    {
        this.selectedMaterialIndex = -1;
    }

    public void SetShaderSpecularEnable(bool enable)
    {
        // The global DISABLE_SPECULAR keyword works in reverse: enabling specular disables it, for
        // every shader at once.
        if(enable)
            Shader.DisableKeyword("DISABLE_SPECULAR");
        else
            Shader.EnableKeyword("DISABLE_SPECULAR");
    }
    
    public static Color ToUIColor(Color color)
    {
        // At value 1 or below the value moves a quarter of the way to 2, e.g. 0.8 becomes 1.1;
        // above 1 saturation moves a quarter toward 0, e.g. 0.8 becomes 0.6. HSVToRGB returns
        // alpha 1, so the input alpha is not kept.
        Color.RGBToHSV(color, out float h, out float s, out float v);

        if(v <= 1f)
        {
            color = Color.HSVToRGB(h, s, Mathf.Lerp(v, 2, 0.25f));
        }
        else
        {
            color = Color.HSVToRGB(h, Mathf.Lerp(s, 0, 0.25f), v);
        }

        return color;
    }

    public static Color ToUIColor5x(Color color, float em = 0)
    {
        // Same curve as ToUIColor, but a value of 1 or below is also multiplied by 5 + em; colours
        // above 1 are not multiplied.
        Color.RGBToHSV(color, out float h, out float s, out float v);

        if(v <= 1f)
        {
            color = Color.HSVToRGB(h, s, Mathf.Lerp(v, 2, 0.25f)).RGBMultiplied(5f + em);
        }
        else
        {
            color = Color.HSVToRGB(h, Mathf.Lerp(s, 0, 0.25f), v);
        }

        return color;
    }

    #region bone inspector
    // The editor's view (its raycast canvas) and the transform gizmo's bone group.
    public class EditorView
    {
        /// <summary>
        /// The canvas the editor's view raycasts against.
        /// </summary>
        public Canvas raycastCanvas;
    }

    public class TransformGizmo
    {
        /// <summary>
        /// −1 means no bone; SwitchToMoveMode sets a bone id and ClearSelection resets it to −1.
        /// </summary>
        public int group = -1;
    }

    [NonSerialized] public EditorView editor = new EditorView();
    [NonSerialized] public TransformGizmo transformGizmo = new TransformGizmo();
    [NonSerialized] public MechaEditorHistory history = new MechaEditorHistory();
    [NonSerialized] public DataController dataController = new DataController();

    public void SwitchToSelectMode()
    {
        this.SetBrushMode(EBrushMode.SelectVoxel);
    }

    public void SwitchToEraseMode()
    {
        this.SetBrushMode(EBrushMode.AlterVoxel);
    }

    public void SwitchToMoveMode(int boneId)
    {
        // Moving a bone closes every brush by switching to None before the bone id is kept.
        this.SetBrushMode(EBrushMode.None);
        this.transformGizmo.group = boneId;
    }

    public void ClearSelection()
    {
        this.transformGizmo.group = -1;
    }

    // Selecting a bone shows its inspector in the bone group; the inspector reads the mecha's model, set up here
    // over the armor of the appearance being edited (the one the editor saves).
    public UIMechaBoneInspector SelectBone(int boneId)
    {
        this.SetupArmorModel();
        this.boneGroup._Open();
        return this.boneGroup.ShowBone(boneId);
    }

    // The mecha's model over the armor of the appearance, a bone model for each of its bones, which the mouse's ray
    // meets; the editor's armor lies in the model's space too.
    public void SetupArmorModel()
    {
        // Created on first use under the editor scene; passing false keeps its local pose rather
        // than its world one.
        if (this.mecha.mechaArmorModel == null)
        {
            this.mecha.mechaArmorModel = new GameObject("mechaArmorModel").AddComponent<MechaArmorModel>();
            this.mecha.mechaArmorModel.transform.SetParent(this.editorScene.transform, false);
        }
        // Rebuilt when it belongs to another armor object or its bone-model count differs from the
        // armor's node count.
        if (this.mecha.mechaArmorModel.armor != this.mechaAppearance.customArmor || this.mecha.mechaArmorModel.boneModels.Count != this.mechaAppearance.customArmor.nodes.Count)
            this.mecha.mechaArmorModel.Setup(this.mechaAppearance.customArmor);
        // The editor's armor takes the custom armor's transform, so raycasts convert into the same
        // space.
        this.mechaArmor.transform = this.mechaAppearance.customArmor.transform;
    }
    #endregion
}
