/*
 * Fields-only holder for one sector's wreckage fragments, their scene group, write position,
 * capacity and reusable slot ids.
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
}
