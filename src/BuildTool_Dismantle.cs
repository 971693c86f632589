// The dismantle tool: the entity at the cursor leaves the factory at a click and its item (with a box's items)
// goes back into the package.
public class BuildTool_Dismantle : BuildTool
{
	public override bool DetermineActive()
	{
		return this.controller.cmd.mode == -1;
	}

	public override void _OnTick(long time)
	{
		this.UpdateRaycast();
		this.buildPreviews.Clear();
		if (this.castObjectId == 0)
		{
			return;
		}
		EntityData entity = this.factory.entityPool[this.castObjectId];
		BuildPreview bp = this.CreatePreview(LDB.items.Select(entity.protoId), entity.pos, 0f);
		bp.lrot = entity.rot;
		bp.objId = this.castObjectId;
		this.buildPreviews.Add(bp);
		if (VFInput.onClick)
		{
			this.player.TryAddItemToPackage(entity.protoId, 1, 0, true, bp.objId, true);
			// A box's items go back with it.
			StorageComponent storage = (entity.storageId > 0) ? this.factory.factoryStorage.storagePool[entity.storageId] : null;
			for (int i = 0; storage != null && i < storage.grids.Length; i++)
			{
				int itemId = storage.grids[i].itemId;
				int inc;
				int count = storage.TakeItem(itemId, storage.grids[i].count, out inc);
				if (count > 0)
				{
					this.player.TryAddItemToPackage(itemId, count, inc, true);
				}
			}
			this.factory.RemoveEntityData(bp.objId);
			this.buildPreviews.Clear();
		}
	}

	// Dismantling takes no confirmation.
	public bool quickDismantle;
}
