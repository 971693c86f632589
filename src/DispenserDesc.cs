/*
 * A MonoBehaviour holding a maximum courier count and a 64-bit energy-accumulation maximum.
 */
using UnityEngine;

public class DispenserDesc : MonoBehaviour
{
	public int maxCourierCount;
	public long maxEnergyAcc;
}
