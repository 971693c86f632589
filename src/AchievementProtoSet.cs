/*
 * The set of the achievements (LDB.achievements).
 */
public class AchievementProtoSet : ProtoSet<AchievementProto>
{
}
