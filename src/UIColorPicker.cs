using System;

/// <summary>
/// The picker of a marker's colour: it opens on a colour index and keeps the action that takes the pick.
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
}
