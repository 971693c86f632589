/*
 * Seven turret kinds stored in one byte; numbering starts at 1, so no member is 0.
 */
using UnityEngine;

public enum ETurretType : byte
{
	Gauss = 1,
	Laser,
	Cannon,
	Plasma,
	Missile,
	LocalPlasma,
	Disturb
}
