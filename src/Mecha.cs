using System.IO;
using UnityEngine;

/// <summary>
/// The player's mecha: the forge that makes items by hand and the rate it makes them at, its parts
/// and its appearance.
/// </summary>
public class Mecha
{
	// The id of the mecha's logistic storage in its factory's storage pool (0: none).
	public int thisLogisticStorageId;

	/// <summary>
	/// When set, the dark fog takes revenge on the mecha whatever the combat settings say.
	/// </summary>
	public static bool forceRevenge;

	public Player ownerPlayer;

	// The camera that draws the mecha's pocket view, set before or behind the main camera.
	public Camera pocketCamera;

	// The fuel chamber of the mecha's reactor.
	public StorageComponent reactorStorage = new StorageComponent(4, false);

	public MechaForge forge;

	// The mecha's lab: it researches the history's current tech each tick.
	public MechaLab lab;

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

	// The core energy that one hash of research takes.
	public double researchPower;

	// The energy that a warp asks for each unit of speed.
	public double warpStartPowerPerSpeed;

	public MechaIndustryStat industryStat;


	public float walkSpeed;

	// What the moves cost and how fast they go: the walk's power at full speed (W), the energy of a jump (J), the
	// thrusters' power for each m/s² they push (W), the speed a jump or a flight climbs at and the sail's top speed (m/s).
	public double walkPower;

	public double jumpEnergy;

	public double thrustPowerPerAcc;

	public float jumpSpeed;

	public float maxSailSpeed;

	// How many fighter slots of each fleet are unlocked.
	public int unlockedFighterCount;

	public const int kFleetCount = 3;

	public const int kMinCache = 64;

	public ModuleFleet[] groundFleets;

	public ModuleFleet[] spaceFleets;

	// What the forge used is counted in the production statistics, as the mecha editor counts its use.
	public void AddConsumptionStat(int itemId, int count, object nebulaPlayer)
	{
		int[] consumeRegister = GameMain.statistics.production.productionIOEntries.consumeRegister;
		consumeRegister[itemId] += count;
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
		this.lab = new MechaLab();
		this.lab.itemPoints = new ItemBundle(8);
		this.lab.Init(this);
		this.lab.player = _player;
		this.lab.gameHistory = _player.gameData.history;
		this.researchPower = Configs.freeMode.mechaResearchPower;
		this.coreEnergyCap = Configs.freeMode.mechaCoreEnergyCap;
		this.coreEnergy = this.coreEnergyCap;
		this.walkSpeed = Configs.freeMode.mechaWalkSpeed;
		this.walkPower = Configs.freeMode.mechaWalkPower;
		this.jumpEnergy = Configs.freeMode.mechaJumpEnergy;
		this.thrustPowerPerAcc = Configs.freeMode.mechaThrustPowerPerAcc;
		this.jumpSpeed = Configs.freeMode.mechaJumpSpeed;
		this.maxSailSpeed = Configs.freeMode.mechaSailSpeedMax;
		this.unlockedFighterCount = 2;
		this.appearance = new MechaAppearance();
		this.appearance.ResetAppearance();
		this.groundFleets = new ModuleFleet[Mecha.kFleetCount];
		this.spaceFleets = new ModuleFleet[Mecha.kFleetCount];
		for (int i = 0; i < Mecha.kFleetCount; i++)
		{
			this.groundFleets[i] = new ModuleFleet(this);
			this.spaceFleets[i] = new ModuleFleet(this);
		}
	}

	public void Free()
	{
		if (this.forge != null)
		{
			this.forge.Free();
			this.forge = null;
		}
		if (this.lab != null)
		{
			this.lab.Free();
			this.lab = null;
		}
		this.parts = null;
		this.appearance = null;
		this.mechaArmorModel = null;
		this.ownerPlayer = null;
	}

	// The core's energy, the forge with its tasks, the lab and the appearance.
	public void Export(BinaryWriter w)
	{
		w.Write(0);
		w.Write(this.coreEnergy);
		this.forge.Export(w);
		this.lab.Export(w);
		this.appearance.Export(w);
	}

	public void Import(BinaryReader r)
	{
		r.ReadInt32();
		this.coreEnergy = r.ReadDouble();
		this.forge.Import(r);
		// A task took its items from the package when it was queued: it holds them all.
		foreach (ForgeTask task in this.forge.tasks)
		{
			System.Array.Copy(task.itemCounts, task.served, task.itemCounts.Length);
		}
		this.lab.Import(r);
		this.appearance = new MechaAppearance();
		this.appearance.Import(r);
	}

	public void SetGuardedMechaShadowShadow()
	{
		this.shadowGuarded = true;
	}

	public void GameTick(long time, float dt)
	{
		// The forge makes its tasks at the mecha's replicate speed.
		this.forge.actualReplicateSpeed = this.replicateSpeed;
		this.forge.GameTick(time, dt);
		this.lab.GameTick(time, dt);
	}

	// The core pays the energy, all of it when it has that much, else what it has: the share paid (1: all).
	public double UseEnergy(double energy)
	{
		if (this.coreEnergy < energy)
		{
			double share = this.coreEnergy / energy;
			this.coreEnergy = 0.0;
			return share;
		}
		this.coreEnergy -= energy;
		return 1.0;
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

	// The fleet of the fleet number (1 for the first).
	public ModuleFleet GetFleet(bool isSpace, int fleetNumber)
	{
		return (isSpace ? this.spaceFleets : this.groundFleets)[fleetNumber - 1];
	}

	public int GetFleetFighterCount(bool isSpace, int fleetNumber)
	{
		int count = 0;
		foreach (ModuleFighter fighter in this.GetFleet(isSpace, fleetNumber).fighters)
		{
			if (fighter.protoId > 0)
			{
				count++;
			}
		}
		return count;
	}

	// A fleet whose type is still to be chosen by hand.
	public static bool TestIsManualFleet(int fleetProtoId)
	{
		return fleetProtoId <= 0;
	}

	// The fleet's fighters go back to the package and the fleet has no type.
	public void RemoveFleet(bool isSpace, int fleetNumber)
	{
		ModuleFleet fleet = this.GetFleet(isSpace, fleetNumber);
		foreach (ModuleFighter fighter in fleet.fighters)
		{
			fighter.Clear(true);
		}
		fleet.protoId = 0;
	}

	// The fighter slot of the fleet index (0 for the first).
	public ModuleFighter GetFighter(bool isSpace, int fleetIndex, int fighterIndex)
	{
		return this.GetFleet(isSpace, fleetIndex + 1).fighters[fighterIndex];
	}

	// 1 when the slot holds a fighter though it is locked, else 0.
	public int TrashTest(bool isSpace, int fleetIndex, int fighterIndex)
	{
		return (fighterIndex >= this.unlockedFighterCount && this.GetFighter(isSpace, fleetIndex, fighterIndex).protoId > 0) ? 1 : 0;
	}

	// The slot's fighter goes back to the package.
	public void RemoveFighter(bool isSpace, int fleetIndex, int fighterIndex)
	{
		this.GetFighter(isSpace, fleetIndex, fighterIndex).Clear(true);
	}

	// Takes the slot's fighter out (to be put elsewhere); gives the count taken.
	public int TakeTileItemFromFighter(bool isSpace, int fleetIndex, int fighterIndex, int count, out int inc)
	{
		inc = 0;
		ModuleFighter fighter = this.GetFighter(isSpace, fleetIndex, fighterIndex);
		int taken = (fighter.count < count) ? fighter.count : count;
		fighter.Clear(false);
		return taken;
	}

	// The kind of step of the foot (true: left): 0 makes the plain step effect, 1 and above the smokes of
	// that kind. The mecha's feet in the build have no kinds of their own: every step is plain.
	public int GetSolidStepType(bool lr)
	{
		return 0;
	}

	public MechaArmorModel mechaModel
	{
		get
		{
			return this.mechaArmorModel;
		}
	}

	// The mecha's construction module, which follows the marker the player edits.
	public ConstructionModuleComponent constructionModule = new ConstructionModuleComponent();

	// The warpers' storage and the thrusters' storages, and the item burning in the reactor.
	public MechaStorage warpStorage = new MechaStorage(1);

	public MechaStorage[] thrusterStorages = new MechaStorage[] { new MechaStorage(1), new MechaStorage(1), new MechaStorage(1), new MechaStorage(1), new MechaStorage(1) };

	public int reactorItemId;

	public int reactorItemCount;

	public int reactorItemInc;
}
