using UnityEngine;

namespace CommonAPI.Systems
{
	public static class ColorExtensions
	{
		// An HDR colour brought into range: its channels divided by the brightest where that is above 1.
		public static Color NormalizeHDR(this Color color)
		{
			float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
			if (max <= 1f)
			{
				return color;
			}
			return new Color(color.r / max, color.g / max, color.b / max, color.a);
		}
	}
}
