// The build tool for a belt, laid along a path: active with such an item in hand.
public class BuildTool_Path : BuildTool
{
	public override bool DetermineActive()
	{
		ItemProto item = LDB.items.Select(this.player.inhandItemId);
		return this.controller.cmd.mode == 0 && item != null && item.prefabDesc != null && item.prefabDesc.isBelt;
	}
}
