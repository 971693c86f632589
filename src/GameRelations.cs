// What the game's parts are joined by: the docks of the dark fog, each at a factory; none until one is made.
public class GameRelations
{
	public DFDock[] dfDocks = new DFDock[0];
}
