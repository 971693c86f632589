/*
 * An abstract base component, so only subclasses can be added to objects; it carries mass, two
 * centers of mass and connection descriptions.
 */
using UnityEngine;

public abstract class CreationPartDesc : MonoBehaviour
{
    public float mass;
    public Vector3 centerOfMassOnDefSize;
    public Vector3 centerOfMassOnMaxSize;
    public CreationConnDesc[] conns;
}
