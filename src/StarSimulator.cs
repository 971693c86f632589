using UnityEngine;

// The view of one star in the universe simulator; the cutscenes take it to place their view by.
public class StarSimulator : MonoBehaviour
{

	// The star it shows, and where that stands in the universe.
	public StarData starData;

	public VectorLF3 uPosition
	{
		get
		{
			return this.starData.uPosition;
		}
	}
}
