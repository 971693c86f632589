/*
 * Mixes post-processing profiles and tracks live blenders. Blend writes the weighted mean of
 * bloom, vignette and exposure into a profile. Init points the target behaviour at the cutscene
 * profile when PostProcessProfileHelper holds one, else at baseProfile. OnEnable and OnDisable
 * keep this blender listed in PostProcessProfileHelper.vpbs.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class VolumeProfileBlender : MonoBehaviour
{
	public PostProcessingBehaviour target;

	public PostProcessingProfile baseProfile;

	// The profiles this blender mixes, each with its weight.
	public VolumeProfileBlender.ProfileWithWeightData[] profiles;

	public class ProfileWithWeightData
	{
		public PostProcessingProfile profile;

		public float weight = 1f;
	}

	// Writes the weighted mean of the profiles' bloom, vignette and exposure intensities into the profile.
	public void Blend(PostProcessingProfile into)
	{
		float sum = 0f;
		float bloom = 0f;
		float vignette = 0f;
		float exposure = 0f;
		foreach (VolumeProfileBlender.ProfileWithWeightData data in this.profiles)
		{
			// Null profiles and zero or negative weights add nothing to the sums.
			if (data.profile == null || data.weight <= 0f)
			{
				continue;
			}
			sum += data.weight;
			bloom += data.profile.bloom.settings.bloom.intensity * data.weight;
			vignette += data.profile.vignette.settings.intensity * data.weight;
			exposure += data.profile.colorGrading.settings.basic.postExposure * data.weight;
		}
		// With no usable profile the target keeps its values and the division by zero is skipped.
		if (sum <= 0f)
		{
			return;
		}
		// Each settings value is read into a local, changed and assigned back whole. Weights 1 and
		// 3 with bloom 2 and 6 give (2 + 18) / 4 = 5.
		BloomModel.Settings bloomSettings = into.bloom.settings;
		bloomSettings.bloom.intensity = bloom / sum;
		into.bloom.settings = bloomSettings;
		VignetteModel.Settings vignetteSettings = into.vignette.settings;
		vignetteSettings.intensity = vignette / sum;
		into.vignette.settings = vignetteSettings;
		ColorGradingModel.Settings gradingSettings = into.colorGrading.settings;
		gradingSettings.basic.postExposure = exposure / sum;
		into.colorGrading.settings = gradingSettings;
	}

	public void Init()
	{
		if (this.target != null)
		{
			this.target.profile = (PostProcessProfileHelper.cutscenePostProfile != null) ? PostProcessProfileHelper.cutscenePostProfile : this.baseProfile;
		}
	}

	private void OnEnable()
	{
		// The Contains check keeps one entry per blender.
		if (!PostProcessProfileHelper.vpbs.Contains(this))
		{
			PostProcessProfileHelper.vpbs.Add(this);
		}
	}

	private void OnDisable()
	{
		PostProcessProfileHelper.vpbs.Remove(this);
	}
}
