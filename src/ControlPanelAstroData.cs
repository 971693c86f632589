/// <summary>
/// Pairs an astro id with its squared distance to the player.
/// </summary>
public struct ControlPanelAstroData
{
	public int astroId;

	public double sqrDistToPlayer;
}
