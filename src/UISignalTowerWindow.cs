using UnityEngine;

// A building's window, as the tutorials find it open: its texts' translator.
public class UISignalTowerWindow : ManualBehaviour
{
	[SerializeField]
	public Translator translator;
}
