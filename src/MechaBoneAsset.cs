using System.Collections.Generic;

public class MechaBoneAsset
{
	// The appearance the asset was made from, and the bones of it that are in use.
	public MechaAppearance appearance;

	public List<MechaBoneData> bones = new List<MechaBoneData>();

	public MechaBoneAsset(MechaAppearance _appearance)
	{
		this.appearance = _appearance;
	}

	public bool IsValid()
	{
		return this.appearance != null && this.appearance.Valid();
	}
}
