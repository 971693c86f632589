using System.Collections.Generic;
using UnityEngine.PostProcessing;

public static class PostProcessProfileHelper
{
	public static PostProcessingProfile cutscenePostProfile;

	public static List<VolumeProfileBlender> vpbs = new List<VolumeProfileBlender>();

	// The blender of the universe's marking post profiles (none until the universe view makes one).
	public static VolumeProfileBlender universe_marking;

	public static void SetCutscenePostProfile(PostProcessingProfile profile)
	{
		PostProcessProfileHelper.cutscenePostProfile = profile;
		foreach (VolumeProfileBlender vpb in PostProcessProfileHelper.vpbs)
		{
			vpb.Init();
		}
	}
}
