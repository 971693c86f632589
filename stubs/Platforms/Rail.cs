// Stand-in for the rail platform SDK (C# binding, namespace rail), used for sign-in, store and achievement services. Nothing is sent anywhere.
// Only the names the scripts use: they hold these types in static and serialized fields; no call reaches the platform.

namespace rail
{
	// The default value is the invalid (nil) player ID.
	public struct RailID
	{
	}

	public interface IRailFactory
	{
	}

	public interface IRailPlayer
	{
	}

	public class RailAchievementManager
	{
	}
}
