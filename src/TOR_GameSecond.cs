/// <summary>
/// Unlocks its tutorial once game time reaches a set second and queues its first tip. OnInit takes
/// the second from the first parameter, or 0 if none is given. OnGameTick compares time with second
/// × 60, so second 5 fires from tick 300, and it skips tutorials already unlocked. The queued order
/// keeps the same second, so it is already due in TutorialLogic's popup loop.
/// </summary>
public class TOR_GameSecond : TutorialDeterminator
{
	public int second;

	public override bool OnInit()
	{
		this.second = (this.parameters.Length > 0) ? (int)this.parameters[0] : 0;
		return true;
	}

	// At its second of the game the tutorial is unlocked and its first tip pops up.
	public override void OnGameTick(long time)
	{
		if (time < this.second * 60L || this.history.tutorialUnlocked.Contains(this.protoId))
		{
			return;
		}
		this.history.tutorialUnlocked.Add(this.protoId);
		TutorialProto proto = LDB.tutorials.Select(this.protoId);
		TutorialPopupDesc order = new TutorialPopupDesc();
		order.seconds = this.second;
		order.tutorialId = this.protoId;
		order.functionId = (proto.TipFunctionIds.Length > 0) ? proto.TipFunctionIds[0] : -1;
		order.color = proto.TipColor;
		order.overrideText = (proto.TipNames.Length > 0) ? proto.TipNames[0].Translate() : proto.name;
		this.tutorialLogic.popOrders.Add(order);
	}
}
