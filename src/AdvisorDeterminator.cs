/*
 * Base class for advisor tip triggers. OnInit caches the game UI and its AdvisorLogic. Changing
 * enabled from false to true raises that logic's random-tip event with this id.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdvisorDeterminator : DeterminatorBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		// OnInit must run before enabled is set to true, because UnlockTip goes through
		// advisorLogic.
		this.uiGame = UIRoot.instance.uiGame;
		this.advisorLogic = this.uiGame.advisorLogic;
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnlockTip()
	{
		this.advisorLogic.NotifyOnRandomTip(this.id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public AdvisorDeterminator()
	{
	}

	/// <summary>
	/// Setting true while already true, or setting false, raises nothing, so the tip fires once per
	/// change from false to true.
	/// </summary>
	public virtual bool enabled
	{
		get
		{
			return this._enabled;
		}
		set
		{
			bool wasEnabled = this._enabled;
			this._enabled = value;
			if (value && !wasEnabled)
			{
				this.UnlockTip();
			}
		}
	}

	protected bool _enabled;

	public int id;

	public AdvisorLogic advisorLogic;

	public UIGame uiGame;
}
