/// <summary>
/// Closes the generic ProtoSet over VeinProto, the concrete set type the vein resource is loaded as.
/// </summary>
public class VeinProtoSet : ProtoSet<VeinProto>
{
}
