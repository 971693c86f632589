/*
 * Inspector component of turret settings: a type, attack and sensor ranges with an increment, and
 * energy, interval, heat and damage ints. It also holds a damage increment, coldSpeed with its
 * increment, and muzzleY.
 */
using UnityEngine;

public class DFSTurretDesc : MonoBehaviour
{
    public EDFTurretType type;
    public float attackRange;
    public float sensorRange;
    public float rangeInc;
    public int attackEnergy;
    public int attackInterval;
    public int attackHeat;
    public int attackDamage;
    public int attackDamageInc;
    public int coldSpeed;
    public int coldSpeedInc;
    public float muzzleY;
}
