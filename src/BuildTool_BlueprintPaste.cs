// The blueprint paste tool: in the blueprint paste mode, each building of the blueprint becomes a preview
// at its offset from the cursor's place (turned by the build's yaw); the paste tip and function panel of the
// game UI show them while the tool is open, and a click (or the panel's lay button) places them when every
// condition holds.
public class BuildTool_BlueprintPaste : BuildTool
{
	public bool allOk;

	// Raised with the blueprint each time one is pasted.
	public static event System.Action<BlueprintData> onPasted;

	public override bool DetermineActive()
	{
		return this.actionBuild.blueprintPasteMode && this.actionBuild.blueprint != null;
	}

	public override void _OnOpen()
	{
		UIGame uiGame = (UIRoot.instance != null) ? UIRoot.instance.uiGame : null;
		if (uiGame != null && uiGame.blueprintPasteTip != null)
		{
			uiGame.blueprintPasteTip.pasteBuildTool = this;
			uiGame.blueprintPasteTip._Open();
		}
		if (uiGame != null && uiGame.blueprintPastePanel != null)
		{
			uiGame.blueprintPastePanel.pasteBuildTool = this;
			uiGame.blueprintPastePanel._Open();
		}
	}

	public override void _OnClose()
	{
		UIGame uiGame = (UIRoot.instance != null) ? UIRoot.instance.uiGame : null;
		if (uiGame != null && uiGame.blueprintPasteTip != null)
		{
			uiGame.blueprintPasteTip._Close();
		}
		if (uiGame != null && uiGame.blueprintPastePanel != null)
		{
			uiGame.blueprintPastePanel._Close();
		}
		base._OnClose();
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.buildPreviews.Clear();
		this.allOk = false;
		if (!this.castGround)
		{
			this.ShowConditions();
			return;
		}
		UnityEngine.Quaternion rot = BuildTool.SphericalRotation(this.castGroundPos, this.actionBuild.yaw);
		BlueprintBuilding[] buildings = this.actionBuild.blueprint.buildings;
		for (int i = 0; i < buildings.Length; i++)
		{
			this.buildPreviews.Add(this.CreatePreview(LDB.items.Select(buildings[i].itemId), this.castGroundPos + rot * buildings[i].localOffset, this.actionBuild.yaw + buildings[i].yaw));
		}
		this.allOk = this.CheckBuildConditions();
		this.ShowConditions();
		if (VFInput.onClick)
		{
			this.Paste();
		}
	}

	// Places the previews when every condition holds; whether it did.
	public bool Paste()
	{
		if (!this.allOk)
		{
			return false;
		}
		this.CreateBuildings();
		this.allOk = false;
		GameMain.data.gameLogic?.milestoneLogic.NotifyOnUseBlueprint(this.actionBuild.blueprint);
		if (BuildTool_BlueprintPaste.onPasted != null)
		{
			BuildTool_BlueprintPaste.onPasted(this.actionBuild.blueprint);
		}
		return true;
	}
}
