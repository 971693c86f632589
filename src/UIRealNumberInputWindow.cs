using System;
using UnityEngine;
using UnityEngine.UI;

// A small window with one input field: its text is edited, and return (the end of the edit) hands it back and
// closes the window.
public class UIRealNumberInputWindow : MonoBehaviour
{
	public string titleText;
	public InputField inputField;
	public int mode;
	public event Action<InputField> onEndEdit;
	public event Action onReturn;

	public static UIRealNumberInputWindow Create(float x, float y)
	{
		GameObject go = new GameObject("UIRealNumberInputWindow");
		UIRealNumberInputWindow window = go.AddComponent<UIRealNumberInputWindow>();
		window.inputField = go.AddComponent<InputField>();
		window.inputField.onEndEdit.AddListener(delegate
		{
			window.Return();
		});
		return window;
	}

	public void Return()
	{
		if (this.onEndEdit != null)
		{
			this.onEndEdit(this.inputField);
		}
		if (this.onReturn != null)
		{
			this.onReturn();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
