public class BlueprintCopyTool
{
}
