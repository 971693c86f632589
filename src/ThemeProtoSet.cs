/*
 * The planet themes, loaded from Prototypes/ThemeProtoSet.
 */
public class ThemeProtoSet : ProtoSet<ThemeProto>
{
}
