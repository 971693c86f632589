/*
 * Values set per prefab for an enemy unit: movement speeds, arrive and sensor ranges, and three
 * attack slots suffixed 0 to 2. Each slot has a range, interval, heat, damage and damage
 * increment, and coldSpeed and coldSpeedInc follow them.
 */
using UnityEngine;

public class EnemyUnitDesc : MonoBehaviour
{
	public float maxMovementSpeed;

	public float maxMovementAcceleration;

	public float marchMovementSpeed;

	public float assaultArriveRange;

	public float engageArriveRange;

	public float sensorRange;

	public float attackRange0;

	public int attackInterval0;

	public int attackHeat0;

	public int attackDamage0;

	public int attackDamageInc0;

	public float attackRange1;

	public int attackInterval1;

	public int attackHeat1;

	public int attackDamage1;

	public int attackDamageInc1;

	public float attackRange2;

	public int attackInterval2;

	public int attackHeat2;

	public int attackDamage2;

	public int attackDamageInc2;

	public int coldSpeed;

	public int coldSpeedInc;
}
