// The build tool that copies the selected buildings into a blueprint: active in the blueprint copy mode. A click
// on a building selects it (a second click leaves it out); the confirm key copies the selection into a blueprint,
// anchored at the first building selected, which the blueprint library's inspector shows to be named and saved.
using System.Collections.Generic;
using UnityEngine;

public class BuildTool_BlueprintCopy : BuildTool
{
	public List<int> selectedObjIds = new List<int>();

	public override bool DetermineActive()
	{
		return this.actionBuild.blueprintCopyMode;
	}

	public override void _OnOpen()
	{
		this.selectedObjIds.Clear();
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		if (VFInput.onClick && this.castObjectId != 0 && !this.selectedObjIds.Remove(this.castObjectId))
		{
			this.selectedObjIds.Add(this.castObjectId);
		}
		this.buildPreviews.Clear();
		for (int i = 0; i < this.selectedObjIds.Count; i++)
		{
			EntityData entity = this.factory.entityPool[this.selectedObjIds[i]];
			BuildPreview bp = this.CreatePreview(LDB.items.Select(entity.protoId), entity.pos, 0f);
			bp.lrot = entity.rot;
			bp.objId = entity.id;
			this.buildPreviews.Add(bp);
		}
		if (this.selectedObjIds.Count > 0 && VFInput.GetBindingDown(BuiltinKey.确认建造1))
		{
			UIBlueprintBrowser browser = UIRoot.instance.uiGame.blueprintBrowser;
			browser._Open();
			browser.inspector.EnterCopy(this.CopyBlueprint());
			this.actionBuild.blueprintCopyMode = false;
		}
	}

	// The selected buildings as a blueprint: each one's item, its offset from the first in the frame of the ground
	// there, and its yaw on its own ground; the icons are the first five items.
	public BlueprintData CopyBlueprint()
	{
		BlueprintData blueprint = UIBlueprintHelper.CreateBlueprintBase();
		Vector3 anchor = this.factory.entityPool[this.selectedObjIds[0]].pos;
		Quaternion invRot = Quaternion.Inverse(BuildTool.SphericalRotation(anchor, 0f));
		List<int> icons = new List<int>();
		blueprint.buildings = new BlueprintBuilding[this.selectedObjIds.Count];
		for (int i = 0; i < this.selectedObjIds.Count; i++)
		{
			EntityData entity = this.factory.entityPool[this.selectedObjIds[i]];
			BlueprintBuilding building = new BlueprintBuilding();
			building.index = i;
			building.itemId = entity.protoId;
			building.localOffset = invRot * (entity.pos - anchor);
			building.yaw = (Quaternion.Inverse(BuildTool.SphericalRotation(entity.pos, 0f)) * entity.rot).eulerAngles.y;
			blueprint.buildings[i] = building;
			if (icons.Count < 5 && !icons.Contains(entity.protoId))
			{
				icons.Add(entity.protoId);
			}
		}
		icons.CopyTo(blueprint.icons);
		return blueprint;
	}
}
