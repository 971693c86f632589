/*
 * The set of the tutorials (LDB.tutorials).
 */
public class TutorialProtoSet : ProtoSet<TutorialProto>
{
}
