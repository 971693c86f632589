/*
 * Fills two 361-entry tables with one fully saturated, full-value hue per degree, and keeps plain
 * black and white.
 */
using UnityEngine;

public class ChromaResources
{
	public Color[] chroma_wheel;
	public Color[] chroma_rectangle;
	public Color BlackColor = Color.black;
	public Color WhiteColor = Color.white;

	public const int HUE_COUNT = 361;

	public ChromaResources()
	{
		this.chroma_wheel = new Color[ChromaResources.HUE_COUNT];
		this.chroma_rectangle = new Color[ChromaResources.HUE_COUNT];
		for (int h = 0; h < ChromaResources.HUE_COUNT; h++)
		{
			// h % 360 turns entry 360 into hue 0, so the last entry repeats the first and the
			// wheel closes.
			Color hue = Color.HSVToRGB((float)(h % 360) / 360f, 1f, 1f);
			this.chroma_wheel[h] = hue;
			this.chroma_rectangle[h] = hue;
		}
	}
}
