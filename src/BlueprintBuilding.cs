/*
 * One building recorded in a blueprint: its item, its offset from the blueprint's anchor (in the frame of
 * the ground there: y up) and its yaw (degrees) relative to the blueprint's. BlueprintUtils keeps a scratch
 * map of these by index.
 */
[System.Serializable]
public class BlueprintBuilding {
    public int index;

    public int itemId;

    public UnityEngine.Vector3 localOffset;

    public float yaw;
}
