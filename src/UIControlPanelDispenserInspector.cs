using UnityEngine;

/// <summary>
/// The control panel's dispenser inspector as a route row reaches it: the panel that holds its route list.
/// </summary>
public class UIControlPanelDispenserInspector : UIControlPanelInspector
{
	[SerializeField]
	public UIControlPanelDispenserInspectorPanel masterPanel;
}
