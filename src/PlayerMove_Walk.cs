using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Walk : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public bool isGrounded; public float jumpCoolTime; public float jumpedTime; public float jumpingVertSpeed; public float jumpStartVertSpeed; public float groundedTime; public float groundDist; public float flyUpChance; public UnityEngine.Vector3 rtsVelocity; public UnityEngine.Vector3 moveVelocity;  public int jumpDelay;  public int jumpDelayTick;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player)
    {
        base.Init(_player);
        this.mecha = _player.mecha;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei)
    {
        if (this.player.movementState != EMovementState.Walk)
        {
            return;
        }
        // On the ground (or in a jump above it) the move keys walk the player over the planet at the mecha's walk speed.
        Transform trans = this.player.transform;
        float radius = this.player.planetData.realRadius;
        Vector3 up = trans.localPosition.normalized;
        this.groundDist = trans.localPosition.magnitude - radius;
        this.isGrounded = this.groundDist <= 0f;
        this.UpdateJump();
        if (this.player.movementState != EMovementState.Walk)
        {
            return;
        }
        this.moveVelocity = this.controller.GetMoveDirection(up) * this.mecha.walkSpeed;
        this.UseWalkEnergy(ref this.moveVelocity, (this.moveVelocity.sqrMagnitude > 0f) ? this.mecha.walkPower / 60.0 : 0.0);
        this.controller.velocity = this.moveVelocity + up * this.jumpingVertSpeed;
        Vector3 pos = trans.localPosition + this.controller.velocity / 60f;
        this.groundDist = Mathf.Max(pos.magnitude - radius, 0f);
        if (this.groundDist == 0f)
        {
            this.jumpingVertSpeed = 0f;
        }
        trans.localPosition = pos.normalized * (radius + this.groundDist);
        this.controller.UpdateRotation();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AlwaysUpdate(float dt){}
    // The jump key on the ground jumps (if the core has the jump's energy); in the air the take-off key flies, and
    // else the jump slows and falls back. Whether the player jumped.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UpdateJump()
    {
        if (this.isGrounded)
        {
            if (!BuiltInKeys.GetKey(BuiltinKey.跳跃).GetKeyDown() || !this.UseJumpEnergy())
            {
                return false;
            }
            this.jumpStartVertSpeed = this.mecha.jumpSpeed;
            this.jumpingVertSpeed = this.jumpStartVertSpeed;
            return true;
        }
        if (BuiltInKeys.GetKey(BuiltinKey.起飞).GetKeyDown())
        {
            this.SwitchToFly();
            return false;
        }
        this.jumpingVertSpeed -= Physics.gravity.magnitude / 60f;
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SwitchToFly()
    {
        this.jumpingVertSpeed = 0f;
        this.player.movementState = EMovementState.Fly;
    }
    // The core pays the energy of the step; short of it, the step shrinks to what it has.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseWalkEnergy(ref UnityEngine.Vector3 vel, double energy)
    {
        vel *= (float)this.mecha.UseEnergy(energy);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UseJumpEnergy()
    {
        if (this.mecha.coreEnergy < this.mecha.jumpEnergy)
        {
            return false;
        }
        this.mecha.coreEnergy -= this.mecha.jumpEnergy;
        return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Walk(){}
}
