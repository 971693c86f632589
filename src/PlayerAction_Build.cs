using UnityEngine;

public class PlayerAction_Build
{
	public float yaw;

	// The blueprint mode: copying the selected buildings into a blueprint, or pasting the blueprint read from its file.
	public bool blueprintCopyMode;

	public bool blueprintPasteMode;

	public BlueprintData blueprint;

	public string blueprintPath;

	public void OpenBlueprintCopyMode()
	{
		this.blueprintPasteMode = false;
		this.blueprintCopyMode = true;
	}

	public void OpenBlueprintPasteMode(BlueprintData blueprint, string fullPath)
	{
		this.blueprintCopyMode = false;
		this.blueprintPasteMode = true;
		this.blueprint = blueprint;
		this.blueprintPath = fullPath;
	}

	// Turns the build by the angle (degrees) about its up axis, and the preview with it.
	public void RotateBuild(Transform preview, int angle)
	{
		this.yaw = Mathf.Repeat(this.yaw + (float)angle, 360f);
		if (preview != null)
		{
			preview.Rotate(Vector3.up, (float)angle, Space.Self);
		}
	}
}
