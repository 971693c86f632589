using System.Collections.Generic;

// A tree of inspectors; the fuzzy calls clear and refresh its listing.
public class UIInspectorTree : ManualBehaviour
{
	public List<UIMechaBoneInspector> dynamicInspectors = new List<UIMechaBoneInspector>();

	public void FuzzyClear()
	{
		this.dynamicInspectors.Clear();
	}

	public void CreateInspector(object parent, UIMechaBoneInspector inspector)
	{
		this.dynamicInspectors.Add(inspector);
	}

	public void FuzzyUpdate()
	{
	}
}
