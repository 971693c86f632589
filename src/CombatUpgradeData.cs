/// <summary>
/// A plain struct of damage scales per damage kind, fleet port counts and ratio multipliers for
/// drones and ships. A default instance has every scale and ratio at 0, not 1, so values must be
/// set before they are used as multipliers.
/// </summary>
public struct CombatUpgradeData
{
    public float kineticDamageScale;
    public float energyDamageScale;
    public float blastDamageScale;
    public float magneticDamageScale;
    public int groundFleetPortCount;
    public int spaceFleetPortCount;
    public float combatDroneDamageRatio;
    public float combatDroneROFRatio;
    public float combatDroneDurabilityRatio;
    public float combatDroneSpeedRatio;
    public float combatShipDamageRatio;
    public float combatShipROFRatio;
    public float combatShipDurabilityRatio;
    public float combatShipSpeedRatio;
}
