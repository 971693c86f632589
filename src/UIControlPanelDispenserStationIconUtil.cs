using UnityEngine;

/// <summary>
/// The icon and name of a dispenser as the control panel's rows show it.
/// </summary>
public static class UIControlPanelDispenserStationIconUtil
{
	// The icon of the building the dispenser's entity was built from.
	public static Sprite GetDispenserIcon(DispenserComponent dispenser, EntityData[] entityPool)
	{
		ItemProto itemProto = LDB.items.Select(entityPool[dispenser.entityId].protoId);
		return (itemProto != null) ? itemProto.iconSprite : null;
	}

	// "Dispenser #id", with the item it deals in where it is paired.
	public static string GetDispenserName(DispenserComponent dispenser, bool pairing)
	{
		string name = "配送器".Translate() + " #" + dispenser.id;
		ItemProto itemProto = LDB.items.Select(dispenser.itemId);
		if (pairing && itemProto != null)
		{
			name = name + " - " + itemProto.name;
		}
		return name;
	}
}
