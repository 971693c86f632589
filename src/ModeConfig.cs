/*
 * A ScriptableObject holding one game mode's numbers, grouped under inspector headers. The groups
 * cover the player package, mecha energy, power and speeds, construction drones, logistic
 * carriers, combat, starting items, recipes and techs, and other rates. Every value is a plain
 * field, and nothing here checks or clamps it. Energy and power amounts use double or long, while
 * speeds, ranges and scales use float.
 */
using UnityEngine;

public class ModeConfig : ScriptableObject
{
	[Header("Player")]
	public int playerPackageSize;

	/// <summary>
	/// A multiplier applied to stack sizes in the delivery package, as its name gives; it is an
	/// int, so it cannot hold fractions.
	/// </summary>
	public int deliveryPackageStackSizeMultiplier;

	[Header("Mecha")]
	public int mechaCoreLevel;

	public int mechaThrusterLevel;

	/// <summary>
	/// Mecha energy, power and per-action energy amounts are doubles, so their precision matches
	/// the other mecha energy values.
	/// </summary>
	public double mechaCoreEnergyCap;

	public double mechaCorePowerGen;

	public double mechaReactorPowerGen;

	public double mechaWalkPower;

	public double mechaJumpEnergy;

	public double mechaInstantBuildEnergy;

	public double mechaThrustPowerPerAcc;

	public double mechaWarpKeepingPowerPerSpeed;

	public double mechaWarpStartPowerPerSpeed;

	public double mechaMiningPower;

	public float mechaMiningSpeed;

	public double mechaReplicatePower;

	public float mechaReplicateSpeed;

	public double mechaResearchPower;

	public int mechaDroneCount;

	public float mechaBuildArea;

	public float mechaWalkSpeed;

	public float mechaJumpSpeed;

	public float mechaSailSpeedMax;

	public float mechaWarpSpeedMax;

	public int mechaReconstructSpeed;

	/// <summary>
	/// Drone speed, movement, eject and per-meter energy, repair rate and cost per HP, and respawn
	/// duration.
	/// </summary>
	[Header("Construction Drone")]
	public float droneSpeed;

	public int droneMovement;

	public double droneEjectEnergy;

	public double droneEnergyPerMeter;

	public int droneRepairHpPerTick;

	public int droneRepairEnergyCostPerHP;

	public int droneRespawnDuration;

	/// <summary>
	/// Each logistic carrier (drone, ship and courier) has a speed and a carry count, and ships
	/// also have a warp speed and a warp drive flag.
	/// </summary>
	[Header("Logistic")]
	public float logisticDroneSpeed;

	public int logisticDroneCarries;

	public float logisticShipSailSpeed;

	public float logisticShipWarpSpeed;

	public int logisticShipCarries;

	public bool logisticShipWarpDrive;

	public float logisticCourierSpeed;

	public int logisticCourierCarries;

	public float dispenserDeliveryMaxAngle;

	[Header("Combat")]
	public int mechaHpMax;

	public int mechaHpRecover;

	/// <summary>
	/// Ranges come in Local and Space pairs for each weapon kind: laser, bullet, cannon, missile
	/// and plasma.
	/// </summary>
	[Header(" * Attack Range")]
	public float mechaLocalLaserAttackRange;

	public float mechaSpaceLaserAttackRange;

	public float mechaLocalBulletAttackRange;

	public float mechaSpaceBulletAttackRange;

	public float mechaLocalCannonAttackRange;

	public float mechaSpaceCannonAttackRange;

	public float mechaLocalMissileAttackRange;

	public float mechaSpaceMissileAttackRange;

	public float mechaLocalPlasmaAttackRange;

	public float mechaSpacePlasmaAttackRange;

	/// <summary>
	/// The energy cost, damage scale, ROF, muzzle count, muzzle interval and round interval groups
	/// each list the weapons in the same order: bullet, cannon, missile, plasma.
	/// </summary>
	[Header(" * Energy Cost")]
	public int mechaBulletEnergyCost;

	public int mechaCannonEnergyCost;

	public int mechaMissileEnergyCost;

	public int mechaPlasmaEnergyCost;

	[Header(" * Damage Scale")]
	public float mechaBulletDamageScale;

	public float mechaCannonDamageScale;

	public float mechaMissileDamageScale;

	public float mechaPlasmaDamageScale;

	[Header(" * ROF")]
	public int mechaBulletROF;

	public int mechaCannonROF;

	public int mechaMissileROF;

	public int mechaPlasmaROF;

	[Header(" * Muzzle Count")]
	public int mechaBulletMuzzleCount;

	public int mechaCannonMuzzleCount;

	public int mechaMissileMuzzleCount;

	public int mechaPlasmaMuzzleCount;

	[Header(" * Muzzle Interval")]
	public int mechaBulletMuzzleInterval;

	public int mechaCannonMuzzleInterval;

	public int mechaMissileMuzzleInterval;

	public int mechaPlasmaMuzzleInterval;

	[Header(" * Round Interval")]
	public int mechaBulletRoundInterval;

	public int mechaCannonRoundInterval;

	public int mechaMissileRoundInterval;

	public int mechaPlasmaRoundInterval;

	/// <summary>
	/// The laser is set apart from the other weapons, with an active flag, an energy capacity, and
	/// separate local and space cost, interval and damage.
	/// </summary>
	[Header(" * Laser")]
	public bool mechaLaserActive;

	public int mechaLaserEnergyCapacity;

	public int mechaLocalLaserEnergyCost;

	public int mechaLocalLaserInterval;

	public int mechaLocalLaserDamage;

	public int mechaSpaceLaserEnergyCost;

	public int mechaSpaceLaserInterval;

	public int mechaSpaceLaserDamage;

	[Header(" * Fleet")]
	public float mechaCommandGroundFleetRange;

	public float mechaCommandSpaceFleetRange;

	/// <summary>
	/// Shield unlock flags, radius, capacity, energy rate and burst damage rate; capacity and rates
	/// are longs, like other energy amounts.
	/// </summary>
	[Header(" * Mecha Shield")]
	public bool unlockEnergyShield;

	public float energyShieldRadius;

	public long energyShieldCapacity;

	public long energyShieldEnergyRate;

	public bool unlockEnergyShieldBurst;

	public long energyShieldBurstDamageRate;

	[Header("其他战斗相关")]
	public long planetaryATFieldEnergyRate;

	public int groundFleetMaxCapacity;

	public int spaceFleetMaxCapacity;

	[Header("Items")]
	public IDCNTINC[] items;

	[Header("Recipes")]
	public int[] recipes;

	[Header("Techs")]
	public int[] techs;

	public int techSpeed;

	[Header("Other")]
	public int universeObserveLevel;

	public int blueprintLimit;

	public float solarSailLife;

	public float solarEnergyLossRate;

	/// <summary>
	/// Sail, node, frame and shell energy per tick are stored as longs.
	/// </summary>
	public long solarSailEnergyPerTick;

	public long dysonNodeEnergyPerTick;

	public long dysonFrameEnergyPerTick;

	public long dysonShellEnergyPerTick;

	public bool useIonLayer;

	/// <summary>
	/// Inserter stack count and the mining cost and speed scales.
	/// </summary>
	public int inserterStackCount;

	public float miningCostRate;

	public float miningSpeedScale;

	// The volume of the sound a building makes when it is moved or taken back.
	public float moveAssemblerCost;
}
