using System.Collections.Generic;

public class TutorialTipTable
{
	public Dictionary<int, TutorialTipRecord> records = new Dictionary<int, TutorialTipRecord>();

	// The record of the tip: a tip not met yet gets a fresh record, neither read nor used.
	public TutorialTipRecord this[int tipId]
	{
		get
		{
			TutorialTipRecord record;
			if (!this.records.TryGetValue(tipId, out record))
			{
				record = new TutorialTipRecord();
				this.records[tipId] = record;
			}
			return record;
		}
	}

	public void Clear()
	{
		this.records.Clear();
	}
}
