/*
 * Returns a signal sprite by index, using entry 0 when the index is out of range; SignalId packs
 * type * 1000 + ID, so type 2 with ID 5 gives 2005.
 */
using UnityEngine;

public class SignalProtoSet : ProtoSet<SignalProto>
{
    public Sprite IconSprite(int signalId)
    {
        return dataArray[(signalId >= 0 && signalId < dataArray.Length) ? signalId : 0].iconSprite;
    }

    public static int SignalId(ESignalType signalType, int protoId)
    {
        return (int)signalType * 1000 + protoId;
    }
}
