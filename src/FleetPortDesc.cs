/*
 * A fleet port's craft size and its UI row and column; pose is marked NonSerialized and is left
 * out of serialization.
 */
using System;
using UnityEngine;

[Serializable]
public struct FleetPortDesc
{
	[NonSerialized]
	public Pose pose;

	public ECraftSize size;

	public int rowInUI;

	public int colInUI;
}
