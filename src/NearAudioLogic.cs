/*
 * Holds AudioContainer chunks, active hash ids with their count, and AudioObjects keyed by int.
 */
using System.Collections.Generic;

public class NearAudioLogic
{
	private PlanetData _planet;

	public AudioContainer[] auChunks;

	public int[] activeAuHashes;

	public int activeAuHashCount;

	public Dictionary<int, AudioObject> audioObjs;

	public List<int> _delList;
}
