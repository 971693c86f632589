using System.Text;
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

	// The scale of the UI's four-pixel grid (1 at the reference resolution).
	public static float FourPixelScale = 1f;

	// The power signs of a marker row: a network served at a quarter, half, three quarters, in full; no network
	// (blank art in the build).
	public static Sprite[] powerNetworkConditions = new Sprite[5];

	// The colours a marker's colour index picks from.
	public static Color[] markerColors
	{
		get
		{
			return MarkerComponent.colors;
		}
	}

	// The marker's header and note as one line of a marker row's preview, no longer than the length given.
	public static void GenerateWholeCellTexts(StringBuilder sb, PlanetFactory factory, MarkerComponent marker, int maxLength)
	{
		sb.Append(marker.name ?? "");
		if (!string.IsNullOrEmpty(marker.comment))
		{
			sb.Append(": ").Append(marker.comment.Replace(EUIUtils.NEW_LINE, " "));
		}
		if (sb.Length > maxLength)
		{
			sb.Length = maxLength;
		}
	}

	// The marker the inspector edits takes its header, tags and note.
	public static void UpdateMarkerInfoByMarkerInspector(PlanetFactory factory, UIControlPanelMarkerInspector inspector)
	{
		MarkerComponent marker = factory.digitalSystem.markers.buffer[inspector.markerId];
		marker.name = inspector.headerInputField.text;
		marker.tags = inspector.tagsInputField.text;
		marker.comment = inspector.contentInputField.text;
	}
}
