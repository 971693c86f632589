/*
 * Holds the state of a drag-driven control mode: the mecha, its model transform, a body radius,
 * and the mouse position and tick where a drag began, with kDragMin a fixed constant.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class PlayerAction_Rts : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public float bodyRadius; public UnityEngine.Vector3 dragBeginMousePosition; public long dragBeginTick; public const float kDragMin = 64f;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerAction_Rts(){}
}
