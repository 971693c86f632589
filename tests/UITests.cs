// The UI framework's jobs, driven the way a user drives them: boot, frames, clicks.
using System.Collections.Generic;
using System.IO;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class UITests
{
	[Fact]
	public void SwitchFlipsAndRaisesOnToggleOnClick()
	{
		Boot.Start(new string[0]);
		// The switch is booted and one frame runs before the handler is added, so only the clicks
		// are recorded.
		UISwitch sw = StandInHost.Boot("Switch", typeof(UISwitch)).GetComponent<UISwitch>();
		StandInHost.RunFrame();
		List<bool> raised = new List<bool>();
		sw.onToggle += raised.Add;

		// The first click is followed by a frame, but the second flips isOn with no frame between.
		// raised holds true, then false.
		UIDriver.Click(sw.uiButton.gameObject);
		StandInHost.RunFrame();
		Assert.True(sw.isOn);
		UIDriver.Click(sw.uiButton.gameObject);
		Assert.False(sw.isOn);
		Assert.Equal(new[] { true, false }, raised);
	}

	/// <summary>
	/// Boots, sets the language before the panel is booted, and then opens the panel.
	/// </summary>
	private static UIUpdateLogPanel OpenUpdateLog()
	{
		Boot.Start(new string[0]);
		LocalizeStringSO.SystemLanguage = 1033;
		UIUpdateLogPanel panel = StandInHost.Boot("UpdateLogPanel", typeof(UIUpdateLogPanel)).GetComponent<UIUpdateLogPanel>();
		panel._Open();
		return panel;
	}

	/// <summary>
	/// Collects the text of each non-null Text in array order, skipping null slots.
	/// </summary>
	private static List<string> Lines(Text[] texts)
	{
		List<string> lines = new List<string>();
		foreach (Text text in texts)
		{
			if (text != null)
			{
				lines.Add(text.text);
			}
		}
		return lines;
	}

	[Fact]
	public void UpdateLogListsTheVersionsOfItsLogFilesAndShowsTheChosenOne()
	{
		UIUpdateLogPanel panel = OpenUpdateLog();

		// log_en_1024, log_en_1025 and log_en_2048: 0.1.0, 0.1.1 and 0.2.0, listed by their newest release of each 0.x.
		Assert.Equal(2, panel.versionListButtons0.Length);
		Assert.Contains("1025</color>", panel.versionListButtons0[0].text.text);
		Assert.Contains("2048</color>", panel.versionListButtons0[1].text.text);
		// The newest version's title and log are shown first, and its button is highlighted.
		Assert.Equal("2048 [log]", panel.versionTitleText.text);
		Assert.Contains("- A combo box closes when an item is chosen.", Lines(panel.logTexts));
		Assert.True(panel.versionListButtons0[1].highlighted);

		// Clicking the first version button switches the title and log lines and moves the
		// highlight to that button.
		UIDriver.Click(panel.versionListButtons0[0].gameObject);
		Assert.Equal("1025 [log]", panel.versionTitleText.text);
		Assert.Equal(new[] { "Fixes", "- Tooltips no longer stay on screen after their button closes.", "- The list of saved games is sorted by time." }, Lines(panel.logTexts));
		Assert.True(panel.versionListButtons0[0].highlighted);
		Assert.False(panel.versionListButtons0[1].highlighted);
	}

	[Fact]
	public void UpdateLogOfAVersionWithMoreThanThreePostersShowsItsTextWithoutPosters()
	{
		Boot.Start(new string[0]);
		// A new random temporary folder becomes the data folder, so it holds only the log written
		// below; it is deleted at the end.
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		StandInHost.SetDataFolder(folder);
		Directory.CreateDirectory(VFEmbedded.logFolder);
		File.WriteAllText(VFEmbedded.GetLogFilePath("log_en_2048"), "== update log ==\nposter a.png\nposter b.png\nposter c.png\nposter d.png\n- Four posters.");
		LocalizeStringSO.SystemLanguage = 1033;
		UIUpdateLogPanel panel = StandInHost.Boot("UpdateLogPanel", typeof(UIUpdateLogPanel)).GetComponent<UIUpdateLogPanel>();
		panel._Open();

		// The single version button shows four posters. No error is logged, no poster image is
		// made, and the text is still shown.
		UIDriver.Click(panel.versionListButtons0[0].gameObject);
		Assert.Equal(0, StandInHost.ErrorCount);
		Assert.Empty(panel.posterImages);
		Assert.Contains("- Four posters.", Lines(panel.logTexts));
		Directory.Delete(folder, true);
	}

	[Fact]
	public void MainMenuIsOpenAfterBootWithItsVersionText()
	{
		Boot.Start(new string[0]);
		// The version string is set before the frame, and the text starts with it in green.
		VFEmbedded.allVersionString = "0.10.30.22241";
		StandInHost.RunFrame();
		Assert.True(UIRoot.instance.uiMainMenu.active);
		UIVersionText versionText = UIRoot.instance.uiMainMenu.GetComponentInChildren<UIVersionText>();
		Assert.StartsWith("<color=#44FF44>0.10.30.22241</color> | ", versionText.textComp.text);

		// When allVersionString is null, Refresh shows "20050728" in its place.
		VFEmbedded.allVersionString = null;
		versionText.Refresh();
		Assert.StartsWith("<color=#44FF44>20050728</color>", versionText.textComp.text);
	}

	[Fact]
	public void WindowOpenedByItsButtonGetsItsUpdateEachFrameAndNoneAfterItCloses()
	{
		Boot.Start(new string[0]);
		LocalizeStringSO.SystemLanguage = 1033;
		StandInHost.RunFrame();
		UIVersionText versionText = UIRoot.instance.uiMainMenu.GetComponentInChildren<UIVersionText>();
		// Clicking showLogButton opens updateHistoryWindow.
		UIDriver.Click(versionText.showLogButton.gameObject);
		UIUpdateLogPanel panel = UIRoot.instance.updateHistoryWindow;
		Assert.True(panel.active);

		// The panel's update brakes a vertical scroll by 30 a frame.
		panel.scrollRect.velocity = new Vector2(0f, -100f);
		StandInHost.RunFrame();
		// Worked numbers: -100 + 30 = -70, then -70 + 30 = -40.
		Assert.Equal(-70f, panel.scrollRect.velocity.y);
		StandInHost.RunFrame();
		Assert.Equal(-40f, panel.scrollRect.velocity.y);

		// Three frames after _Close the velocity is still -40, so the update no longer runs, and
		// the object is inactive.
		panel._Close();
		StandInHost.RunFrames(3);
		Assert.Equal(-40f, panel.scrollRect.velocity.y);
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void KeyBindingAnswersToTheKeyItsOverrideNames()
	{
		Boot.Start(new string[0]);
		// The keys are initialized first. At that point F3 alone does not set rawRotate.
		DSPGame.globalOption.InitKeys();
		StandInHost.PressKey(KeyCode.F3);
		StandInHost.RunFrame();
		Assert.False(VFInput.rawRotate);

		// Both the override to F3 once-click and its changed flag are set for BuiltinKey.顺时针旋转建筑0.
		// After that, F3 sets rawRotate.
		DSPGame.globalOption.overrideKeys[BuiltinKey.顺时针旋转建筑0] = new CombineKey((int)KeyCode.F3, 0, ECombineKeyAction.OnceClick, false);
		DSPGame.globalOption.overrideKeysChanged[BuiltinKey.顺时针旋转建筑0] = true;
		StandInHost.PressKey(KeyCode.F3);
		StandInHost.RunFrame();
		Assert.True(VFInput.rawRotate);

		// SetDefaultKeys clears the changed flag, and FreeKeys then ends the key setup.
		DSPGame.globalOption.SetDefaultKeys();
		Assert.False(DSPGame.globalOption.overrideKeysChanged[BuiltinKey.顺时针旋转建筑0]);
		DSPGame.globalOption.FreeKeys();
	}

	[Fact]
	public void CreditsScrollTheirFirstPageThenTurnToTheNextAndClose()
	{
		Boot.Start(new string[0]);
		// The credits are built by hand: two pages, each with an Image and one Text child.
		GameObject root = new GameObject("Credits", typeof(RectTransform));
		UICredits credits = root.AddComponent<UICredits>();
		UIThanksPage[] pages = new UIThanksPage[2];
		for (int i = 0; i < pages.Length; i++)
		{
			GameObject go = new GameObject("page-" + i, typeof(RectTransform), typeof(Image));
			go.transform.SetParent(root.transform, false);
			pages[i] = go.AddComponent<UIThanksPage>();
			GameObject line = new GameObject("thanks", typeof(RectTransform));
			line.transform.SetParent(go.transform, false);
			pages[i].texts = new[] { line.AddComponent<Text>() };
		}
		StandInHost.FillSerializedReferences(root);
		credits.pages = pages;
		// Page 0 scrolls at 60 with moveLength 1, and page 1 is shown for 0.5.
		pages[0].isSpecial = true;
		pages[0].scrollSpeed = 60f;
		pages[0].moveLength = 1f;
		pages[1].showTime = 0.5f;

		credits.Open();
		StandInHost.RunFrames(30);
		Assert.True(pages[0].gameObject.activeSelf);
		Assert.False(pages[1].gameObject.activeSelf);
		// The range 25 to 35 brackets the distance page 0's text has scrolled at speed 60 over
		// those 30 frames.
		Assert.InRange(pages[0].texts[0].rectTransform.anchoredPosition.y, 25f, 35f);

		// 32 frames later page 1 is shown and the credits are still open. 40 more frames close the
		// credits and deactivate the root.
		StandInHost.RunFrames(32);
		Assert.False(pages[0].gameObject.activeSelf);
		Assert.True(pages[1].gameObject.activeSelf);
		Assert.True(credits.active);

		StandInHost.RunFrames(40);
		Assert.False(credits.active);
		Assert.False(root.activeSelf);
	}

	[Fact]
	public void MessageBoxButtonRunsItsResponseAndCloses()
	{
		Boot.Start(new string[0]);
		List<string> answers = new List<string>();
		// Both responses write to answers, so the list shows which button ran.
		UIMessageBox box = UIMessageBox.Show("Quit", "Leave the game?", "Yes", "No", 0, () => answers.Add("yes"), () => answers.Add("no"));
		Assert.True(box.isOpened);

		// buttons[1] runs the second response. After a frame the box is closed and destroyed.
		UIDriver.Click(box.buttons[1].gameObject);
		StandInHost.RunFrame();
		Assert.Equal(new[] { "no" }, answers);
		Assert.False(box.isOpened);
		Assert.True(box == null);
	}

	[Fact]
	public void RealtimeTipPopsUpThenRisesAndGoesAway()
	{
		Boot.Start(new string[0]);
		UIRealtimeTip tip = UIRealtimeTip.Popup("Not enough space", true);
		Assert.Equal("Not enough space", tip.tipText.text);
		float y = tip.rectTrans.anchoredPosition.y;

		// After 90 frames the tip is still there and has risen above its start. Within 600 more
		// frames it is destroyed.
		StandInHost.RunFrames(90);
		Assert.True(tip != null);
		Assert.True(tip.rectTrans.anchoredPosition.y > y);
		StandInHost.RunFrames(600);
		Assert.True(tip == null);
	}

	[Fact]
	public void AnErrorReportedFromAThreadIsShownOnceAsAnErrorAndNotAsAnAssertion()
	{
		Boot.Start(new string[0]);
		StandInHost.RunFrame();
		UIFatalErrorTip tip = GameObject.Find("UIRunner").GetComponent<UIRunner>().fatalErrorTip;
		// The error is queued from a thread. Two calls to CheckThreadLogs show it once, and the
		// text is the prefix followed by the message and then the detail.
		tip.ShowErrorThreaded("boom", " at Tick");

		tip.CheckThreadLogs();
		tip.CheckThreadLogs();
		Assert.Equal(1, tip.count);
		Assert.Equal("报错输出 boom at Tick", tip.errorLogText.text);
	}
}
