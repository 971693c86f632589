/*
 * Keeps references for a gizmo drawn over the space view: a camera, grid and indicator transforms,
 * prefabs for two point markers and a connecting line, a line color, and height and grid offsets.
 * On init it caches the game data and the main player. Both init and each open call
 * DetermineVisible, so visibility is decided again whenever the gizmo opens.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class UISpaceCommandGizmo : ManualBehaviour
{
    [SerializeField]
    public UIGame uiGame;
    [SerializeField]
    public Camera screenCamera;
    [SerializeField]
    public Transform gridTrans;
    [SerializeField]
    public Transform indicatorTrans;
    [SerializeField]
    public MeshRenderer pointAPrefab;
    [SerializeField]
    public MeshRenderer pointBPrefab;
    [SerializeField]
    public LineRenderer connLinePrefab;
    [SerializeField]
    public Color lineColor;
    public GameData gameData;
    public Player player;
    public float heightOffset;

    public float heightChangeRate;

    public Vector3 gridOffset;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        this.gameData = GameMain.data;
        this.player = GameMain.mainPlayer;
        this.DetermineVisible();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        this.DetermineVisible();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineVisible()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnLateUpdate()
    {
    }
}
