using UnityEngine;

// The colour of the sail's dust for each galaxy algorithm (GameDesc.galaxyAlgo).
public partial class VFSailEffect
{
	public static Color[] colors = new Color[]
	{
		new Color(0.6f, 0.75f, 1f, 0.5f),
		new Color(1f, 0.7f, 0.5f, 0.5f)
	};
}
