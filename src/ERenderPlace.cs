/// <summary>
/// Render places numbered from 0, with DemoScene set apart at -1.
/// </summary>
public enum ERenderPlace
{
	Universe,
	Starmap,
	Dysonmap,
	DemoScene = -1
}
