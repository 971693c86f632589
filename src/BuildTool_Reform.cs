using System.Collections.Generic;

// The reform tool: with foundation in hand, the ground over the square of grid points around the cursor
// (brushSize points a side) takes the brush's type (brushType, picked in UIReformSelect) and is raised level
// just above the planet's radius at a click. Each point not yet reformed costs one foundation.
public class BuildTool_Reform : BuildTool
{
	public const int kFoundationItemId = 1131;

	public int brushSize = 3;

	public int brushType = 1;

	// The grid points of the area under the cursor, and how many foundations reforming them takes.
	public List<int> cursorIndices = new List<int>();

	public int cursorCost;

	public EBuildCondition condition;

	public override bool DetermineActive()
	{
		return this.controller.cmd.mode == 0 && this.player.inhandItemId == BuildTool_Reform.kFoundationItemId;
	}

	public override void _OnOpen()
	{
		UIReformSelect reformSelect = (UIRoot.instance != null && UIRoot.instance.uiGame != null) ? UIRoot.instance.uiGame.reformSelect : null;
		if (reformSelect != null)
		{
			reformSelect.reformTool = this;
			reformSelect.platform = this.factory.platformSystem;
			reformSelect._Open();
		}
	}

	public override void _OnClose()
	{
		UIReformSelect reformSelect = (UIRoot.instance != null && UIRoot.instance.uiGame != null) ? UIRoot.instance.uiGame.reformSelect : null;
		if (reformSelect != null)
		{
			reformSelect._Close();
		}
		base._OnClose();
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.cursorIndices.Clear();
		this.cursorCost = 0;
		if (!this.castGround)
		{
			return;
		}
		PlatformSystem platform = this.factory.platformSystem;
		PlanetRaw data = this.planet.data;
		int center = platform.GetReformIndexForPosition(this.castGroundPos);
		int lat = center / data.stride;
		int lng = center % data.stride;
		int from = -(this.brushSize / 2);
		for (int i = from; i < from + this.brushSize; i++)
		{
			for (int j = from; j < from + this.brushSize; j++)
			{
				if (lat + i < 0 || lat + i > data.precision)
				{
					continue;
				}
				int index = (lat + i) * data.stride + (lng + j + data.stride) % data.stride;
				this.cursorIndices.Add(index);
				this.cursorCost += (platform.reformData[index] == 0) ? 1 : 0;
			}
		}
		this.condition = (this.tmpPackage.GetItemCount(BuildTool_Reform.kFoundationItemId) < this.cursorCost) ? EBuildCondition.NotEnoughItem : EBuildCondition.Ok;
		this.actionBuild.model.cursorState = (this.condition == EBuildCondition.Ok) ? 0 : -1;
		this.actionBuild.model.cursorText = BuildPreview.GetConditionText(this.condition);
		if (this.condition == EBuildCondition.Ok && VFInput.onClick)
		{
			int inc;
			this.tmpPackage.TakeItem(BuildTool_Reform.kFoundationItemId, this.cursorCost, out inc);
			for (int k = 0; k < this.cursorIndices.Count; k++)
			{
				platform.reformData[this.cursorIndices[k]] = (byte)this.brushType;
				data.heightData[this.cursorIndices[k]] = this.planet.radius + 0.2f;
			}
		}
	}
}
