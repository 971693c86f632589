/// <summary>
/// Closes the generic ProtoSet over TechProto, the concrete set type the tech resource is loaded as.
/// </summary>
public class TechProtoSet : ProtoSet<TechProto>
{
}
