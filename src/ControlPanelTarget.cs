/// <summary>
/// Identifies one control-panel object by type, id, astro and entry type.
/// </summary>
public struct ControlPanelTarget
{
	public EObjectType objType;

	public int objId;

	public int astroId;

	public EControlPanelEntryType entryType;

	// The name the object is shown under.
	public string label;
}
