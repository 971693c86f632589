using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Walk : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public bool isGrounded; public float jumpCoolTime; public float jumpedTime; public float jumpingVertSpeed; public float jumpStartVertSpeed; public float groundedTime; public float groundDist; public float flyUpChance; public UnityEngine.Vector3 rtsVelocity; public UnityEngine.Vector3 moveVelocity;  public int jumpDelay;  public int jumpDelayTick;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlwaysUpdate(float dt){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UpdateJump(){ return default;}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SwitchToFly(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseWalkEnergy(ref UnityEngine.Vector3 vel, double energy){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UseJumpEnergy(){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Walk(){}
}
