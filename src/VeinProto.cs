/*
 * Holds one vein kind's data: its Name, which matches an EVeinType member, and the ID of the item
 * that mining it yields (0 when it yields none).
 */
using System;

[Serializable]
public class VeinProto : Proto
{
    public int MiningItem;
}
