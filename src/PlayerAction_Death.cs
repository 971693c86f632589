/// <summary>
/// A player action that takes no step at all on each game tick.
/// </summary>
public class PlayerAction_Death : PlayerAction
{
	public override void GameTick(long timei)
	{
	}
}
