/*
 * Inspector component with a drone count, a build range and a drone eject position; it holds data
 * only.
 */
using UnityEngine;

public class ConstructionModuleDesc : MonoBehaviour
{
    public int droneCount;
    public float buildRange;
    public Vector3 droneEjectPos;
}
