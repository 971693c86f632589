using System;
using UnityEngine;

/// <summary>
/// The ejector window's orbit picker: it opens on a swarm with the rail's rotation and pivot and the orbit
/// picked so far, and hands the orbit picked to its callback.
/// </summary>
public class UIOrbitPicker : MonoBehaviour
{
	public bool isOpened;

	public DysonSwarm swarm;

	public Quaternion railRotation;

	public Vector3 pivotPos;

	public int orbitId;

	public Action<int> onPick;

	public void SetOrbitPicker(DysonSwarm swarm, Quaternion railRotation, Vector3 pivotPos, int orbitId, Action<int> onPick)
	{
		this.swarm = swarm;
		this.railRotation = railRotation;
		this.pivotPos = pivotPos;
		this.orbitId = orbitId;
		this.onPick = onPick;
		this.isOpened = true;
	}
}
