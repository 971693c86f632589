using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Fly : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public float verticalThrusterForce; public float targetAltitude; public float currentAltitude; public UnityEngine.Vector3 rtsVelocity; public UnityEngine.Vector3 moveVelocity;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetFlyState(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNavigationArrive(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseFlyEnergy(ref UnityEngine.Vector3 vel, double energy){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseThrustEnergy(ref float force, float vspeed, double dt){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Fly(){}
}
