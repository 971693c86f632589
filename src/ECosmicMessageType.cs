/// <summary>
/// Two cosmic message kinds, with Normal as the zero default.
/// </summary>
public enum ECosmicMessageType
{
	Normal,
	DarkFog
}
