using System.Runtime.CompilerServices;

public class ControllerState
{
	public PlanetFactory factory;
	public GameData gameData;
	public ControllerMoveState moveState;

	// The player's controller this is the state of.
	public PlayerController controller;

	public PlayerAction_Inspect actionInspect
	{
		get
		{
			return (this.controller != null) ? this.controller.actionInspect : null;
		}
	}

	public PlayerAction_Build actionBuild
	{
		get
		{
			return (this.controller != null) ? this.controller.actionBuild : null;
		}
	}

	private static ConditionalWeakTable<PlayerController, ControllerState> states = new ConditionalWeakTable<PlayerController, ControllerState>();

	// The state of the controller (one for each controller), with its factory and game data as they are now.
	public static implicit operator ControllerState(PlayerController controller)
	{
		if (controller == null)
		{
			return null;
		}
		ControllerState state = ControllerState.states.GetValue(controller, c => new ControllerState { controller = c });
		state.factory = controller.factory;
		state.gameData = controller.gameData;
		return state;
	}
}
