using UnityEngine;

public class UIBlueprintInspector : ManualBehaviour
{
	[SerializeField]
	public UIBlueprintBrowser browser;

	public string filePath = "";

	public BlueprintData blueprint;

	// Shows the blueprint of the file.
	public void EnterFile(string fullPath)
	{
		this.filePath = fullPath;
		this.blueprint = UIBlueprintHelper.LoadBlueprint(fullPath);
		base._Open();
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
