/// <summary>
/// Three int fields; the nested SpaceType values 1, 2 and 4 are distinct bits.
/// </summary>
public struct MusicEnvDesc
{
	public int theme;

	public int mood;

	public int space;

	public enum SpaceType
	{
		None = 0,
		DysonSphere = 1,
		BlackHole = 2,
		DarkFog = 4
	}
}
