/*
 * The set of the tutorial categories (LDB.tutorialCategories).
 */
public class TutorialCategoryProtoSet : ProtoSet<TutorialCategoryProto>
{
}
