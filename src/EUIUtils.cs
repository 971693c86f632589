using UnityEngine;

/// <summary>
/// Helpers of the control panel's marker views.
/// </summary>
public static class EUIUtils
{
	// The line break of a marker's note.
	public const string NEW_LINE = "\n";

	// Where the control panel's marker entries begin among its entries.
	public const int MagicFlockOffset = 0;

	// The marker icons by icon index (blank art in the build).
	public static Sprite[] markerIconSprite = new Sprite[16];

	// The marker the inspector edits takes its header, tags and note.
	public static void UpdateMarkerInfoByMarkerInspector(PlanetFactory factory, UIControlPanelMarkerInspector inspector)
	{
		MarkerComponent marker = factory.digitalSystem.markers.buffer[inspector.markerId];
		marker.name = inspector.headerInputField.text;
		marker.tags = inspector.tagsInputField.text;
		marker.comment = inspector.contentInputField.text;
	}
}
