using UnityEngine;

// A building's window, as the tutorials find it open: its texts' translator, and whether it shows a lab.
public class UIUniversalWindow : ManualBehaviour
{
	[SerializeField]
	public Translator translator;

	public bool isLabWindow;
}
