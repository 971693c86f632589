/// <summary>
/// Draws the routes of the inspected dispenser on the planet: those of another dispenser, and the inspected one's
/// own, each in the colour given. On the engine stand-in it keeps what it is to draw.
/// </summary>
public class DispenserRouteRenderer
{
	public int otherDispenserId;

	public int otherColor;

	public int inspectorColor;

	public void ShowOtherDispenserRoute(int dispenserId, int color)
	{
		this.otherDispenserId = dispenserId;
		this.otherColor = color;
	}

	public void ShowInspectorDispenserRoute(int color)
	{
		this.inspectorColor = color;
	}
}
