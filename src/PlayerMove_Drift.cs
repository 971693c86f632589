/*
 * Keeps a player's drifting movement state: the cached mecha, model transform and navigation, the
 * vertical thruster force, target and current altitude, separate RTS and move velocities, and an
 * in-water flag. Init ties it to a player. GameTick, DetermineDrift, UpdateJump and SwitchToFly
 * are its steps. UseDriftEnergy and UseThrustEnergy each take a velocity or force by ref, together
 * with an energy or time amount.
 */
using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Drift : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public float driftDownPrepareTime; public float verticalThrusterForce; public UnityEngine.Vector3 rtsVelocity; public UnityEngine.Vector3 moveVelocity; public float targetAltitude; public float currentAltitude; public bool inWater;
    /// <summary>
    /// The base set-up runs first, then the player's mecha is cached in mecha for the other members
    /// to read directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player)
    {
        base.Init(_player);
        this.mecha = _player.mecha;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DetermineDrift(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateJump(){}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SwitchToFly(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseDriftEnergy(ref UnityEngine.Vector3 vel, double energy){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseThrustEnergy(ref float force, double dt){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Drift(){}
}
