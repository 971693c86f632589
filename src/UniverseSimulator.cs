using UnityEngine;

/// <summary>
/// The universe around the player; currentPlayerCount is the number of players in it.
/// </summary>
public class UniverseSimulator : MonoBehaviour
{
	public static int currentPlayerCount;

	// The time one logic tick stands for, in seconds.
	public float fastLogicFrameTime = 1f / 60f;
	// The universe's rotation as the view sees it without the warp and with it, and how far the player has
	// departed into the warp (0 not warping, 1 all the way; it moves one unit a second toward the player's state).
	public Quaternion absRotNoWarp = Quaternion.identity;

	public Quaternion absRotWarp = Quaternion.identity;

	public float departProgress;

	public void Update()
	{
		Player player = GameMain.mainPlayer;
		this.departProgress = Mathf.MoveTowards(this.departProgress, (player != null && player.warping) ? 1f : 0f, Time.deltaTime);
	}

	// The noise the black hole is drawn with (none until the view gives one).
	public Texture blackHolePerlinNoise;
}
