/*
 * Groups collider pooling data by type: box, capsule and sphere colliders each get a prefab, a
 * pool array, a capacity and a cursor.
 */
using UnityEngine;

public class ColliderPool : MonoBehaviour
{
    /// <summary>
    /// Static, so every ColliderPool component shares this one reference.
    /// </summary>
    private static ColliderPool _instance;

    //Prefabs
    public BoxCollider bcPrefab;      
    public CapsuleCollider ccPrefab;
    public SphereCollider scPrefab;

    //Pools
    public BoxCollider[] bcPool;
    public CapsuleCollider[] ccPool;
    public SphereCollider[] scPool;

    //Capacities
    public int bcCap;
    public int ccCap;
    public int scCap;

    //Cursors
    public int bcCursor;
    public int ccCursor;
    public int scCursor;
}
