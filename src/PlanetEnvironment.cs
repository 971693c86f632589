/*
 * Pushes a planet's ambient, water ambient, biome and theme colours into global shader properties
 * on every LateUpdate, so every material that reads them follows this component's current values.
 * On start it asks the space sector to run checkEnvSwitch. When the component is destroyed or the
 * game ends, it resets the globals: ambient colours go to a dim blue (on destroy) or black (on
 * game end), water ambient colours go to their stored defaults, biome colours go to white and the
 * use-ambient factor goes to zero. The theme custom colours are left as last set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class PlanetEnvironment : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		GameMain.spaceSector.checkEnvSwitch();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		// The same dim colour with low alpha is used for all three ambient slots.
		Color color = new Color(0f, 0f, 0.01f, 0.05f);
		Shader.SetGlobalColor("_AmbientColor_0", color);
		Shader.SetGlobalColor("_AmbientColor_1", color);
		Shader.SetGlobalColor("_AmbientColor_2", color);
		Shader.SetGlobalColor("_WaterAmbientColor_0", this.waterAmbientColor0def);
		Shader.SetGlobalColor("_WaterAmbientColor_1", this.waterAmbientColor1def);
		Shader.SetGlobalColor("_WaterAmbientColor_2", this.waterAmbientColor2def);
		Shader.SetGlobalColor("_BiomoColor_0", Color.white);
		Shader.SetGlobalColor("_BiomoColor_1", Color.white);
		Shader.SetGlobalColor("_BiomoColor_2", Color.white);
		// A zero vector turns the ambient factor off in every component, the same value the
		// game-end reset writes.
		Shader.SetGlobalVector("_UseAmbientColor", new Vector4(0f, 0f, 0f, 0f));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGameEnded()
	{
		Shader.SetGlobalColor("_AmbientColor_0", Color.black);
		Shader.SetGlobalColor("_AmbientColor_1", Color.black);
		Shader.SetGlobalColor("_AmbientColor_2", Color.black);
		Shader.SetGlobalColor("_WaterAmbientColor_0", this.waterAmbientColor0def);
		Shader.SetGlobalColor("_WaterAmbientColor_1", this.waterAmbientColor1def);
		Shader.SetGlobalColor("_WaterAmbientColor_2", this.waterAmbientColor2def);
		Shader.SetGlobalColor("_BiomoColor_0", Color.white);
		Shader.SetGlobalColor("_BiomoColor_1", Color.white);
		Shader.SetGlobalColor("_BiomoColor_2", Color.white);
		Shader.SetGlobalVector("_UseAmbientColor", new Vector4(0f, 0f, 0f, 0f));
	}

	/// <summary>
	/// LateUpdate runs after every Update, so colour changes made during this frame's updates reach
	/// the shaders in the same frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		Shader.SetGlobalColor("_AmbientColor_0", this.ambientColor0);
		Shader.SetGlobalColor("_AmbientColor_1", this.ambientColor1);
		Shader.SetGlobalColor("_AmbientColor_2", this.ambientColor2);
		Shader.SetGlobalColor("_WaterAmbientColor_0", this.waterAmbientColor0);
		Shader.SetGlobalColor("_WaterAmbientColor_1", this.waterAmbientColor1);
		Shader.SetGlobalColor("_WaterAmbientColor_2", this.waterAmbientColor2);
		Shader.SetGlobalColor("_BiomoColor_0", this.biomoColor0);
		Shader.SetGlobalColor("_BiomoColor_1", this.biomoColor1);
		Shader.SetGlobalColor("_BiomoColor_2", this.biomoColor2);
		Shader.SetGlobalColor("_ThemeCustomColor_0", this.themeCustomColor0);
		Shader.SetGlobalColor("_ThemeCustomColor_1", this.themeCustomColor1);
		Shader.SetGlobalColor("_ThemeCustomColor_2", this.themeCustomColor2);
		Shader.SetGlobalColor("_ThemeCustomColor_3", this.themeCustomColor3);
		// The single useAmbientColor value is copied into all four components of the vector.
		Shader.SetGlobalVector("_UseAmbientColor", new Vector4(this.useAmbientColor, this.useAmbientColor, this.useAmbientColor, this.useAmbientColor));
	}

	public Color ambientColor0;

	public Color ambientColor1;

	public Color ambientColor2;

	public Color waterAmbientColor0;

	public Color waterAmbientColor1;

	public Color waterAmbientColor2;

	public Color biomoColor0;

	public Color biomoColor1;

	public Color biomoColor2;

	public Color themeCustomColor0;

	public Color themeCustomColor1;

	public Color themeCustomColor2;

	public Color themeCustomColor3;

	public float useAmbientColor;

	public bool debugMode;

	/// <summary>
	/// These defaults are written back to the water ambient globals on destroy and on game end,
	/// whatever the per-frame values were.
	/// </summary>
	public Color waterAmbientColor0def;

	public Color waterAmbientColor1def;

	public Color waterAmbientColor2def;

	public bool initColors;
}
