/// <summary>
/// Chart style kinds, where each Style-suffixed name is an alias of its base value.
/// </summary>
public enum EChartStyleType
{
	None,
	Generic,
	Background,
	Border,
	GenericStyle = Generic,
	BackgroundStyle = Background,
	BorderStyle = Border
}
