using UnityEngine;

/// <summary>
/// One row of the control panel's list: the window it belongs to and the object it shows.
/// </summary>
public class UIControlPanelObjectEntry : ManualBehaviour
{
	public UIControlPanelWindow masterWindow;

	// The object of the row, with the label it is shown under.
	public ControlPanelTarget info;

	// Whether the row's target data still stand; the row takes and drops its target.
	public virtual bool isTargetDataValid
	{
		get
		{
			return false;
		}
	}

	// The window the row belongs to, as the rows read it.
	public UIControlPanelWindow trans
	{
		get
		{
			return this.masterWindow;
		}
	}

	// The row lets go of its object.
	public void Clear()
	{
		this.info = default(ControlPanelTarget);
	}

	public virtual void OnSetTarget()
	{
	}

	public virtual void OnUnsetTarget()
	{
	}
}
