using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Sail : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public float maxSailSpeed; public float maxWarpSpeed; public double warpSpeedControl; public GalaxyData galaxy; public double input_aff_0; public double input_aff_1; public double input_aff_2; public double input_cd; public VectorLF3 uForce; public SailPoser sailPoser; public int sailCounter; public VectorLF3 visual_uvel; public double max_acc; public double energy_scale; public static bool dndMode; public int throwSolarSailOrbit; public int throwSolarSailSeed; private bool fa; public UnityEngine.Vector3 fastTravelTargetLPos; public VectorLF3 fastTravelTargetUPos; public PlanetData fastTravelTargetPlanet; public float ext_targetSpeed;
    public double targetAtten { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    public double currentWarpSpeed { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    public VectorLF3 currentWarpVelocity { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player)
    {
        base.Init(_player);
        this.mecha = _player.mecha;
        this.maxSailSpeed = this.mecha.maxSailSpeed;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetSailState(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei)
    {
        if (this.player.movementState != EMovementState.Sail)
        {
            return;
        }
        // In space the move keys sail the player at the sail's top speed along the game camera's view (turned into
        // the universe by the local planet's rotation, the scene's frame); let go, it keeps its speed.
        Transform cam = GameCamera.main.transform;
        Vector3 dir = this.controller.GetMoveDirection(cam.up);
        if (dir != Vector3.zero)
        {
            VectorLF3 dvel = (VectorLF3)(this.player.gameData.localPlanet.runtimeRotation * dir) * (double)this.maxSailSpeed - this.player.uVelocity;
            this.UseSailEnergy(ref dvel);
            this.player.uVelocity += dvel;
        }
        this.player.uPosition += this.player.uVelocity / 60.0;
        this.ext_targetSpeed = this.player.sailSpeed;
        // Coming down near a planet of the star, the player lands there (on the ground below it), and walks.
        foreach (PlanetData planet in this.player.gameData.localStar.planets)
        {
            VectorLF3 toPlanet = planet.uPosition - this.player.uPosition;
            if (toPlanet.magnitude < (double)(planet.realRadius + PlayerMove_Sail.kLandAltitude) && VectorLF3.Dot(toPlanet, this.player.uVelocity) > 0.0)
            {
                Vector3 ground = Quaternion.Inverse(planet.runtimeRotation) * (Vector3)(-toPlanet);
                this.player.uVelocity = VectorLF3.zero;
                this.player.movementState = EMovementState.Walk;
                this.player.gameData.ArrivePlanet(planet);
                this.player.transform.localPosition = ground.normalized * planet.realRadius;
                this.controller.velocity = Vector3.zero;
                this.controller.UpdateRotation();
                return;
            }
        }
    }

    // The altitude above a planet's ground below which a player sailing toward it lands.
    public const float kLandAltitude = 100f;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SoftLimit(VectorLF3 center, double hitRadius, double softRadius, float strength, ref VectorLF3 pos, ref VectorLF3 vel){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(ref VectorLF3 force, double dt, double scale = 1){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(double dvel, double scale = 1){ return default;}
    // The core pays for the change of the sail's velocity (the thrusters' power for the acceleration over a second);
    // short of energy, the change shrinks to what it has. The energy used.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(ref VectorLF3 dvel, double scale = 1)
    {
        double energy = this.mecha.thrustPowerPerAcc * dvel.magnitude * scale;
        double share = this.mecha.UseEnergy(energy);
        dvel *= share;
        return energy * share;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool UseWarpEnergy(double dt, double scale = 1){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ThrowSolarSailLogic_Sandbox(){}
    public bool fastTravelling { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } [MethodImpl(MethodImplOptions.NoInlining)]  set { } }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PrepareForFastTravel(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartFastTravelToPlanet(PlanetData destPlanet){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartFastTravelToUPosition(VectorLF3 uPos){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FastTravelToPlanetFinally(PlanetData planet){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPlayerStatesAfterFastTravel(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PlayerMove_Sail(){}

    // The sail's astro detail (how much of the near astros the view shows, 0 to 1) and the flash of a boost (0 to 1).
    public float astroDetail;
    public float flashAlpha;
}
