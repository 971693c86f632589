/*
 * Monitor settings for a component, plus the MonitorInfos struct, which holds a monitor's id,
 * target belt, offset, cargo target, period, colour ids, preheat sample tick, cargo speed, mode,
 * operator and alarm flag.
 */
using System;
using UnityEngine;

public class MonitorDesc : MonoBehaviour
{
	public int offset;

	public int targetCargoBytes;

	public int periodTickCount;

	public int passOperator;

	public int passColorId;

	public int failColorId;

	public int systemWarningMode;

	public int monitorMode;

	public int cargoFilter;

	public int signalId;

	public int spawnOperator;
}

/// <summary>
/// Serializable, so Unity can save it as part of a component or asset.
/// </summary>
[Serializable]
public struct MonitorInfos
{
	public int id;

	public int targetBeltId;

	public int offset;

	public int targetCargoBytes;

	public int periodTickCount;

	public int successColorId;

	public int failColorId;

	public int preheatSampleTick;

	public double cargoSpeed;

	public int mode;

	public int modeOperator;

	public bool isAlarming;
}
