using System.Collections.Generic;

public class UIWarningTip
{
	// The warnings shown so far, oldest first.
	public List<string> tipLogs = new List<string>();

	// Shows the warning (about the planet) and keeps it in the warnings of the UI root.
	public static void Popup(string text, PlanetData planet, bool addToTop)
	{
		if (UIRoot.instance != null && UIRoot.instance.warningTip != null)
		{
			UIRoot.instance.warningTip.AddTipLog(text);
		}
	}

	public void AddTipLog(string text)
	{
		this.tipLogs.Add(text);
		UIRealtimeTip.Popup(text, true);
	}
}
