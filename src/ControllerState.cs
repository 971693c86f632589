public class ControllerState
{
	public PlanetFactory factory;
	public GameData gameData;
	public ControllerMoveState moveState;
	public PlayerAction_Inspect actionInspect = new PlayerAction_Inspect();
	public PlayerAction_Build actionBuild;
}
