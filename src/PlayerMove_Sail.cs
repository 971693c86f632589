using System.Runtime.CompilerServices;
using UnityEngine;


public class PlayerMove_Sail : PlayerAction { public Mecha mecha; public UnityEngine.Transform model; public PlayerNavigation navigation; public float maxSailSpeed; public float maxWarpSpeed; public double warpSpeedControl; public GalaxyData galaxy; public double input_aff_0; public double input_aff_1; public double input_aff_2; public double input_cd; public VectorLF3 uForce; public SailPoser sailPoser; public int sailCounter; public VectorLF3 visual_uvel; public double max_acc; public double energy_scale; public static bool dndMode; public int throwSolarSailOrbit; public int throwSolarSailSeed; private bool fa; public UnityEngine.Vector3 fastTravelTargetLPos; public VectorLF3 fastTravelTargetUPos; public PlanetData fastTravelTargetPlanet; public float ext_targetSpeed;
    public double targetAtten { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    public double currentWarpSpeed { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    public VectorLF3 currentWarpVelocity { [MethodImpl(MethodImplOptions.NoInlining)]  get { return default; } }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(Player _player){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetSailState(){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void GameTick(long timei){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SoftLimit(VectorLF3 center, double hitRadius, double softRadius, float strength, ref VectorLF3 pos, ref VectorLF3 vel){}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(ref VectorLF3 force, double dt, double scale = 1){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(double dvel, double scale = 1){ return default;}
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double UseSailEnergy(ref VectorLF3 dvel, double scale = 1){ return default;}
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
