// The statistics window's storage count tip: it counts an item in the player's package and lays out one row for it.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class StorageCountTipTests
{
	/// <summary>
	/// Creates a GameObject with a RectTransform, puts it under the parent without keeping its
	/// world position when a parent is given, and returns the added component.
	/// </summary>
	private static T Make<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name, new Type[] { typeof(RectTransform) });
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		return go.AddComponent<T>();
	}

	[Fact]
	public void StorageCountTipCountsTheItemInThePlayerPackageWhenTheStorageChanges()
	{
		Boot.Start(new string[] { "7", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		int itemId = 1001;
		int before = player.package.GetItemCount(itemId);
		player.package.AddItem(itemId, 7, 0, out _);

		// The tip is built by hand: three entries of 60 by 20, each with a count Text. The asserts
		// expect the package row in the last entry, entries[2].
		UIStorageCountTip tip = Make<UIStorageCountTip>("tip", null);
		tip.rectTrans = (RectTransform)tip.transform;
		tip.infoGo = new GameObject("info");
		tip.calculatingTipGo = new GameObject("calculating");
		tip.totalCountText = Make<Text>("total", tip.transform);
		tip.entries = new UIStorageCountTipEntry[3];
		for (int i = 0; i < 3; i++)
		{
			UIStorageCountTipEntry entry = Make<UIStorageCountTipEntry>("entry" + i, tip.transform);
			entry.rectTrans = (RectTransform)entry.transform;
			entry.rectTrans.sizeDelta = new Vector2(60f, 20f);
			entry.countText = Make<Text>("count", entry.transform);
			tip.entries[i] = entry;
		}
		GameObject parent = new GameObject("parent", new Type[] { typeof(RectTransform) });
		// SetTip puts the tip under the given transform, as the last assert checks. entryDatas is
		// then set to an empty array before OnStorageChange recounts.
		tip.SetTip(itemId, 0, parent.transform);
		tip.entryDatas = new long[0];
		tip.OnStorageChange();

		// The expected count is the count before plus the 7 added; for example 20 before gives
		// "27". The total and the row show the same text.
		string expected = (before + 7).ToString();
		Assert.Equal(expected, tip.totalCountText.text);
		Assert.Equal(expected, tip.entries[2].countText.text);
		Assert.True(tip.entries[2].gameObject.activeSelf);
		Assert.Same(parent.transform, tip.transform.parent);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
