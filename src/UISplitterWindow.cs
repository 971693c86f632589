using UnityEngine;

// A building's window, as the tutorials find it open: its texts' translator.
public class UISplitterWindow : ManualBehaviour
{
	[SerializeField]
	public Translator translator;
}
