/// <summary>
/// Radar map guide kinds, with Default as the zero value.
/// </summary>
public enum ERadarMapGuideType
{
	Default,
	DFBase,
	DFHive,
	DFTinder
}
