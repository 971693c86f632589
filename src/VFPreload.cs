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
}
