using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text that shows a marker's note: the text it is given, drawn into its text component when refreshed.
/// </summary>
public class UIParseableText : MonoBehaviour
{
	[SerializeField]
	public Text textComponent;

	public string text = "";

	// The height of the input the text is laid over.
	public float contentInputRectHeight;

	public void SetText(string _text)
	{
		this.text = _text;
		this.Refresh();
	}

	public void Refresh()
	{
		this.textComponent.text = this.text;
	}

	// The toggles of the note, one object a toggle bit.
	public GameObject[] toggleObjects = new GameObject[0];

	// Each toggle shows while its bit is on.
	public void SetToggleObjectsActive(uint toggleValue)
	{
		for (int i = 0; i < this.toggleObjects.Length && i < 32; i++)
		{
			this.toggleObjects[i].SetActive((toggleValue & (1u << i)) != 0);
		}
	}
}
