using System;
using UnityEngine;

// One frame variation of a fortress: its turning weapon, the points it shoots from and its laser effects.
[Serializable]
public class DFFortressFrameVariation
{
	public Transform rotWeap0;

	public Transform[] shootPoints;

	public DFLaserEffect[] laserEffect;
}
