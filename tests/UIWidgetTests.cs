// The widgets' jobs (list view, file browser, popups, tips, rows), driven the way the program drives them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class UIWidgetTests
{
	// A list view as its prefab sets it up: the scroll content is the grid panel; 100x40 cells,
	// 10x5 spacing, padding 4/6/8/2.
	private static UIListView BootList(int columns, int maxSelection)
	{
		Boot.Start(new string[0]);
		UIDriver.EnsureEventSystem();
		UIListView list = StandInHost.Boot("List", typeof(RectTransform), typeof(UIListView)).GetComponent<UIListView>();
		list.m_ScrollRect.content = list.m_ContentPanel.GetComponent<RectTransform>();
		list.ColumnCount = columns;
		list.ColumnWidth = 100;
		list.RowHeight = 40;
		list.ColumnSpacing = 10;
		list.RowSpacing = 5;
		list.Padding = new RectOffset(4, 6, 8, 2);
		list.MaxSelectionCount = maxSelection;
		StandInHost.RunFrames(30);
		return list;
	}

	private static List<UIData> AddItems(UIListView list, int n)
	{
		List<UIData> items = new List<UIData>();
		for (int i = 0; i < n; i++)
		{
			items.Add(list.AddItem<UIData>());
		}
		return items;
	}

	private static string Names(UIListView list)
	{
		return string.Join(",", list.Items.Select((UIData d) => d.name + "#" + d.index));
	}

	[Fact]
	public void ListViewNamesItemsByPositionAndSizesItsGridByRows()
	{
		UIListView list = BootList(3, 0);
		Assert.Equal(3, list.m_ContentPanel.constraintCount);
		Assert.Equal(new Vector2(100f, 40f), list.m_ContentPanel.cellSize);

		// 7 items in 3 columns: 3 rows, 3*100+2*10 = 320 by 3*40+2*5 = 130, plus padding 10 and 10.
		AddItems(list, 7);
		Assert.Equal(new Vector2(330f, 140f), list.m_ScrollRect.content.sizeDelta);
		Assert.Equal(new Vector2(4f, -8f), list.m_ScrollRect.content.anchoredPosition);

		// An insert at 2 renumbers the ones after it; 8 items still take 3 rows.
		UIData inserted = list.InsertItem<UIData>(2);
		Assert.Equal("item_0#0,item_1#1,item_2#2,item_3#3,item_4#4,item_5#5,item_6#6,item_7#7", Names(list));
		Assert.Same(inserted, list.Items[2]);
		Assert.Equal(140f, list.m_ScrollRect.content.sizeDelta.y);
		// A tenth item opens a fourth row: 4*40+3*5 = 175.
		AddItems(list, 2);
		Assert.Equal(185f, list.m_ScrollRect.content.sizeDelta.y);

		// The queued reposition scrolls back to the top.
		list.m_ScrollRect.normalizedPosition = new Vector2(0f, 0f);
		StandInHost.RunFrames(2);
		Assert.Equal(new Vector2(0f, 1f), list.m_ScrollRect.normalizedPosition);
	}

	[Fact]
	public void ListViewClickSelectsOneItemAndAQuickSecondClickIsADoubleClick()
	{
		UIListView list = BootList(1, 1);
		List<UIData> items = AddItems(list, 3);
		List<string> events = new List<string>();
		list.onSelectionChange.AddListener((UIListView v) => events.Add("change"));
		list.onClick.AddListener((UIListView v) => events.Add("click " + v.LastSelectedNode.name));
		list.onDoubleClick.AddListener((UIListView v) => events.Add("double " + v.LastSelectedNode.name));

		list.OnSelect(items[0]);
		StandInHost.RunFrames(30);
		list.OnSelect(items[1]);
		Assert.Equal(new[] { items[1] }, list.Selections);
		Assert.False(items[0].selected);
		Assert.True(items[1].selected);
		list.OnSelect(items[1]);
		Assert.Equal(new[] { "change", "click item_0", "change", "click item_1", "change", "double item_1" }, events);
	}

	[Fact]
	public void ListViewCapsSelectionsDroppingTheOldestAndFallsBackWhenOneIsDeselected()
	{
		UIListView list = BootList(3, 3);
		List<UIData> items = AddItems(list, 5);
		// With a cap, only min(3, 5) items are counted for the height: one row.
		Assert.Equal(40f + 10f, list.m_ScrollRect.content.sizeDelta.y);

		foreach (UIData item in items.Take(4))
		{
			list.OnSelect(item);
		}
		Assert.Equal(new[] { items[1], items[2], items[3] }, list.Selections);
		Assert.False(items[0].selected);

		// A click on the selected last one deselects it; the one before it becomes the last selection.
		list.ClickDeselect = true;
		list.OnSelect(items[3]);
		Assert.Equal(new[] { items[1], items[2] }, list.Selections);
		Assert.False(items[3].selected);
		Assert.Same(items[2], list.LastSelectedNode);
		Assert.True(items[2].selected);
	}

	[Fact]
	public void ListViewRemovalsRenumberTheRestAndDropTheirSelections()
	{
		UIListView list = BootList(1, 0);
		List<UIData> items = AddItems(list, 6);
		items[4].com_data = list.m_Corner.transform;
		list.OnSelect(items[1]);

		Assert.True(list.RemoveAt(1));
		Assert.Empty(list.Selections);
		// Begin and end are both inclusive: 1..2 removes two.
		Assert.True(list.RemoveRange(1, 2));
		Assert.Equal("item_0#0,item_1#1,item_2#2", Names(list));
		Assert.Same(items[4], list.Items[1]);
		// Remove matches on com_data.
		Assert.False(list.Remove(list.transform));
		Assert.True(list.Remove(list.m_Corner.transform));
		Assert.Equal(new[] { items[0], items[5] }, list.Items);
		Assert.False(list.RemoveAt(2));
		StandInHost.RunFrame();
		Assert.True(items[1] == null);
	}

	[Fact]
	public void ListViewCountsThePointerInAndForgetsItAndItsSelectionsWhenDisabled()
	{
		UIListView list = BootList(1, 0);
		List<UIData> items = AddItems(list, 2);
		Assert.False(UIListView.PointerInAnyListView);
		UIDriver.Click(items[1].gameObject);
		Assert.True(UIListView.PointerInAnyListView);
		list.OnSelect(items[1]);
		List<int> seen = new List<int>();
		list.onSelectionChange.AddListener((UIListView v) => seen.Add(v.SelectionCount));

		list.gameObject.SetActive(false);
		Assert.False(UIListView.PointerInAnyListView);
		Assert.Equal(new[] { 1 }, seen);
		Assert.Empty(list.Selections);
	}

	private static string MakeFolder()
	{
		string root = Path.Combine(Path.GetTempPath(), "browse-" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "saves"));
		File.WriteAllText(Path.Combine(root, "notes.txt"), "n");
		File.WriteAllText(Path.Combine(root, "map.png"), "m");
		File.WriteAllText(Path.Combine(root, "saves", "slot1.dat"), "s");
		return root;
	}

	// A browser as its prefab sets it up: the list's item is a browser row, one column, a double
	// click of the list goes to the browser and a folder's double click opens it.
	private static UIFileBrowser BootBrowser(string path, System.Action<UIFileBrowser> setUp = null)
	{
		Boot.Start(new string[0]);
		UIDriver.EnsureEventSystem();
		GameObject go = StandInHost.Boot("FileBrowser", typeof(RectTransform), typeof(UIFileBrowser));
		UIFileBrowser browser = go.GetComponent<UIFileBrowser>();
		browser.m_FileList.m_ItemRes.gameObject.AddComponent<UIFileBrowserNode>();
		StandInHost.FillSerializedReferences(go);
		browser.m_FileList.ColumnCount = 1;
		browser.m_FileList.MaxSelectionCount = 1;
		browser.m_FileList.Padding = new RectOffset();
		browser.m_FileList.onDoubleClick.AddListener((UIListView v) => browser.OnFileNodeDoubleClick());
		browser.onDirectoryDoubleClick.AddListener((UIFileBrowser b, string dir, UIData d) => b.currentPath = dir);
		setUp?.Invoke(browser);
		UIDriver.Type(browser.m_CurrentPath.gameObject, path);
		StandInHost.RunFrames(30);
		return browser;
	}

	private static List<string> Shown(UIFileBrowser browser)
	{
		return browser.m_FileList.Items.Select((UIData d) => d.GetComponent<UIFileBrowserNode>().m_Text.text).ToList();
	}

	private static UIData Row(UIFileBrowser browser, string text)
	{
		return browser.m_FileList.Items.First((UIData d) => d.GetComponent<UIFileBrowserNode>().m_Text.text == text);
	}

	[Fact]
	public void FileBrowserListsFilesThenDrivesThenFoldersWithTheirIcons()
	{
		string root = MakeFolder();
		Sprite file = new Sprite(), dir = new Sprite(), drive = new Sprite(), png = new Sprite();
		UIFileBrowser browser = BootBrowser(root, (UIFileBrowser b) =>
		{
			b.FileSprite = file;
			b.DirectorySprite = dir;
			b.DriveSprite = drive;
			b.SpecifySprites = new[] { new UIFileBrowser.ExtDesc { Ext = ".PNG", Icon = png } };
		});

		string[] drives = Directory.GetLogicalDrives();
		List<string> shown = Shown(browser);
		Assert.Equal(3 + drives.Length, shown.Count);
		Assert.Equal(new[] { "map.png", "notes.txt" }, shown.Take(2).OrderBy((string s) => s));
		Assert.Equal("saves", shown[shown.Count - 1]);
		Assert.Contains("/", shown.Skip(2).Take(drives.Length));
		Assert.Same(png, Row(browser, "map.png").GetComponent<UIFileBrowserNode>().m_Icon.sprite);
		Assert.Same(file, Row(browser, "notes.txt").GetComponent<UIFileBrowserNode>().m_Icon.sprite);
		Assert.Same(drive, Row(browser, "/").GetComponent<UIFileBrowserNode>().m_Icon.sprite);
		UIFileBrowserNode saves = Row(browser, "saves").GetComponent<UIFileBrowserNode>();
		Assert.Same(dir, saves.m_Icon.sprite);
		Assert.True(saves.isDirectory);

		// A path that does not exist leaves the list empty, drives included.
		UIDriver.Type(browser.m_CurrentPath.gameObject, Path.Combine(root, "missing"));
		StandInHost.RunFrame();
		Assert.Empty(browser.m_FileList.Items);
		Directory.Delete(root, true);
	}

	[Fact]
	public void FileBrowserDoubleClickOnAFolderOpensItAndBackReturns()
	{
		string root = MakeFolder();
		UIFileBrowser browser = BootBrowser(root);
		UIData saves = Row(browser, "saves");

		browser.m_FileList.OnSelect(saves);
		browser.m_FileList.OnSelect(saves);
		Assert.Equal(Path.Combine(root, "saves"), browser.currentPath);
		StandInHost.RunFrame();
		Assert.Equal("slot1.dat", Shown(browser)[0]);
		Assert.DoesNotContain("saves", Shown(browser));

		browser.OnBackClick();
		Assert.Equal(root, browser.currentPath);
		StandInHost.RunFrame();
		Assert.Contains("saves", Shown(browser));
		Directory.Delete(root, true);
	}

	[Fact]
	public void FileBrowserDoubleClickOnAFileRaisesTheFileEvent()
	{
		string root = MakeFolder();
		UIFileBrowser browser = BootBrowser(root);
		List<string> files = new List<string>();
		browser.onFileDoubleClick.AddListener((UIFileBrowser b, string path, UIData d) => files.Add(path + "@" + d.name));
		UIData notes = Row(browser, "notes.txt");

		browser.m_FileList.OnSelect(notes);
		Assert.Equal(Path.Combine(root, "notes.txt"), browser.selectedPath);
		Assert.Empty(files);
		browser.m_FileList.OnSelect(notes);
		Assert.Equal(new[] { Path.Combine(root, "notes.txt") + "@" + notes.name }, files);
		Assert.Equal(root, browser.currentPath);
		Directory.Delete(root, true);
	}

	[Fact]
	public void AchievementPopupWaitsItsDelayFadesInHalfASecondThenGoes()
	{
		Boot.Start(new string[0]);
		UIAchievementPopup popup = StandInHost.Boot("Popup", typeof(RectTransform), typeof(UIAchievementPopup)).GetComponent<UIAchievementPopup>();
		// The fourth of a stack steps one spacing left every second index: ceil(-3/2) = -1.
		popup.SetPosition(3, false);
		Assert.Equal(new Vector2(-30f, 130f), popup.selfRect.anchoredPosition);
		popup.SetPosition(3, true);
		Assert.Equal(new Vector2(0f, 130f), popup.selfRect.anchoredPosition);

		popup.SetAchievement(42, 5f, 0.25f);
		Assert.Equal("42", popup.title.text);
		StandInHost.RunFrames(12);
		Assert.Equal(0f, popup.title.color.a);
		Assert.Equal(0.1f, popup.selfRect.localScale.x, 4);
		// 0.25 s of delay, then a quarter second into the fade: phase about 0.5.
		StandInHost.RunFrames(19);
		Assert.InRange(popup.title.color.a, 0.4f, 0.55f);
		Assert.InRange(popup.title.rectTransform.anchoredPosition.x, 10f, 14f);
		StandInHost.RunFrames(30);
		// Nearly fully shown at the end of the fade (its last faded frame is a step short of the half second).
		Assert.InRange(popup.icon.color.a, 0.95f, 1f);
		Assert.InRange(popup.selfRect.localScale.x, 0.95f, 1f);
		Assert.InRange(popup.title.rectTransform.anchoredPosition.x, 24f, 25f);

		// Shown 5 s after its 0.25 s delay: gone after frame 315.
		StandInHost.RunFrames(250);
		Assert.True(popup != null);
		StandInHost.RunFrames(10);
		Assert.True(popup == null);
	}

	[Fact]
	public void AutoDisableHidesItsObjectAfterItsLifetimeFromEachEnable()
	{
		Boot.Start(new string[0]);
		GameObject go = StandInHost.Boot("Hint", typeof(UIAutoDisable));
		// The default lifetime is 3 s: 180 frames.
		StandInHost.RunFrames(170);
		Assert.True(go.activeSelf);
		StandInHost.RunFrames(20);
		Assert.False(go.activeSelf);

		go.SetActive(true);
		StandInHost.RunFrames(170);
		Assert.True(go.activeSelf);
		StandInHost.RunFrames(20);
		Assert.False(go.activeSelf);
	}

	[Fact]
	public void HandTipOpensHidesBlankAndClosesReset()
	{
		Boot.Start(new string[0]);
		UIHandTip tip = StandInHost.Boot("HandTip", typeof(RectTransform), typeof(UIHandTip)).GetComponent<UIHandTip>();
		tip._Open();
		Assert.True(UIHandTip.opened);
		tip.itemId = 1101;
		tip.itemCount = 3;
		tip.totalItemCount = 9;
		tip.tipText.text = "Iron ore x3";
		tip.icon.enabled = true;

		tip.SetTipActive(false);
		Assert.False(tip.tipGroup.activeSelf);
		Assert.Equal("", tip.tipText.text);
		Assert.False(tip.icon.enabled);
		Assert.Equal(0f, tip.arrow2.color.a);
		Assert.Equal(0, tip.totalItemCount);
		Assert.Equal(1101, tip.itemId);

		tip._Close();
		Assert.False(UIHandTip.opened);
		Assert.Equal(0, tip.itemId);
		Assert.Equal(0, tip.itemCount);
		Assert.False(tip.gameObject.activeSelf);
	}

	[Fact]
	public void ResourceRowColoursByObservedAndEmptiesToZeroHeight()
	{
		Boot.Start(new string[0]);
		UIResAmountEntry row = StandInHost.Boot("Row", typeof(RectTransform), typeof(UIResAmountEntry)).GetComponent<UIResAmountEntry>();
		row.normalColor = Color.white;
		row.highlightColor = Color.red;
		row.rectTrans.sizeDelta = new Vector2(200f, 24f);

		row.SetObserved(false);
		Assert.Equal(Color.red, row.labelText.color);
		Assert.Equal(Color.red, row.valueText.color);
		row.SetObserved(true);
		Assert.Equal(Color.white, row.valueText.color);

		row.refId = 1001;
		row.labelText.text = "Iron";
		row.valueString = "1.2M";
		row.SetEmpty();
		Assert.Equal(0, row.refId);
		Assert.Equal("", row.labelText.text);
		Assert.Equal("", row.valueText.text);
		Assert.Equal(new Vector2(200f, 0f), row.rectTrans.sizeDelta);
	}
}
