/*
 * Writes one broadcast warning as a line of text: its signal's name, a space, then the item name
 * of its building.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBroadcastWarningEntry : MonoBehaviour
{
	public Text text;

	// The warning's signal and the building it is on.
	public void SetWarning(GameData gameData, WarningData warning)
	{
		PlanetFactory factory = gameData.factories[warning.factoryId];
		SignalProto signal = LDB.signals.Select(warning.signalId);
		// A signal or item missing from the tables leaves its part of the line empty.
		ItemProto item = LDB.items.Select(factory.entityPool[warning.objectId].protoId);
		this.text.text = ((signal != null) ? signal.name : string.Empty) + " " + ((item != null) ? item.name : string.Empty);
	}
}
