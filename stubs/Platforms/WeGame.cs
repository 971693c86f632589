// Stand-in for the WeGame platform SDK, used for sign-in, store and achievement services. Nothing is sent anywhere.
// The scripts import the namespace but use no name from it; this one type only makes the namespace exist.

namespace WeGame
{
	public static class WeGameService
	{
	}
}
