// The build tool for an inserter, set between two buildings: active with such an item in hand.
public class BuildTool_Inserter : BuildTool
{
	public override bool DetermineActive()
	{
		ItemProto item = LDB.items.Select(this.player.inhandItemId);
		return this.controller.cmd.mode == 0 && item != null && item.prefabDesc != null && item.prefabDesc.isInserter;
	}

	// The building the inserter takes from, picked by the first click (0: none yet).
	public int pickTarget;

	// A click on a building picks the one the inserter takes from, the next on another building the one it puts
	// into: the inserter is built on the ground midway between them, its item taken from the package. A click off
	// the buildings, or with no such item in the package, is refused.
	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		if (!VFInput.onClick)
		{
			return;
		}
		int objId = UnityEngine.Mathf.Max(this.castObjectId, 0);
		this.buildPreviews.Clear();
		this.ShowConditions();
		if (objId == 0 || objId == this.pickTarget)
		{
			this.actionBuild.model.cursorState = -1;
			this.actionBuild.model.cursorText = BuildPreview.GetConditionText(EBuildCondition.NeedConn);
			return;
		}
		if (this.pickTarget == 0)
		{
			this.pickTarget = objId;
			return;
		}
		BuildPreview bp = this.CreatePreview(LDB.items.Select(this.player.inhandItemId), (this.factory.entityPool[this.pickTarget].pos + this.factory.entityPool[objId].pos) * 0.5f, this.actionBuild.yaw);
		bp.inputObjId = this.pickTarget;
		bp.outputObjId = objId;
		bp.condition = (this.tmpPackage.GetItemCount(bp.item.ID) < 1) ? EBuildCondition.NotEnoughItem : EBuildCondition.Ok;
		this.buildPreviews.Add(bp);
		this.ShowConditions();
		if (bp.condition == EBuildCondition.Ok)
		{
			this.CreateBuildings();
			this.factory.factorySystem.NewInserterComponent(bp.objId, bp.inputObjId, bp.outputObjId);
			this.pickTarget = 0;
		}
	}
}
