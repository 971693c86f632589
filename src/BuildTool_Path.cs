using UnityEngine;

// The build tool for a belt, laid along a path: active with such an item in hand.
public class BuildTool_Path : BuildTool
{
	public override bool DetermineActive()
	{
		ItemProto item = LDB.items.Select(this.player.inhandItemId);
		return this.controller.cmd.mode == 0 && item != null && item.prefabDesc != null && item.prefabDesc.isBelt;
	}

	// Where the path starts on the ground, once a click has set it.
	public bool startSet;

	public Vector3 startPos;

	// Each path starts afresh when the tool opens.
	public override void _OnOpen()
	{
		this.startSet = false;
	}

	// A click on the ground sets the path's start. From there to the cursor a belt stands at each grid step,
	// previewed, and the next click builds them when all their conditions hold, each belt carrying on to the next.
	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.buildPreviews.Clear();
		if (this.castGround && !this.startSet && VFInput.onClick)
		{
			this.startSet = true;
			this.startPos = this.castGroundPos;
			return;
		}
		if (this.castGround && this.startSet)
		{
			ItemProto item = LDB.items.Select(this.player.inhandItemId);
			int count = Mathf.RoundToInt((this.castGroundPos - this.startPos).magnitude / CargoTraffic.kGridLength) + 1;
			for (int i = 0; i < count; i++)
			{
				this.buildPreviews.Add(this.CreatePreview(item, Vector3.Lerp(this.startPos, this.castGroundPos, (count > 1) ? ((float)i / (count - 1)) : 0f), this.actionBuild.yaw));
			}
		}
		bool ok = this.CheckBuildConditions();
		this.ShowConditions();
		if (ok && VFInput.onClick)
		{
			this.CreateBuildings();
			for (int i = 1; i < this.buildPreviews.Count; i++)
			{
				int beltId = this.factory.entityPool[this.buildPreviews[i - 1].objId].beltId;
				this.factory.cargoTraffic.beltPool[beltId].outputId = this.factory.entityPool[this.buildPreviews[i].objId].beltId;
			}
			this.startSet = false;
		}
	}
}
