/*
 * Unity component holding a turret id, a TurretComponent field and five boolean toggles that can
 * be edited in the Inspector, alongside the Start, Update and OnGUI messages that Unity calls.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestTurretComp : MonoBehaviour
{
    public int turretId;

    public TurretComponent turret;

    public bool reduceFire;

    public bool DFUpgradeInLocalStar;

    public bool killLocalPlanetGroundEnemy;

    public bool fillUpThreatLocalGround;

    public bool fillUpThreatLocalSpace;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGUI()
    {
    }
}
