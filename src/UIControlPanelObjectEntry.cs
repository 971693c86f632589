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

	// Something the row shows changed; the page of the row's text shown (-1: none).
	public bool hasChange;

	public int currentPageIndex;

	// The row takes its target's data: the factory of its object's planet, while the row's target data stand (else
	// null).
	public PlanetFactory SetTargetData()
	{
		if (!this.isTargetDataValid)
		{
			return null;
		}
		this.hasChange = true;
		return GameMain.galaxy.PlanetById(this.info.astroId).factory;
	}

	public void ClearTargetData()
	{
		this.Clear();
		this.hasChange = true;
	}

	public virtual void OnSetTarget()
	{
	}

	public virtual void OnUnsetTarget()
	{
	}
}
