/*
 * Values set per prefab for a fleet: motion limits, sensor and active-area ranges, and assemble
 * and charging counts. Port transforms and port descriptions are kept in two separate arrays.
 */
using UnityEngine;

public class FleetDesc : MonoBehaviour
{
	public float initializeUnitSpeedScale;

	public float sensorRange;

	public float maxActiveArea;

	public float maxMovementSpeed;

	public float maxMovementAcceleration;

	public float maxRotateAcceleration;

	public int maxAssembleCount;

	public int maxChargingCount;

	public Transform[] portTrans;

	public FleetPortDesc[] ports;
}
