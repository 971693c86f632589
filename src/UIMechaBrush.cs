/*
 * A mecha editor brush whose Init, Open and Close all reset the closing timer; subclasses override
 * these and the update steps.
 */
using UnityEngine;

public class UIMechaBrush : MonoBehaviour
{
	public UIMechaEditor mechaEditor;
	public bool isOpened;
	public int closingTimer;

	public virtual void Init()
	{
		this.isOpened = false;
		this.closingTimer = 0;
	}

	public virtual void Open()
	{
		this.isOpened = true;
		this.closingTimer = 0;
	}

	public virtual void Close()
	{
		this.isOpened = false;
		this.closingTimer = 0;
	}

	/// <summary>
	/// A closed brush opens itself through the virtual Open, so a subclass's Open runs here.
	/// </summary>
	public virtual void UpdateBefore()
	{
		if (!this.isOpened)
		{
			this.Open();
		}
	}

	public virtual void UpdateInput()
	{
	}

	public virtual void UpdateAfter()
	{
	}

	public virtual void UpdateOther()
	{
	}
}
