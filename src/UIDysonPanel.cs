using UnityEngine;

// A panel of the sphere editor that colours what a brush targets.
public class UIDysonPanel
{
	public delegate void ColoredHandler(UIDysonPanel panel, object target, Color color, int index);
}
