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
            _brushMode = value;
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
}
