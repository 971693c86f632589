using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A switch of several modes, one background colour each: a click turns it to the next mode (after the last, the
/// first), shows that mode's colour and tells its listeners the mode.
/// </summary>
public class UIMultipleModesSwitch : MonoBehaviour
{
	public UIButton uiButton;

	public Image bgImage;

	// The colour of each mode (two modes unless the scene gives more).
	public Color[] bgColors = new Color[2];

	public int state;

	public event Action<int> onStateChange;

	public void Start()
	{
		this.uiButton.onClick += this.OnClick;
	}

	public void OnDestroy()
	{
		if (this.uiButton != null)
		{
			this.uiButton.onClick -= this.OnClick;
		}
	}

	// The switch shows the mode, and tells nobody.
	public void SetState(int _state)
	{
		this.state = _state;
		if (this.bgImage != null && _state >= 0 && _state < this.bgColors.Length)
		{
			this.bgImage.color = this.bgColors[_state];
		}
	}

	public void OnClick(int data)
	{
		this.SetState((this.state + 1) % this.bgColors.Length);
		if (this.onStateChange != null)
		{
			this.onStateChange(this.state);
		}
	}
}
