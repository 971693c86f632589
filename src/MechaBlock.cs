using System.Collections.Generic;

// The block of bones the data controller edits.
public class MechaBlock
{
	public List<MechaBoneData> children = new List<MechaBoneData>();

	public void RebuildMirrorCombineChildren()
	{
	}
}
