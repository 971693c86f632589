// The most sounds of each mixed audio proto that play at once: the protos and their limits, one a proto.
public class AudioMixerLimits
{
	public AudioMixerKey[] Keys = new AudioMixerKey[0];

	public IntRange[] Values = new IntRange[0];

	// How many of the limits apply to the kinds the mix limit counts.
	public int Typed(SkillSFXMixLimit mixLimit)
	{
		return System.Math.Min(this.Keys.Length, mixLimit.NumOfTypes);
	}
}
