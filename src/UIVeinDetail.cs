/*
 * Keeps one UIVeinDetailNode tip for each pair of planet and vein group, under contentTrans.
 * Assigning inspectPlanet always goes through SetInspectPlanet, which closes every existing tip,
 * stores the planet, and opens the tip of each vein's group through CreateOrOpenATip. _OnUpdate
 * picks up the local planet whenever none is inspected, and _OnClose clears it through the setter.
 * Tips are closed, never removed, so they stay in allTips and are reused when the same planet and
 * group come back.
 */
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

    /// <summary>
    /// Backing field of inspectPlanet, written only by SetInspectPlanet and _OnInit.
    /// </summary>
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
            // Always runs SetInspectPlanet, so assigning the planet already inspected still closes
            // all tips and reopens its own.
            SetInspectPlanet(value);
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
        // Clears the field directly, bypassing the setter, so no tip is closed here.
        vd = null;
        return true;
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
        // Going through the setter with null closes every tip, and SetInspectPlanet then returns
        // at its null check.
        inspectPlanet = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateCursorNodeVisible(out int castIndex)
    {
        // An out parameter must be assigned before return; here it is set to -1.
        castIndex = -1;
    }

    // Open on no planet (as the vein detail function opens), the tips show the local planet's vein groups.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        // Once vd is set this branch stops firing. After _OnClose resets vd to null, the next
        // update takes the local planet again.
        if (vd == null && GameMain.localPlanet != null)
        {
            inspectPlanet = GameMain.localPlanet;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetInspectPlanet(PlanetData planet)
    {
        // The tips of the planet inspected before close; the new planet opens one tip per vein group.
        foreach (UIVeinDetailNode tip in allTips)
        {
            tip._Close();
        }
        vd = planet;
        // A null planet and a planet with no raw data both leave every tip closed.
        if (vd == null || vd.data == null)
        {
            return;
        }
        PlanetRaw raw = vd.data;
        // Slot 0 is skipped and veinCursor is an exclusive bound. For example, with veinCursor 4
        // only slots 1 to 3 are checked, and any slot with id 0 is passed over.
        for (int i = 1; i < raw.veinCursor; i++)
        {
            if (raw.veinPool[i].id != 0)
            {
                // Veins that share a group index reach the same tip: the first call creates it,
                // and later calls find it and only reopen it.
                CreateOrOpenATip(vd.factory, raw.veinPool[i].groupIndex);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UIVeinDetailNode CreateOrOpenATip(PlanetFactory factory, int vgIndex)
    {
        // A tip is keyed by the factory's planet when a factory is given, otherwise by the
        // inspected planet, so a null factory still gives a key.
        PlanetData tipPlanet = (factory != null) ? factory.planet : vd;
        foreach (UIVeinDetailNode tip in allTips)
        {
            // Planets are matched by reference together with the group index, and the first
            // matching tip is returned.
            if (tip.planet == tipPlanet && tip.veinGroupIndex == vgIndex)
            {
                tip._Open();
                return tip;
            }
        }
        // The planet and group are set before _Create and _Init, so both calls run with the tip's
        // key already in place.
        UIVeinDetailNode node = Instantiate(nodePrefab, contentTrans);
        node.planet = tipPlanet;
        node.veinGroupIndex = vgIndex;
        node._Create();
        node._Init(null);
        // Added before _Open, so any later lookup, including one made during this open, finds the
        // new tip.
        allTips.Add(node);
        node._Open();
        return node;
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
