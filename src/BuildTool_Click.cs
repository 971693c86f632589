// The build tool for one building at a click: with a building item in hand, a preview at the cursor's place
// on the ground, built when its condition holds and the left button goes down.
public class BuildTool_Click : BuildTool
{
	public override bool DetermineActive()
	{
		ItemProto item = LDB.items.Select(this.player.inhandItemId);
		return this.controller.cmd.mode == 0 && item != null && item.prefabDesc != null && item.ID != BuildTool_Reform.kFoundationItemId && !item.prefabDesc.isBelt && !item.prefabDesc.isInserter && !item.prefabDesc.isAddon;
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.buildPreviews.Clear();
		if (!this.castGround)
		{
			this.ShowConditions();
			return;
		}
		this.buildPreviews.Add(this.CreatePreview(LDB.items.Select(this.player.inhandItemId), this.castGroundPos, this.actionBuild.yaw));
		bool ok = this.CheckBuildConditions();
		this.ShowConditions();
		if (ok && VFInput.onClick)
		{
			this.CreateBuildings();
		}
	}
}
