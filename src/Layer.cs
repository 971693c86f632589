/*
 * Unity layer indices by name, which must match the project's layer table. Every value lies
 * between 0 and 31, so each maps to one bit of a 32-bit layer mask through 1 << (int)layer.
 * Indices 3, 6 and 7 have no name here.
 */
using UnityEngine;

public enum Layer
{
	Default = 0,
	TransparentFX = 1,
	IgnoreRaycast = 2,
	Water = 4,
	UI = 5,
	Player = 8,
	Terrain = 9,
	Vegetable = 10,
	Vein = 11,
	Entity = 0xC,
	Platform = 0xD,
	BuildGrid = 0xE,
	Prebuild = 0xF,
	DysonSphere = 0x10,
	BuildingCollider = 0x11,
	BuildPreview = 0x12,
	Spacecraft = 0x13,
	Starmap = 0x14,
	DysonSphereMap = 0x15,
	UI3D = 0x16,
	GalaxySelect = 0x17,
	Universe = 0x18,
	MilkyWay = 0x19,
	MechaEditor = 0x1A,
	Audio = 0x1B,
	Special = 0x1C,
	AtmosphereBlur = 0x1D,
	PlanetLoading = 0x1E,
	PlanetLoading2 = 0x1F
}
