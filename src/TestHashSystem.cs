/*
 * Keeps toggles for showing enemy, entity and craft bucket indices, but OnGUI draws nothing.
 */
using UnityEngine;

public class TestHashSystem : MonoBehaviour
{
    public bool showEnemyBucketIdx;
    public bool showEntityBucketIdx;
    public bool showCraftBucketIdx;

    public void OnGUI()
    {

    }
}
