// An audio proto whose mix is limited.
public struct AudioMixerKey
{
	public int proto;
}
