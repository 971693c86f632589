// The panel that asks what to do when a blueprint file would be overwritten: while it is open the player's input goes to it.
public static class BlueprintOverfilePanelHandler
{
	public static bool isActive;
}
