// The launch splash, shown while the game loads what it needs at start.
public class VFPreload : ManualBehaviour
{
	// The real time since the launch, in seconds.
	public static double Time
	{
		get
		{
			return (double)UnityEngine.Time.realtimeSinceStartup;
		}
	}

	// The warp's rotation index (into VFWarpEffect.warpRotations) and the fade of the warp's astros (1: gone).
	public static int warpIdx;

	public static float warpAstroAlpha;

	// The action runs on the game logic's thread: the program has one thread, so it runs at once.
	public static void InvokeOnLogicThread(System.Action action)
	{
		action();
	}
	// The build tools' state made at the launch (none until something makes it).
	public static BuildToolState constructState;

	// The post effects the cutscenes set.
	public static PostSystem postSystem = new PostSystem();
}
