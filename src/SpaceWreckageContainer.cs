/*
 * One sector's wreckage fragments, their scene group, write position, capacity and reusable slot ids.
 */
using UnityEngine;


public class SpaceWreckageContainer
{
    public SectorModel sectorModel;

    public GameObject wreckageGroup;
    public Transform wreckageGroupTrans;

    public SpaceWreckageFragmentRuntime[] fragments;
    public int cursor;
    public int capacity;
    public int[] recycleIds;
    public int recycleCursor;

    // Room for the sector's fragments, under a group of their own beside the model.
    public void Init(SectorModel _sectorModel)
    {
        this.sectorModel = _sectorModel;
        this.wreckageGroup = new GameObject("Space Wreckage");
        this.wreckageGroupTrans = this.wreckageGroup.transform;
        this.wreckageGroupTrans.SetParent(this.sectorModel.transform, false);
        this.capacity = 16;
        this.fragments = new SpaceWreckageFragmentRuntime[this.capacity];
        this.recycleIds = new int[this.capacity];
        this.cursor = 1;
        this.recycleCursor = 0;
    }

    public void Free()
    {
        if (this.wreckageGroup != null)
        {
            Object.Destroy(this.wreckageGroup);
        }
        this.wreckageGroup = null;
        this.wreckageGroupTrans = null;
        this.fragments = null;
        this.recycleIds = null;
        this.capacity = 0;
        this.cursor = 0;
        this.recycleCursor = 0;
        this.sectorModel = null;
    }

    // A destroyed unit leaves a fragment where it was: its id.
    public int AddWreckage(ref EnemyData enemy)
    {
        if (this.cursor == this.capacity)
        {
            this.capacity *= 2;
            System.Array.Resize(ref this.fragments, this.capacity);
            System.Array.Resize(ref this.recycleIds, this.capacity);
        }
        int id = this.cursor++;
        this.fragments[id] = new SpaceWreckageFragmentRuntime { id = id, modelIndex = enemy.modelIndex, protoId = enemy.protoId, pos = enemy.pos };
        return id;
    }
}
