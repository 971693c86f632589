// The build tool for an addon, set onto a building: active with such an item in hand.
public class BuildTool_Addon : BuildTool
{
	public override bool DetermineActive()
	{
		ItemProto item = LDB.items.Select(this.player.inhandItemId);
		return this.controller.cmd.mode == 0 && item != null && item.prefabDesc != null && item.prefabDesc.isAddon;
	}
}
