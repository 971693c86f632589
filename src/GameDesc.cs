/*
 * The settings a galaxy and a game are made from: the galaxy algorithm, the seed and the star count,
 * and the game mode flags that the running game reads through GameMain.data.gameDesc.
 */
using System.Runtime.CompilerServices;

public class GameDesc
{
	public int galaxyAlgo;

	public int galaxySeed;

	public int starCount;

	public float resourceMultiplier = 1f;

	public bool isSandboxMode;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetForNewGame(int _galaxyAlgo, int _galaxySeed, int _starCount, float _resourceMultiplier)
	{
		this.galaxyAlgo = _galaxyAlgo;
		this.galaxySeed = _galaxySeed;
		this.starCount = _starCount;
		this.resourceMultiplier = _resourceMultiplier;
	}
}
