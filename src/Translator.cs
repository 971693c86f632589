using UnityEngine;
using UnityEngine.UI;

// Puts the translated text in the Text of its object: the text given in overrideText when there is one.
public class Translator : MonoBehaviour
{
	public string overrideText;

	public void Refresh()
	{
		Text text = base.GetComponent<Text>();
		if (text != null && !string.IsNullOrEmpty(this.overrideText))
		{
			text.text = this.overrideText.Translate();
		}
	}
}
