/*
 * Inspector component giving a rough radius and an int collider override value; it has no logic.
 */
using UnityEngine;

public class CraftDesc : MonoBehaviour
{
    public float roughRadius;
    public int colliderComplexityOverride;
}
