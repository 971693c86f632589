// The upgrade tool: the entity at the cursor becomes the next grade of its building at a click, that grade's
// item taken from the package and the old one put back.
public class BuildTool_Upgrade : BuildTool
{
	public override bool DetermineActive()
	{
		return this.controller.cmd.mode == -2;
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.buildPreviews.Clear();
		if (this.castObjectId == 0)
		{
			this.ShowConditions();
			return;
		}
		EntityData entity = this.factory.entityPool[this.castObjectId];
		ItemProto item = LDB.items.Select(entity.protoId);
		ItemProto next = (item.Grade > 0 && item.Grade < item.Upgrades.Length) ? LDB.items.Select(item.Upgrades[item.Grade]) : null;
		BuildPreview bp = this.CreatePreview(next ?? item, entity.pos, 0f);
		bp.lpos = entity.pos;
		bp.lrot = entity.rot;
		bp.objId = this.castObjectId;
		bp.condition = (next == null) ? EBuildCondition.Failure : ((this.tmpPackage.GetItemCount(next.ID) < 1) ? EBuildCondition.NotEnoughItem : EBuildCondition.Ok);
		this.buildPreviews.Add(bp);
		this.ShowConditions();
		if (bp.condition == EBuildCondition.Ok && VFInput.onClick)
		{
			int inc;
			this.tmpPackage.TakeItem(next.ID, 1, out inc);
			this.player.TryAddItemToPackage(item.ID, 1, 0, true, bp.objId, true);
			this.factory.entityPool[bp.objId].protoId = next.ID;
		}
	}
}
