/*
 * Drives the sphere editor panel through its lifecycle calls. _OnCreate makes the selection, wires
 * the control panel and builds one brush per brush mode when none are serialized; _OnInit hands on
 * the game data; _OnOpen points the selection at the local star and picks its first layer;
 * _OnClose drops the brush, closes the panel and clears the selection. The brushMode and
 * layerIndex setters act on the brushes, the selection and the static SphereModel.layerRadius.
 * Selection changes reach listeners through NotifySelectionChange, hooked between _OnRegEvent and
 * _OnUnregEvent, and the sphere mask properties live in DynamicObject statics.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDysonEditor : ManualBehaviour
{
    [SerializeField] public UIDEControlPanel controlPanel;
    [SerializeField] public RawImage screenImage;
    [SerializeField] public UIGenericMenuButton menuButton;

    [Header("3D objects")]
    [SerializeField] public GameObject sceneGroup;
    [SerializeField] public Camera screenCamera;
    [SerializeField] public DysonMapCamera cameraController;
    [SerializeField] public Color bgDefaultColor;
    [SerializeField] public Color bgPaintModeColor;
    [SerializeField] public Renderer starRenderer;
    [SerializeField] public StarMaterialBlender starMats;
    [SerializeField] public UIDysonOrbitGizmo orbitGizmoPrefab;
    [SerializeField] public UIDysonOrbitPreview orbitPreview;
    [SerializeField] public Transform compass;

    public UIDysonOrbitGizmo[] swarmOrbitGizmos;
    public List<DysonNode> selectedNodeGizmos;
    public List<DysonFrame> selectedFrameGizmos;
    public List<DysonShell> selectedShellGizmos;

    [SerializeField] public GameObject drawingGridGroup;
    [SerializeField] public GameObject paintingGridGroup;
    [SerializeField] public GameObject layerGizmoGroup;
    [SerializeField] public UIDysonDrawingGrid[] drawingGrids;
    [SerializeField] public UIDysonPaintingGrid[] paintingGrids;

    public UIDysonDrawingGrid[] layerGridGizmos;

    [Header("Brushes")]
    public UIDysonBrush[] brushes;

    /// <summary>
    /// Each value doubles as an index into brushes, so the order must match the array _OnCreate
    /// builds: 0 None (no brush), 1 Select, 2 Node, 3 FrameGeo, 4 FrameEuler, 5 Shell, 6 Paint, 7
    /// Remove.
    /// </summary>
    public enum EBrushMode
    {
        None,
        Select,
        Node,
        FrameGeo,
        FrameEuler,
        Shell,
        Paint,
        Remove,
    }

    public EBrushMode _brushMode;

    /// <summary>
    /// The three proto-id properties pass straight through to the public underscore fields with no
    /// check, so writing the property or the field gives the same value.
    /// </summary>
    public int nodeProtoId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _nodeProtoId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _nodeProtoId = value;
        }
    }

    public int frameProtoId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _frameProtoId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _frameProtoId = value;
        }
    }

    public int shellProtoId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _shellProtoId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _shellProtoId = value;
        }
    }

    public EBrushMode brushMode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _brushMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // The brush of the mode opens and every other closes; the mode text names it.
            _brushMode = value;
            // Trace for Shell (5) with the eight built brushes: indexes 1 to 4, 6 and 7 close, 5
            // opens, and the mode text becomes the translation of DysonBrushShell; a null slot is
            // skipped in both passes.
            for (int i = 0; i < this.brushes.Length; i++)
            {
                if (this.brushes[i] != null && i != (int)value)
                {
                    this.brushes[i]._Close();
                }
            }
            // The length check lets a serialized brushes array shorter than the enum pass: a mode
            // beyond its end opens nothing, while the loop above has still closed every brush.
            if ((int)value < this.brushes.Length && this.brushes[(int)value] != null)
            {
                this.brushes[(int)value]._Open();
            }
            // None clears the text instead of translating a DysonBrushNone key.
            this.controlPanel.modeText.text = value == EBrushMode.None ? "" : ("DysonBrush" + value.ToString()).Translate();
        }
    }

    public bool isPaintingGridEditing
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return false;
        }
    }

    public UIDysonBrush_Paint brush_paint;
    public int _nodeProtoId;
    public int _frameProtoId;
    public int _shellProtoId;

    public Material starMaterial;
    public GameData gameData;

    public DESelection selection;
    public DysonBlueprintData blueprint;

    public RectTransform[] guiRects;
    public int previewPaintingGridMask;

    /// <summary>
    /// The four sphere mask properties keep no field here; they read and write DynamicObject
    /// statics, so every editor and any other reader of those statics share one value.
    /// </summary>
    public int currentSphereEditorMaskS
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return DynamicObject.currentSphereEditorMaskS.cachedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            DynamicObject.currentSphereEditorMaskS.cachedValue = value;
        }
    }

    public int currentSphereEditorMaskL
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return DynamicObject.currentSphereEditorMaskL.cachedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            DynamicObject.currentSphereEditorMaskL.cachedValue = value;
        }
    }

    public int currentSphereGameMaskL
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return DynamicObject.currentSphereGameMaskL.cachedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            DynamicObject.currentSphereGameMaskL.cachedValue = value;
        }
    }

    public int currentSphereGameMaskS
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return DynamicObject.currentSphereGameMaskS.cachedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            DynamicObject.currentSphereGameMaskS.cachedValue = value;
        }
    }

    public const double kScaleFactor = 0.00025;

    public const int gridProtoCnt = 5;
    public const int nodeProtoCnt = 1;
    public const int frameProtoCnt = 3;
    public const int shellProtoCnt = 7;

    public static bool hideFarSide;
    public static bool onGUI;
    public static bool onGUIOperate;

    public Camera uiCamera;

    public const int bpCheckThreshold = 300000;
    public float bpCheckTime;

    // The game UI the editor is part of, and the player who builds.
    public UIGame uiGame => UIRoot.instance.uiGame;
    public Player player => GameMain.mainPlayer;
    public UIDysonEditor.Prefs preferences = new UIDysonEditor.Prefs();

    // The sphere being edited: the one of the star in view.
    public DysonSphere sphere => this.selection != null ? this.selection.viewDysonSphere : null;
    /// <summary>
    /// Null before _OnCreate has made the selection, or while the selection views no sphere.
    /// </summary>
    public DysonSphere dysonSphere => this.sphere;

    // The sphere's layers by id (index 0 holds none).
    public DysonSphereLayer[] layers => this.sphere != null ? this.sphere.layersIdBased : new DysonSphereLayer[0];

    /// <summary>
    /// Collects the ids of the non-null layers in array order, skipping the empty slot 0; with no
    /// sphere in view the layers list is a new empty array, so the result is empty.
    /// </summary>
    public int[] layerIndices
    {
        get
        {
            List<int> ids = new List<int>();
            foreach (DysonSphereLayer layer in this.layers)
            {
                if (layer != null)
                {
                    ids.Add(layer.id);
                }
            }
            return ids.ToArray();
        }
    }

    public int _layerIndex;

    // The layer the editor works on (by id); a change to a layer the sphere holds is announced.
    public int layerIndex
    {
        get
        {
            return this._layerIndex;
        }
        // Needs selection, made in _OnCreate. Any value is stored, but only one from 1 to
        // layers.Length-1 whose slot holds a layer selects it: with an 11-slot array, 3 picks
        // layers[3], sets viewSpace to 1, puts its orbitRadius into the static
        // SphereModel.layerRadius and fires onLayerIndexChanged; 0, 11 or an empty slot clears the
        // view layer, sets viewSpace and the radius to 0 and fires nothing.
        set
        {
            this._layerIndex = value;
            DysonSphereLayer[] layers = this.layers;
            this.selection.viewLayer = value > 0 && value < layers.Length ? layers[value] : null;
            this.selection.viewSpace = this.selection.viewLayer != null ? 1 : 0;
            SphereModel.layerRadius = this.selection.viewLayer != null ? this.selection.viewLayer.orbitRadius : 0f;
            if (this.selection.viewLayer != null && this.onLayerIndexChanged != null)
            {
                this.onLayerIndexChanged();
            }
        }
    }

    public UIDEHierarchy hierarchy => this.controlPanel.hierarchy;
    public UIDEInspector inspector => this.controlPanel.inspector;
    public UIDEToolbox toolbox => this.controlPanel.toolbox;
    public UIDEControlPanel inputPanel => this.controlPanel;
    public UIDESwarmPanel uiSwarmPanel => this.hierarchy.swarmPanel;
    public UIDysonEditor.GroupState uiShellPanel = new UIDysonEditor.GroupState();
    public UIButton[] layerButtons => this.hierarchy.layerPanel.layerButtons;
    public UIButton[] displayGroups = new UIButton[0];
    public UIDysonDrawingGrid nodeLayer;
    public UIDysonDrawingGrid frameLayer;
    public UIDysonDrawingGrid starLayer;
    public UIDysonEditor.MouseRecord ETGroup = new UIDysonEditor.MouseRecord();
    public UIDEEditorEnv _editorEnv = new UIDEEditorEnv();
    public Dictionary<object, int> modelIdentify = new Dictionary<object, int>();
    public object DEFactory;
    public object _onBrushEyeDropperTest;
    public string bpText;
    public int bpCursor;
    public bool customColorOpen;
    public bool hideFarSideDysonShell;
    public bool hideAllDysonRocket;
    public UIDysonEditor.EInspectorState state;
    public static List<int> editingSwarmOrbitIdCache = new List<int>();
    public static Color hardYellow = new Color(1f, 0.8f, 0f, 0.6f);
    public static bool inSafeArea = true;

    public event Action onLayerIndexChanged;
    public event Action onSelectionChanged;
    public event Action onSelectionChange;
    public event Action onReviewAllBegin;
    public event Action onReviewAllEnd;
    public event Action onBlueprintSuccess;
    public event Action onSingleBlueprintSuccess;
    public event Action onShellBlueprintSuccess;

    public enum EInspectorState
    {
        None,
        Sphere,
        Layer,
        Swarm,
        Node,
        Frame,
        Shell
    }

    /// <summary>
    /// Numbered apart from EBrushMode (FRAME comes before NODE and there is no None), so a BrushID
    /// value is not an index into brushes.
    /// </summary>
    public enum BrushID
    {
        SELECT,
        FRAME,
        NODE,
        SHELL,
        PAINT,
        REMOVE
    }

    public class GroupState
    {
        public bool displayGroupExpand;
        public bool blueprintGroupExpand;
    }

    public class Prefs
    {
        public int orbitId = 1;
    }

    public class MouseRecord
    {
        public Vector3 mouseRecordUI;
    }

    public override void _OnCreate()
    {
        // Must run before any use of layerIndex or the sphere properties, which all read
        // selection.
        this.selection = new DESelection();
        this.selection.Init();
        this.controlPanel.editor = this;
        this.controlPanel._Create();
        // Brushes are built only when none are serialized. Two frame brushes take the FrameGeo and
        // FrameEuler slots, the Euler one flagged after creation, and slot 6 takes brush_paint as
        // it stands, so a null there leaves Paint with no brush.
        if (this.brushes.Length == 0)
        {
            // The brushes the editor's scene holds, by brush mode (none for None).
            this.brushes = new UIDysonBrush[] { null, this.MakeBrush<UIDysonBrush_Select>(), this.MakeBrush<UIDysonBrush_Node>(), this.MakeBrush<UIDysonBrush_Frame>(), this.MakeBrush<UIDysonBrush_Frame>(), this.MakeBrush<UIDysonBrush_Shell>(), this.brush_paint, this.MakeBrush<UIDysonBrush_Remove>() };
            ((UIDysonBrush_Frame)this.brushes[(int)EBrushMode.FrameEuler]).isEuler = true;
        }
        // Covers serialized and built brushes alike, so each non-null brush has the editor and the
        // control panel's toolbox before any mode opens it.
        foreach (UIDysonBrush brush in this.brushes)
        {
            if (brush != null)
            {
                brush.editor = this;
                brush.toolbox = this.controlPanel.toolbox;
            }
        }
    }

    private T MakeBrush<T>() where T : UIDysonBrush
    {
        // Each brush gets its own child object named after its type; SetParent with false keeps
        // the local transform rather than the world pose, and the object starts inactive, so Unity
        // holds back the component's Awake and OnEnable until it is activated.
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(this.transform, false);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    public override bool _OnInit()
    {
        this.gameData = GameMain.data;
        this.controlPanel.gameData = this.gameData;
        // The panel's own init result is the editor's init result.
        return this.controlPanel._Init(this.gameData);
    }

    public override void _OnRegEvent()
    {
        // Each registration adds one more call, so this and _OnUnregEvent must run in pairs or
        // NotifySelectionChange fires once per extra hook.
        this.selection.onSelectionChange += this.NotifySelectionChange;
    }

    public override void _OnUnregEvent()
    {
        this.selection.onSelectionChange -= this.NotifySelectionChange;
    }

    // The editor opens on the local star: its sphere is the one in view.
    public override void _OnOpen()
    {
        // The view star must be set first, because layers is read from the sphere the selection
        // now views.
        this.selection.SetViewStar(GameMain.localStar);
        // Keeps the id of the first non-null layer; with none, 0 goes to layerIndex, which then
        // clears the view layer.
        int first = 0;
        foreach (DysonSphereLayer layer in this.layers)
        {
            if (layer != null && first == 0)
            {
                first = layer.id;
            }
        }
        this.layerIndex = first;
        this.controlPanel._Open();
        // The panel is opened before it is told which sphere is in view.
        this.controlPanel.OnViewStarChange(this.sphere);
    }

    public override void _OnClose()
    {
        // Setting None through the setter closes every brush and clears the mode text before the
        // panel closes and the selection empties.
        this.brushMode = EBrushMode.None;
        this.controlPanel._Close();
        this.selection.ClearAllSelection();
    }

    // Esc closes the editor.
    public override void _OnUpdate()
    {
        if (VFInput.escape)
        {
            VFInput.BreakInput(VFInput.escape);
            this._Close();
        }
    }

    public void NotifySelectionChange()
    {
        // onSelectionChange fires before onSelectionChanged; either may have no listener.
        if (this.onSelectionChange != null)
        {
            this.onSelectionChange();
        }
        if (this.onSelectionChanged != null)
        {
            this.onSelectionChanged();
        }
    }

    public void OpenDysonEditor(UIDysonEditor.EInspectorState state)
    {
        // The state is recorded before the open sequence runs.
        this.state = state;
        this._Open();
    }

    // A panel of the editor (the colour palette) opens with its arguments.
    public void _Open(string name, string mode, object[] args)
    {
        // Only the ColorPalette name does anything, and only when the painting box exists; other
        // names leave customColorOpen as it was.
        if (name == "ColorPalette" && this.controlPanel.paintingbox != null)
        {
            this.customColorOpen = true;
            this.controlPanel.paintingbox.colorPalette._Open();
        }
    }

    // The operation runs on the editor.
    public void AddOperation(UIDEOperation operation)
    {
        // The operation runs at once against this editor; nothing is queued or kept here.
        operation.Do(this);
    }

    // The add-layer dialogue opens.
    public void AddLayer(UnityEngine.Object source)
    {
        this.controlPanel.addLayerDialogue._Open();
    }

    // The add-orbit dialogue opens.
    public void AddOrbitRadius(DysonSphereLayer layer, DysonOrbit orbit)
    {
        this.controlPanel.addSwarmOrbitDialogue._Open();
    }

    // The swarm orbit is taken away.
    public void RemoveOrbitRadius(DysonOrbit orbit)
    {
        // With no orbit or no sphere in view the call does nothing; otherwise the swarm removes
        // the orbit by its id.
        if (orbit != null && this.sphere != null)
        {
            this.sphere.swarm.RemoveOrbit(orbit.id);
        }
    }

    public void ClearShellPanel(bool switchOffLayer = false)
    {
        this.selection.ClearComponentSelection();
    }
}
