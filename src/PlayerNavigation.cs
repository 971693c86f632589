/*
 * Holds a player's navigation state. This covers whether the player is navigating, the target
 * astro and its offset, indicator ids, and flags and thresholds for flying, sailing and warping.
 * The shared references are plain get and set properties over private fields. onArrive
 * subscriptions are combined atomically. The target's universe position and its distance are
 * derived from the target planet's position on each read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

public class PlayerNavigation
{
	private GameData _gameData;

	private Player _player;

	private Mecha _mecha;

	private GalaxyData _galaxy;

	private SpaceSector _sector;

	private GameHistoryData _history;

	private Transform _gameCameraTrans;

	public bool navigating;

	public int naviAstroId;

	public VectorLF3 naviTarget;

	public int _indicatorAstroId;

	// The astro ids the indicators point at, by indicator.
	public int[] indicatorAstroIds = new int[0];

	public int _indicatorMsgId;

	public int _indicatorEnemyId;

	public bool useFly;

	public bool useSail;

	public bool useWarp;

	public ENaviStage stage;

	public bool cancelAstroIndicatorOnLand;

	public double flyThreshold;

	public double sailThreshold;

	public double warpThreshold;

	public double maxSailSpeed;

	public const double FLY_OFF = 10000.0;

	public const double SAIL_OFF = 10000.0;

	public const double WARP_OFF = 500000000.0;

	public const double FLY_MIN = 20.0;

	public const double SAIL_MIN = 80.0;

	public const double WARP_MIN = 8000.0;

	private Action _onArrive;

	public float arriveFactor;

	public GameData gameData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._gameData;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._gameData = value;
		}
	}

	public Player player
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._player;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._player = value;
		}
	}

	public Mecha mecha
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._mecha;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._mecha = value;
		}
	}

	public GalaxyData galaxy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._galaxy;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._galaxy = value;
		}
	}

	public SpaceSector sector
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._sector;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._sector = value;
		}
	}

	public GameHistoryData history
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._history;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._history = value;
		}
	}

	public Transform gameCameraTrans
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._gameCameraTrans;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._gameCameraTrans = value;
		}
	}

	public event Action onArrive
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			// Combines the new handler with the delegate last seen, then swaps the result in only
			// if the field still holds that delegate. If another thread changed it in between, the
			// loop retries from the new value, so no subscription is lost.
			Action action = this._onArrive;
			Action comparand;
			do
			{
				comparand = action;
				Action value2 = (Action)Delegate.Combine(comparand, value);
				action = Interlocked.CompareExchange<Action>(ref this._onArrive, value2, comparand);
			}
			while (action != comparand);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			Action action = this._onArrive;
			Action comparand;
			do
			{
				comparand = action;
				// Removal retries the same way; removing a handler that isn't subscribed leaves
				// the delegate unchanged.
				Action value2 = (Action)Delegate.Remove(comparand, value);
				action = Interlocked.CompareExchange<Action>(ref this._onArrive, value2, comparand);
			}
			while (action != comparand);
		}
	}

	public bool hasTask
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// An astro id of 0 means there is no navigation task.
			return this.naviAstroId != 0;
		}
	}

	public int indicatorAstroId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._indicatorAstroId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._indicatorAstroId = value;
		}
	}

	public int indicatorMsgId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._indicatorMsgId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._indicatorMsgId = value;
		}
	}

	public int indicatorEnemyId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this._indicatorEnemyId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this._indicatorEnemyId = value;
		}
	}

	public VectorLF3 naviUTarget
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// naviTarget is an offset from the planet that naviAstroId names. That id must name a
			// planet, because the lookup result is used without a check.
			PlanetData planet = this.galaxy.PlanetById(this.naviAstroId);
			return this.naviTarget + planet.uPosition;
		}
	}

	public double absoluteDistToTarget
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Returns the straight-line distance from the player's universe position to
			// naviUTarget, so it has the same need for a planet target.
			VectorLF3 vectorLF = this.naviUTarget - this.player.uPosition;
			return vectorLF.magnitude;
		}
	}
}
