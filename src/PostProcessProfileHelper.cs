using System.Collections.Generic;
using UnityEngine.PostProcessing;

public static class PostProcessProfileHelper
{
	public static PostProcessingProfile cutscenePostProfile;

	public static List<VolumeProfileBlender> vpbs = new List<VolumeProfileBlender>();

	public static void SetCutscenePostProfile(PostProcessingProfile profile)
	{
		PostProcessProfileHelper.cutscenePostProfile = profile;
		foreach (VolumeProfileBlender vpb in PostProcessProfileHelper.vpbs)
		{
			vpb.Init();
		}
	}
}
