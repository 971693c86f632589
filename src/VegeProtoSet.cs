/*
 * The vegetation kinds, loaded from Prototypes/VegeProtoSet.
 */
public class VegeProtoSet : ProtoSet<VegeProto>
{
}
