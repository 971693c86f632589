/// <summary>
/// The tuning of the mecha's footsteps: the scale of the step effects, and the volume and pitch of the
/// step sounds (a run is louder).
/// </summary>
public class GameConfigData
{
	public class FootStepsFx
	{
		public float fxScale = 1f;
	}

	public class FootStepsSound
	{
		public float baseVolume = 0.5f;

		public float runVolumeScale = 1.5f;

		public float basePitch = 1f;
	}

	public FootStepsFx footStepsFx = new FootStepsFx();

	public FootStepsSound footStepsSound = new FootStepsSound();
}
