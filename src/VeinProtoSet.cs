/*
 * After deserialization, builds a map from a mined item ID to its EVeinType and answers lookups
 * from it, returning EVeinType.None for items that no vein mines.
 */
using System.Collections.Generic;

public class VeinProtoSet : ProtoSet<VeinProto>
{
    public Dictionary<int, EVeinType> veinTypeByItemId;

    public override void OnAfterDeserialize()
    {
        base.OnAfterDeserialize();
        EVeinType[] array = (EVeinType[])System.Enum.GetValues(typeof(EVeinType));
        veinTypeByItemId = new Dictionary<int, EVeinType>();
        for (int i = 0; i < dataArray.Length; i++)
        {
            VeinProto veinProto = dataArray[i];
            // Veins with no mined item are skipped, and a name must equal an enum member name
            // exactly to be added. A later vein mining the same item overwrites an earlier one.
            if (veinProto.MiningItem > 0)
            {
                for (int j = 0; j < array.Length; j++)
                {
                    if (veinProto.Name == array[j].ToString())
                    {
                        veinTypeByItemId[veinProto.MiningItem] = array[j];
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Throws a NullReferenceException if called before OnAfterDeserialize has created the map.
    /// </summary>
    public EVeinType GetVeinTypeByItemId(int itemId)
    {
        if (!veinTypeByItemId.TryGetValue(itemId, out var value))
        {
            return EVeinType.None;
        }
        return value;
    }
}
