using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's mecha: the forge that makes items by hand and the rate it makes them at, its parts
/// and its appearance.
/// </summary>
public class Mecha
{
	/// <summary>
	/// When set, the dark fog takes revenge on the mecha whatever the combat settings say.
	/// </summary>
	public static bool forceRevenge;

	public Player ownerPlayer;

	// The fuel chamber of the mecha's reactor.
	public StorageComponent reactorStorage = new StorageComponent(4, false);

	public MechaForge forge;

	public MechaParts parts;

	public MechaAppearance appearance;

	/// <summary>
	/// The armor model that shows the mecha, null while none is made.
	/// </summary>
	public MechaArmorModel mechaArmorModel;

	/// <summary>
	/// The animator of the mecha's sail (space flight) model, null while none is made.
	/// </summary>
	public Animator sailAnimator;

	/// <summary>
	/// Set when the mecha's shadow must be kept in the next picture taken (a screenshot).
	/// </summary>
	public bool shadowGuarded;

	/// <summary>
	/// How fast the forge makes items, 1 at the start.
	/// </summary>
	public float replicateSpeed;

	// The core's energy and its capacity.
	public double coreEnergy;

	public double coreEnergyCap;

	// The energy that a warp asks for each unit of speed.
	public double warpStartPowerPerSpeed;

	/// <summary>
	/// The items the forge has used, by item id.
	/// </summary>
	public Dictionary<int, long> consumptionStat = new Dictionary<int, long>();

	public MechaIndustryStat industryStat;

	public void AddConsumptionStat(int itemId, int count, object nebulaPlayer)
	{
		long num;
		this.consumptionStat.TryGetValue(itemId, out num);
		this.consumptionStat[itemId] = num + (long)count;
	}

	public float replicateFactor
	{
		get
		{
			return this.replicateSpeed;
		}
	}

	public void Init(Player _player)
	{
		this.ownerPlayer = _player;
		this.replicateSpeed = 1f;
		this.parts = new MechaParts();
		this.forge = new MechaForge();
		this.forge.Init(this);
		this.forge.player = _player;
		this.forge.gameHistory = _player.gameData.history;
	}

	public void Free()
	{
		if (this.forge != null)
		{
			this.forge.Free();
			this.forge = null;
		}
		this.parts = null;
		this.appearance = null;
		this.mechaArmorModel = null;
		this.ownerPlayer = null;
	}

	public void SetGuardedMechaShadowShadow()
	{
		this.shadowGuarded = true;
	}

	public void GameTick(long time, float dt)
	{
		this.forge.GameTick(time, dt);
	}

	/// <summary>
	/// The parts take the hidden state the appearance gives them.
	/// </summary>
	public void ReadParts(StorageComponent package)
	{
		if (this.parts == null || this.appearance == null)
		{
			return;
		}
		for (int i = 0; i < this.parts.batch.Length && i < 64; i++)
		{
			if (this.parts.batch[i] != null)
			{
				this.parts.batch[i].isHidden = ((this.appearance.partHideMask >> i) & 1UL) != 0UL;
			}
		}
	}

	/// <summary>
	/// The player's model is built again from the mecha's appearance.
	/// </summary>
	public void RefreshModelResource()
	{
		if (this.ownerPlayer != null && this.appearance != null)
		{
			this.ownerPlayer.SetArmModelDirty();
		}
	}

	/// <summary>
	/// The mecha takes the appearance.
	/// </summary>
	public void SetMechaAppearance(StorageComponent package, MechaAppearance _appearance)
	{
		this.appearance = _appearance;
	}

	/// <summary>
	/// The mecha takes the appearance when it is another one; true (and stateChanged) when it changed.
	/// </summary>
	public bool ChangeMechaAppearance(StorageComponent package, MechaAppearance _appearance, out bool stateChanged)
	{
		stateChanged = this.appearance != _appearance;
		if (stateChanged)
		{
			this.SetMechaAppearance(package, _appearance);
		}
		return stateChanged;
	}
}
