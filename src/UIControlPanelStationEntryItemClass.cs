using UnityEngine;

/// <summary>
/// The icon sketches of the control panel's station rows: the drone, ship and warper icons with their materials
/// (none loaded in the build).
/// </summary>
public static class UIControlPanelStationEntryItemClass
{
	public class IconSketch
	{
		public Material iconMat;
	}

	public static IconSketch droneIconSketch;

	public static IconSketch shipIconSketch;

	public static IconSketch warperIconSketch;
}
