/*
 * Holds a HatredList, a target and hate, add and merge toggles with a list to merge. Start and
 * Update act on none of them.
 */
using UnityEngine;

public class TestHatredList : MonoBehaviour
{
    public HatredList h;
    public HatredTarget ht;
    public bool hate;
    public bool add;
    public bool merge;
    public HatredList beMergedList;

    public void Start()
    {
    }

    public void Update()
    {
    }
}
