/*
 * Each update rebuilds the text with one line for every milestone the game data's milestone system
 * holds, using the game data passed in or else GameMain.data.
 */
using System.Text;
using UnityEngine.UI;

// The statistics window's milestone tab: a line for each milestone the game has reached.
public class UIMilestonePanel : ManualBehaviour
{
	public Text milestoneText;

	public GameData gameData;

	public override bool _OnInit()
	{
		this.gameData = (this.data as GameData) ?? GameMain.data;
		return this.gameData != null;
	}

	public override void _OnFree()
	{
		this.gameData = null;
	}

	public override void _OnUpdate()
	{
		StringBuilder sb = new StringBuilder();
		foreach (MilestoneData milestone in this.gameData.milestoneSystem.milestoneDatas.Values)
		{
			MilestoneProto proto = LDB.milestones.Select(milestone.id);
			// A milestone without a proto shows its numeric id.
			sb.AppendLine((proto != null) ? proto.name : milestone.id.ToString());
		}
		this.milestoneText.text = sb.ToString().TrimEnd();
	}
}
