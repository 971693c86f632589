using System.Collections.Generic;

// The points marked in a view (the starmap, the guide), in universe coordinates.
public class UIPointMarker
{
	public List<VectorLF3> points = new List<VectorLF3>();

	public void Clear()
	{
		this.points.Clear();
	}

	// The marks farther from the main player than the distance are removed.
	public void RemoveWithMaxDist(float maxDist)
	{
		Player player = GameMain.mainPlayer;
		if (player != null)
		{
			this.points.RemoveAll((VectorLF3 p) => (p - player.uPosition).magnitude > (double)maxDist);
		}
	}
}
