/*
 * Mutable data record for one build gizmo: an item, its prefab description, two world poses,
 * display flags, a build condition and a gizmo instance, with no logic of its own.
 */
using UnityEngine;

public class BuildGizmoDesc
{
    public EGizmoType gizmoType;

    public ItemProto item;

    public PrefabDesc desc;

    public Vector3 wpos;

    public Quaternion wrot;

    public Vector3 wpos2;

    public Quaternion wrot2;

    public bool t1;

    public bool t2;

    public int objId;

    public bool showBody;

    public bool showPorts;

    public bool showSlots;

    public EBuildCondition condition;

    public int[] refArr;

    public GizmoBase gizmo;
}
