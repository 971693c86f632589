using UnityEngine;

namespace GALRIDOR
{
	// The game's audio: the source the background music plays on.
	public static class ACManager
	{
		public static AudioSource bgmSource;

		public static void StopBGM()
		{
			if (ACManager.bgmSource != null)
			{
				ACManager.bgmSource.Stop();
			}
		}
	}
}
