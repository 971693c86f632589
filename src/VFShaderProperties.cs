using UnityEngine;

/// <summary>
/// The ids of shader properties the UI's 3D views set, and a colour set in linear space.
/// </summary>
public static class VFShaderProperties
{
	public static readonly int _TintColor = Shader.PropertyToID("_TintColor");

	public static readonly int _TintAdditive = Shader.PropertyToID("_TintAdditive");

	public static readonly int _Fill = Shader.PropertyToID("_Fill");

	public static void SetColorLinear(int id, Color color, Material mat)
	{
		mat.SetColor(id, color.linear);
	}
}
