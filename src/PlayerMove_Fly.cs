using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Fly : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public float verticalThrusterForce; public float targetAltitude; public float currentAltitude; public UnityEngine.Vector3 rtsVelocity; public UnityEngine.Vector3 moveVelocity;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player)
    {
        base.Init(_player);
        this.mecha = _player.mecha;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetFlyState(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei)
    {
        if (this.player.movementState != EMovementState.Fly)
        {
            return;
        }
        // Above the ground the move keys fly the player at the mecha's walk speed, the fly-up and fly-down keys climb
        // and sink at its jump speed while the thrusters hold it up; down on the ground it walks again.
        Transform trans = this.player.transform;
        float radius = this.player.planetData.realRadius;
        Vector3 up = trans.localPosition.normalized;
        this.moveVelocity = this.controller.GetMoveDirection(up) * this.mecha.walkSpeed;
        this.UseFlyEnergy(ref this.moveVelocity, (this.moveVelocity.sqrMagnitude > 0f) ? this.mecha.walkPower / 60.0 : 0.0);
        float vspeed = ((BuiltInKeys.GetKey(BuiltinKey.飞行上升0).GetKey() ? 1f : 0f) - (BuiltInKeys.GetKey(BuiltinKey.飞行下降0).GetKey() ? 1f : 0f)) * this.mecha.jumpSpeed;
        this.verticalThrusterForce = Physics.gravity.magnitude;
        this.UseThrustEnergy(ref this.verticalThrusterForce, vspeed, 1.0 / 60.0);
        if (this.verticalThrusterForce < Physics.gravity.magnitude)
        {
            vspeed = -this.mecha.jumpSpeed;
        }
        this.controller.velocity = this.moveVelocity + up * vspeed;
        Vector3 pos = trans.localPosition + this.controller.velocity / 60f;
        this.currentAltitude = Mathf.Max(pos.magnitude - radius, 0f);
        trans.localPosition = pos.normalized * (radius + this.currentAltitude);
        this.controller.UpdateRotation();
        if (vspeed < 0f && this.currentAltitude == 0f)
        {
            this.player.movementState = EMovementState.Walk;
        }
        // The sail key takes the player up into space at the sail's top speed.
        else if (BuiltInKeys.GetKey(BuiltinKey.航行模式加速).GetKeyDown())
        {
            this.player.uVelocity = (VectorLF3)(this.player.planetData.runtimeRotation * up) * (double)this.mecha.maxSailSpeed;
            this.player.planetData = null;
            this.player.movementState = EMovementState.Sail;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnNavigationArrive(){}
    // The core pays the energy of the flight; short of it, the flight slows to what it has.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseFlyEnergy(ref UnityEngine.Vector3 vel, double energy)
    {
        vel *= (float)this.mecha.UseEnergy(energy);
    }
    // The thrusters push with the force (m/s²) for dt, the core paying their power; short of energy, they push less.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseThrustEnergy(ref float force, float vspeed, double dt)
    {
        force *= (float)this.mecha.UseEnergy(this.mecha.thrustPowerPerAcc * (double)force * dt);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Fly(){}
}
