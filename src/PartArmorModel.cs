/*
 * A component that holds a reference to a PartArmor.
 */
using UnityEngine;

public class PartArmorModel : MonoBehaviour
{
	public PartArmor partArmor;
}
