/// <summary>
/// The sandbox state of a player: whether it plays in sandbox mode, and the level its mecha has been
/// raised to there.
/// </summary>
public class PlayerSandbox
{
	public bool isSandboxMode;

	public int mechaLevel;
}
