/*
 * Builds a one-line status text: an optional account name, the prefix, the embedded version with
 * any minor version, and the current frame rate. It refreshes on the first frame and afterwards
 * only on frames where VFPreload.Time falls just past a multiple of 0.05. While enabled it also
 * opens the update log from showLogButton.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Runtime.CompilerServices;

public class UIVersionText : MonoBehaviour
{
	[SerializeField] public Text textComp;
	[SerializeField] public UIButton showLogButton;
	[SerializeField] public bool showAccountName = false;

	public string prefix;
	public AccountData displayAccount;
	public bool firstFrame;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
		// Added on enable and removed on disable, so the handler is registered once while active.
		this.showLogButton.onClick += this.OnShowLogButtonClick;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
		this.showLogButton.onClick -= this.OnShowLogButtonClick;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if(firstFrame)
        {
			Refresh();
			// firstFrame is set outside this class; after one forced refresh it falls back to the
			// timed check.
			firstFrame = false;
        }
		else
        {
			// Time 1.2004 leaves about 0.0004, so it refreshes; 1.23 leaves 0.03, so it skips.
			if (VFPreload.Time % 0.05 < 0.001)
				Refresh();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh()
	{
		if(textComp.text == null)
		{
			textComp.text = "";
		}
		var sb = new StringBuilder();

		#region account text
		if (showAccountName)
		{
			// The account name appears in a colour tag, followed by " << ".
			sb.Append("[<color=#FFD47F>"+displayAccount.userName+"</color>] << ");
		}
		#endregion

		#region 0. last version
		sb.Append(prefix);
		{
			string version = VFEmbedded.allVersionString;
			// Without an embedded version string, a fixed date formatted as yyyyMMdd is shown
			// instead.
			if (version == null)
			{
				DateTime dt = new DateTime(2005, 7, 28);
				version = dt.ToString("yyyyMMdd");
			}
			string minorVersion = VFEmbedded.minorVersionString;
			// The minor version is shown in brackets at size 12 only when it is not empty.
			if (String.IsNullOrEmpty(minorVersion))
			{
				sb.Append("<color=#44FF44>" + version + "</color>");
			}
			else
			{
				sb.Append("<color=#44FF44>" + version + " <size=12>([" + minorVersion + "])</size>" + "</color>");
			}
		}
		sb.Append(" | ");
		#endregion

		#region 1. fps text
		{
			// Frame rate with one decimal, e.g. "fps 59.8".
			var fps = UpdateUtils.currentFPS;
			var color = "#FFFF44";
			sb.Append("<color=")
			.Append(color)
			.Append(">")
			.Append("fps ")
			.Append(fps.ToString("F1"))
			.Append("</color>");
		}
		#endregion

		textComp.text = sb.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLanguageChange()
    {
    }

	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShowLogButtonClick(int obj)
	{
		// Ignored when not on the GUI or when escape is pressed in the same frame.
		if (!VFInput.onGUI || VFInput.escape)
		{
			return;
		}
		UIRoot.instance.uiGame.ShowUpdateLog();
	}
}
