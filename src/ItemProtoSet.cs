/*
 * Closes the generic ProtoSet over ItemProto, the concrete set type the item resource is loaded as.
 */
public class ItemProtoSet : ProtoSet<ItemProto>
{
}
