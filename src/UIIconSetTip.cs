using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip that pops up with a picked icon; its reset hands the icon back to the window that asked.
/// </summary>
public class UIIconSetTip : ManualBehaviour
{
	[SerializeField]
	public Image iconImage;

	public Action onReset;

	// The tip opens at the position with the icon.
	public void Popup(Vector3 pos, Sprite sprite)
	{
		this.iconImage.sprite = sprite;
		this._Open();
		this.transform.position = pos;
	}

	public override void _OnClose()
	{
		if (this.onReset != null)
		{
			this.onReset();
		}
	}
}
