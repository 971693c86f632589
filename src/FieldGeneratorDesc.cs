/*
 * Energy capacity and two energy requirement values for a field generator, all stored as longs.
 */
using UnityEngine;

public class FieldGeneratorDesc : MonoBehaviour
{
	public long energyCapacity;

	public long energyRequire0;

	public long energyRequire1;
}
