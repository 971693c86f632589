using System;

/// <summary>
/// The picker of a marker's colour: it opens on a colour index and returns the index picked to the window that asked.
/// </summary>
public class UIColorPicker : ManualBehaviour
{
	public int colorIndex;

	public Action<int> onReturn;

	public void SetForce(int _colorIndex, Action<int> _onReturn)
	{
		this.colorIndex = _colorIndex;
		this.onReturn = _onReturn;
		this._Open();
	}

	// A colour is picked: the picker closes and returns it.
	public void OnColorClick(int _colorIndex)
	{
		this.colorIndex = _colorIndex;
		this._Close();
		if (this.onReturn != null)
		{
			this.onReturn(_colorIndex);
		}
	}
}
