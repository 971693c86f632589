using System.Collections.Generic;

// The editor's data controller: the bone and block being edited, their draggers, and the log.
public class DataController
{
	public static HashSet<int> mirrorSet = new HashSet<int>();

	public MechaBoneData mechaBone;
	public MechaBlock mechaBlock;
	public DraggerData[] draggers = new DraggerData[0];

	public static void Log(LogCommandType type, object sender, object target)
	{
	}

	public void RebuildShape(bool all = false)
	{
	}

	public void ModifyDragger(int index, DraggerData dragger)
	{
		this.draggers[index] = dragger;
	}

	public void SaveCurrentShapeState()
	{
	}

	public void RevertLogByPreviewState(LogCommandType type)
	{
	}
}
