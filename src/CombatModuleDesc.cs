/*
 * Inspector component naming a fleet prototype id and fleet Transforms; it holds data only.
 */
using UnityEngine;

public class CombatModuleDesc : MonoBehaviour
{
    public int fleetProtoId;
    public Transform[] fleetTrans;
}
