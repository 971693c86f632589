using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIVeinDetail : ManualBehaviour
{
    [SerializeField]
    public RectTransform contentTrans;

    [SerializeField]
    public UIVeinDetailNode nodePrefab;

    [SerializeField]
    public UIVeinDetailNode cursorNode;

    [NonSerialized]
    public List<UIVeinDetailNode> allTips = new List<UIVeinDetailNode>();

    private PlanetData vd = null;

    public ulong[] _tmpNearVeinGroupIdBitMap = null;

    public bool willRecalculate = false;

    public PlanetData inspectPlanet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return vd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        vd = null;
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCursorNodeVisible(out int castIndex)
    {
        castIndex = -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInspectPlanet(PlanetData planet)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UIVeinDetailNode CreateOrOpenATip(PlanetFactory factory, int vgIndex)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnVeinGroupsRecalculated()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoVeinGroupsRecalculate()
    {

    }
}
