/*
 * The set of the milestones (LDB.milestones).
 */
public class MilestoneProtoSet : ProtoSet<MilestoneProto>
{
}
