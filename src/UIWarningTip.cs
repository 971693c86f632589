using System.Collections.Generic;

public class UIWarningTip
{
	// The warnings shown so far, oldest first.
	public List<string> tipLogs = new List<string>();

	public void AddTipLog(string text)
	{
		this.tipLogs.Add(text);
		UIRealtimeTip.Popup(text, true);
	}
}
