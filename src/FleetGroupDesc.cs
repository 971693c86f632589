/*
 * Holds the transforms of the fleets in a group, set on a component.
 */
using UnityEngine;

public class FleetGroupDesc : MonoBehaviour
{
	public Transform[] fleetTrans;
}
