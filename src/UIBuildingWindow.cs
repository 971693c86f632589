using UnityEngine;

// A building's window, as the tutorials find it open: its texts' translator.
public class UIBuildingWindow : ManualBehaviour
{
	[SerializeField]
	public Translator translator;
}
