using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The recycling of everything into dispensers at once: whether it is on, and the dispenser each window frame
/// recycles into.
/// </summary>
public class DispenserBatchRecycle
{
	public bool recycleFlag;

	public Dictionary<RectTransform, (int id, int planetId)> recycleDispenser = new Dictionary<RectTransform, (int id, int planetId)>();

	public void SetFlag(bool flag)
	{
		this.recycleFlag = flag;
	}
}
