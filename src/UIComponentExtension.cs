using UnityEngine.UI;

/// <summary>
/// Helpers of the control panel's rows on their texts and images.
/// </summary>
public static class UIComponentExtension
{
	// The text shows as much of the string as fits the width, ending in "..." where it was cut.
	public static void SetKeepWidthText(this Text text, float width, string value)
	{
		text.text = value ?? "";
		for (int length = text.text.Length - 1; length > 0 && text.preferredWidth > width; length--)
		{
			text.text = value.Substring(0, length) + "...";
		}
	}

	// The image of the face block shows while the state is on.
	public static void SetState(this Image image, int faceBlock, bool state)
	{
		image.enabled = state;
	}
}
