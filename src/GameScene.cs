using UnityEngine;

/// <summary>
/// The scene object the game's runtime objects (pooled audio sources and the like) hang under; set
/// when that object wakes.
/// </summary>
public class GameScene : MonoBehaviour
{
	public static GameScene scene;

	// The listener hangs on a sound of the UI (not on the scene's camera).
	public static bool isUIListenerPlaneze;

	public void Awake()
	{
		GameScene.scene = this;
	}

	public void OnDestroy()
	{
		if (GameScene.scene == this)
		{
			GameScene.scene = null;
		}
	}
}
