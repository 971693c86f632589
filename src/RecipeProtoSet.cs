/*
 * Closes the generic ProtoSet over RecipeProto, the concrete set type the recipe resource is loaded as.
 */
public class RecipeProtoSet : ProtoSet<RecipeProto>
{
}
