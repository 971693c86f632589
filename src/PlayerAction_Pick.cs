/// <summary>
/// A player action whose tick override is empty and skips the base class's tick.
/// </summary>
public class PlayerAction_Pick : PlayerAction
{
	public override void GameTick(long timei)
	{
	}
}
