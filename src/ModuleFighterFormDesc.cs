/*
 * A form function number, a position, a rotation and one float parameter for a fighter form.
 */
using UnityEngine;

public struct ModuleFighterFormDesc
{
	public int formFunc;

	public Vector3 formPos;

	public Quaternion formRot;

	public float formParam0;
}
