using UnityEngine;

// A building's window, as the tutorials find it open: its texts' translator.
public class UIReceiverWindow : ManualBehaviour
{
	[SerializeField]
	public Translator translator;
}
