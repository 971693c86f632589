/// <summary>
/// A player action whose tick override does nothing and never calls the base tick.
/// </summary>
public class PlayerAction_Combat : PlayerAction
{
	public override void GameTick(long timei)
	{
	}
}
