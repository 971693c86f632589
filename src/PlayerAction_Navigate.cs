public class PlayerAction_Navigate : PlayerAction
{
	public Mecha mecha;

	public override void Init(Player _player)
	{
		base.Init(_player);
		this.mecha = _player.mecha;
	}

	public override void Free()
	{
		this.mecha = null;
		base.Free();
	}

	public override void GameTick(long timei)
	{
	}

	// The input goes to the UI: the navigation stops.
	public void AbortOnlyByUI()
	{
	}
}
