/*
 * Holds a defense system and two turret-disk renderers, for levels 0 and 1, each an array, buffer,
 * capacity and material.
 */
using UnityEngine;

public struct TurretDiskDataRenderer
{
	public TurretDiskRD[] turretArr;

	public ComputeBuffer turretBuffer;

	public int turretCapacity;

	public Material turretDiskMaterial;
}

public class DefenseSystemRenderer
{
	public static bool turretGraphOn;

	public DefenseSystem defenseSystem;

	public TurretDiskDataRenderer level0DiskRenderer;

	public TurretDiskDataRenderer level1DiskRenderer;
}
