using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintInspector : ManualBehaviour
{
	[SerializeField]
	public UIBlueprintBrowser browser;

	// The blueprint's name (a name typed saves the blueprint under it in the browser's folder) and its component
	// items: one for each item of its buildings, with the count, framed by whether the package holds as many.
	[SerializeField]
	public InputField nameInput;

	[SerializeField]
	public RectTransform componentGroup;

	[SerializeField]
	public UIBlueprintComponentItem componentItemPrefab;

	[System.NonSerialized]
	public List<UIBlueprintComponentItem> componentItems = new List<UIBlueprintComponentItem>();

	public string filePath = "";

	public BlueprintData blueprint;

	public override void _OnRegEvent()
	{
		this.nameInput.onEndEdit.AddListener(this.OnNameEndEdit);
	}

	public override void _OnUnregEvent()
	{
		this.nameInput.onEndEdit.RemoveListener(this.OnNameEndEdit);
	}

	public override void _OnOpen()
	{
		this.nameInput.text = this.blueprint.shortName;
		List<int> itemIds = new List<int>();
		List<int> counts = new List<int>();
		foreach (BlueprintBuilding building in this.blueprint.buildings)
		{
			int k = itemIds.IndexOf(building.itemId);
			if (k < 0)
			{
				itemIds.Add(building.itemId);
				counts.Add(1);
			}
			else
			{
				counts[k]++;
			}
		}
		for (int i = 0; i < itemIds.Count; i++)
		{
			if (i == this.componentItems.Count)
			{
				this.componentItems.Add(Instantiate(this.componentItemPrefab, this.componentGroup));
			}
			this.componentItems[i].inspector = this;
			this.componentItems[i].SetDisplay(i, itemIds[i], counts[i], GameMain.mainPlayer.package.GetItemCount(itemIds[i]) >= counts[i]);
			this.componentItems[i]._Open();
		}
		for (int i = itemIds.Count; i < this.componentItems.Count; i++)
		{
			this.componentItems[i]._Close();
		}
	}

	// Shows the blueprint of the file.
	public void EnterFile(string fullPath)
	{
		this.filePath = fullPath;
		this.blueprint = UIBlueprintHelper.LoadBlueprint(fullPath);
		base._Close();
		base._Open();
	}

	// Shows a blueprint just copied, in no file yet.
	public void EnterCopy(BlueprintData copied)
	{
		this.filePath = "";
		this.blueprint = copied;
		base._Close();
		base._Open();
	}

	// The name typed: the blueprint is saved under it in the browser's current folder (refused when the name is
	// blank or a file of that name is there) and the browser lists it.
	public void OnNameEndEdit(string name)
	{
		if (this.blueprint == null || string.IsNullOrWhiteSpace(name))
		{
			return;
		}
		this.blueprint.shortName = name;
		string path = UIBlueprintHelper.GetPathForBlueprintName(this.browser.rootPath + this.browser.currentRelativePath, name);
		if (UIBlueprintHelper.SaveBlueprintToPath(this.blueprint, path, null))
		{
			this.filePath = path;
			this.browser.RefreshCurrentFolder();
		}
	}

	// A material item of the blueprint clicked (left, right): nothing in the build reacts to it yet.
	public void OnLeftClickMaterialItem(int itemId)
	{
	}

	public void OnRightClickMaterialItem(int itemId)
	{
	}

	// Leaves the file shown and closes.
	public void Esc()
	{
		this.filePath = "";
		this.blueprint = null;
		base._Close();
	}
}
