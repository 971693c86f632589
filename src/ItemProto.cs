/*
 * One item record: its kind, how many fit in one package grid, and its icon, loaded from IconPath on
 * the first read and cached.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemProto : Proto
{
	public EItemType Type;

	public int StackSize;

	public int BuildSandCost;

	public int SandCost()
	{
		return this.BuildSandCost;
	}

	public string IconPath;

	// The item is a building: the build tools place it. Grade is its place (from 1) among the items of
	// Upgrades, the grades of the same building from lowest to highest; BuildRadius the room it takes.
	public bool CanBuild;

	public int Grade;

	public int[] Upgrades;

	public float BuildRadius;

	// The model a building is drawn with (its index among the renderers).
	public int ModelIndex;

	// The speed of the belt the item builds (0: it is no belt).
	public int BeltSpeed;

	// What the building's prefab holds: a power node, an assembler, and the energy a tick that its power
	// consumer asks for at work (0: it has none).
	public bool PowerNode;

	public bool Assembler;

	public long WorkEnergyPerTick;

	// The grids of the building's storage (0: it has none).
	public int StorageSize;

	// The energy a tick that the building's generator gives (0: it has none).
	public long GenEnergyPerTick;

	// The building is a (planetary) logistics station.
	public bool Station;

	// The building is a fractionator.
	public bool Fractionator;

	// The building is a spraycoater.
	public bool Spraycoater;

	// The building is a traffic monitor.
	public bool Monitor;

	// The building is a lab.
	public bool Lab;

	// The fluid the building's tank takes (0: it has none).
	public int FluidStorageCount;

	// What the building's miner mines (None: it has none).
	public EMinerType MinerType;

	// The building is an inserter, set between two buildings.
	public bool Inserter;

	// The description of the prefab the item builds, set at run time.
	[NonSerialized]
	public PrefabDesc prefabDesc;

	[NonSerialized]
	public Sprite _iconSprite;

	public Sprite iconSprite
	{
		get
		{
			if (this._iconSprite == null)
			{
				this._iconSprite = Resources.Load<Sprite>(this.IconPath);
			}
			return this._iconSprite;
		}
	}

	// The item's prototype kind.
	public int prototype;

	// The building is an architecture assembler (the field generator window reads it off a Dyson node's proto).
	public bool archAssembler;
	// The item's place in the item grid (row and column as digits).
	public int GridIndex;

	// The most proliferator levels the item takes (0: none), and the levels a stack of it piles up to.
	public int MaxIncLevel;

	public int PilingLevel;
}
