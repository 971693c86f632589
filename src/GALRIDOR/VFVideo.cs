using UnityEngine;
using UnityEngine.Video;

namespace GALRIDOR
{
	// A video shown on a splash; input can skip it.
	public class VFVideo : MonoBehaviour
	{
		public VideoPlayer videoPlayer;

		public bool skipped;

		// The video is skipped: it stops where it is.
		public void SkipInput()
		{
			this.skipped = true;
			if (this.videoPlayer != null)
			{
				this.videoPlayer.Stop();
			}
		}
	}
}
