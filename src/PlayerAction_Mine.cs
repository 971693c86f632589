/// <summary>
/// A player action whose game tick is empty, so each tick changes no state.
/// </summary>
public class PlayerAction_Mine : PlayerAction
{
	public override void GameTick(long timei)
	{
	}
}
