// Stand-in for the XGamingRuntime platform SDK (GDK C# wrapper), used for sign-in, store and achievement services. Nothing is sent anywhere.
// The scripts import these namespaces but use no name from them; one empty type per namespace only makes it exist.

namespace XGamingRuntime
{
	// A signed-in user's handle; with no platform none exists.
	public sealed class XUserHandle
	{
		private XUserHandle()
		{
		}
	}
}

namespace XGamingRuntime.Interop
{
	public struct XUserLocalId
	{
	}
}

namespace XGamingRuntime.SDK
{
	public static class XUser
	{
	}
}

namespace XGamingRuntime.SDK.XBL
{
	public static class XblAchievements
	{
	}
}

namespace XGamingRuntime.SDK.Player
{
	public static class XPlayer
	{
	}
}
