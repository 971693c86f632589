// The UI framework's jobs, driven the way a user drives them: boot, frames, clicks.
using System.Collections.Generic;
using System.IO;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("boot")]
public class UITests
{
	[Fact]
	public void SwitchFlipsAndRaisesOnToggleOnClick()
	{
		Boot.Start(new string[0]);
		UISwitch sw = StandInHost.Boot("Switch", typeof(UISwitch)).GetComponent<UISwitch>();
		StandInHost.RunFrame();
		List<bool> raised = new List<bool>();
		sw.onToggle += raised.Add;

		UIDriver.Click(sw.uiButton.gameObject);
		StandInHost.RunFrame();
		Xunit.Assert.True(sw.isOn);
		UIDriver.Click(sw.uiButton.gameObject);
		Xunit.Assert.False(sw.isOn);
		Xunit.Assert.Equal(new[] { true, false }, raised);
	}

	[Fact]
	public void ComboBoxDropsDownOnClickAndRaisesItsIndexChange()
	{
		Boot.Start(new string[0]);
		UIDriver.EnsureEventSystem();
		GameObject go = StandInHost.Boot("Combo", typeof(UIComboBox));
		UIComboBox box = go.GetComponent<UIComboBox>();
		// The list item of the prefab: a text that is a button.
		box.m_EmptyItemRes.gameObject.AddComponent<Button>();
		box.m_ListItemRes.gameObject.AddComponent<Text>();
		box.Items.AddRange(new[] { "small", "medium", "large" });
		box.UpdateItems();
		StandInHost.RunFrames(30);
		List<int> changes = new List<int>();
		box.onItemIndexChange.AddListener((UIComboBox b, int index) => changes.Add(index));

		GameObject item = box.ItemButtons.Find((Button b) => b.name == "item_2").gameObject;
		Xunit.Assert.Equal("item_2", item.name);
		UIDriver.Click(item);
		Xunit.Assert.True(box.isDroppedDown);
		Xunit.Assert.True(box.m_DropDownList.gameObject.activeSelf);

		box.OnSelect(item.GetComponent<UIData>());
		Xunit.Assert.False(box.isDroppedDown);
		Xunit.Assert.Equal(2, box.itemIndex);
		Xunit.Assert.Equal("large", box.text);
		Xunit.Assert.Equal(new[] { 2 }, changes);
	}
}
