/*
 * Owns the advisor tip triggers and relays game events to listeners. Init stores the game data and
 * builds the determinators, keying each by id, then initializing and registering it in that order.
 * GameTick forwards each tick to the keyed determinators, and Free releases and unregisters them.
 * The tip helpers read and write the Read and Used flags in history.tutorialTips by tip id. Each
 * Notify method invokes its event only when the event has handlers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdvisorLogic
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(GameData _gameData)
	{
		this.gameData = _gameData;
		this.InitDeterminators();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitDeterminators()
	{
		// The dictionary is replaced on each call, so Free reaches only the latest set.
		this.determinators = new Dictionary<int, AdvisorDeterminator>();
		List<AdvisorDeterminator> list = new List<AdvisorDeterminator>();
		list.Add(new ADV_AssemblerNoRecipe());
		// The game's start raises its tip (the advisor tip set's id 1).
		list.Add(new ADV_GameStart { id = 1 });
		foreach (AdvisorDeterminator advisorDeterminator in list)
		{
			// Ids must be unique. A duplicate replaces the earlier entry, which still gets OnInit
			// and OnRegEvent but is then never ticked or freed.
			this.determinators[advisorDeterminator.id] = advisorDeterminator;
			// OnInit runs before OnRegEvent, so the cached advisorLogic exists before events are
			// hooked.
			advisorDeterminator.OnInit();
			advisorDeterminator.OnRegEvent();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		// Each determinator is freed before it is unregistered.
		foreach (AdvisorDeterminator advisorDeterminator in this.determinators.Values)
		{
			advisorDeterminator.OnFree();
			advisorDeterminator.OnUnregEvent();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		// Determinators must not add or remove dictionary entries during this loop, since changing
		// a dictionary while enumerating it throws.
		foreach (KeyValuePair<int, AdvisorDeterminator> determinator in this.determinators)
		{
			determinator.Value.OnGameTick(time);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool AdvisorTipNotFinished(int tipId)
	{
		// A tip counts as not finished while its Read flag is exactly 0.
		return this.gameData.history.tutorialTips[tipId].Read == 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetAdvisorTipFinished(int tipId)
	{
		// Once Read is 1, AdvisorTipNotFinished returns false for this tip.
		this.gameData.history.tutorialTips[tipId].Read = 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool AdvisorTipUsed(int tipId)
	{
		// Any nonzero Used value counts as used.
		return this.gameData.history.tutorialTips[tipId].Used != 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetAdvisorTipUsed(int tipId)
	{
		this.gameData.history.tutorialTips[tipId].Used = 1;
	}

	/// <summary>
	/// Each event below has a matching Notify method that raises it with its arguments unchanged.
	/// </summary>
	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onGameStart;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int, int, int> onBuild;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onVegetableMined;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onRandomTip;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onWarningTip;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onTechResult;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onUnlockSpecialItem;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onUnlockRecipe;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onPlanDysonShell;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onSailModeEnter;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onDeleteDysonNode;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onDeleteDysonFrame;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onDeleteDysonShell;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action<int> onUnlockTech;

	[method: MethodImpl(MethodImplOptions.NoInlining)]
	public event Action onPlayerKilled;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnGameStart()
	{
		// The null check skips the call when no handler is attached.
		if (this.onGameStart != null)
		{
			this.onGameStart();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnBuild(int planetId, int itemId, int entityId)
	{
		// Arguments go out in the order planet, item, entity.
		if (this.onBuild != null)
		{
			this.onBuild(planetId, itemId, entityId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnVegetableMined(int protoId)
	{
		if (this.onVegetableMined != null)
		{
			this.onVegetableMined(protoId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnRandomTip(int tipId)
	{
		// AdvisorDeterminator.UnlockTip reaches listeners through here, passing the determinator's
		// id.
		if (this.onRandomTip != null)
		{
			this.onRandomTip(tipId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnWarningTip(int tipId)
	{
		if (this.onWarningTip != null)
		{
			this.onWarningTip(tipId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyTechResult(int techId)
	{
		if (this.onTechResult != null)
		{
			this.onTechResult(techId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyUnlockSpecialItem(int itemId)
	{
		if (this.onUnlockSpecialItem != null)
		{
			this.onUnlockSpecialItem(itemId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyUnlockRecipe(int recipeId)
	{
		if (this.onUnlockRecipe != null)
		{
			this.onUnlockRecipe(recipeId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnPlanDysonShell()
	{
		if (this.onPlanDysonShell != null)
		{
			this.onPlanDysonShell();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnSailModeEnter()
	{
		if (this.onSailModeEnter != null)
		{
			this.onSailModeEnter();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnDeleteDysonNode()
	{
		if (this.onDeleteDysonNode != null)
		{
			this.onDeleteDysonNode();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnDeleteDysonFrame()
	{
		if (this.onDeleteDysonFrame != null)
		{
			this.onDeleteDysonFrame();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnDeleteDysonShell()
	{
		if (this.onDeleteDysonShell != null)
		{
			this.onDeleteDysonShell();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnUnlockTech(int techId)
	{
		if (this.onUnlockTech != null)
		{
			this.onUnlockTech(techId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyOnPlayerKilled()
	{
		if (this.onPlayerKilled != null)
		{
			this.onPlayerKilled();
		}
	}

	/// <summary>
	/// Set by Init; the tip helpers read history from it, so they need Init to have run first.
	/// </summary>
	public GameData gameData;

	/// <summary>
	/// Keyed by determinator id. It is null until InitDeterminators runs, so GameTick and Free need
	/// Init to have run first.
	/// </summary>
	public Dictionary<int, AdvisorDeterminator> determinators;
}
