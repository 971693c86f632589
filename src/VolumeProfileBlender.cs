using UnityEngine;
using UnityEngine.PostProcessing;

public class VolumeProfileBlender : MonoBehaviour
{
	public PostProcessingBehaviour target;

	public PostProcessingProfile baseProfile;

	public void Init()
	{
		if (this.target != null)
		{
			this.target.profile = (PostProcessProfileHelper.cutscenePostProfile != null) ? PostProcessProfileHelper.cutscenePostProfile : this.baseProfile;
		}
	}

	private void OnEnable()
	{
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
