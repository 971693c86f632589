/*
 * The set of the advisor's tips (LDB.advisorTips).
 */
public class AdvisorTipProtoSet : ProtoSet<AdvisorTipProto>
{
}
