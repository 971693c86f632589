// The build tool that copies the selected buildings into a blueprint: active in the blueprint copy mode.
public class BuildTool_BlueprintCopy : BuildTool
{
	public override bool DetermineActive()
	{
		return this.actionBuild.blueprintCopyMode;
	}
}
