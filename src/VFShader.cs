/*
 * The global shader variables that the program pushes each frame (GlobalObject.SetShaderGlobalVars).
 * Shader_Time reads the time since start and pushes it the way shaders expect _Time:
 * (t/20, t, 2t, 3t).
 */
using System;
using UnityEngine;

public static class VFShader
{
	/// <summary>
	/// The delegate casts GlobalObject.timeSinceStart to float once and builds all four components
	/// from that one value, so they stay in step; default(Vector4) is the zero vector.
	/// </summary>
	public static ShaderGlobalVar Shader_Time = new ShaderGlobalVar("_Time", default(Vector4), delegate
	{
		float t = (float)GlobalObject.timeSinceStart;
		// At t = 40 seconds this gives (2, 40, 80, 120).
		return new Vector4(t / 20f, t, t * 2f, t * 3f);
	});

	/// <summary>
	/// This field and every one below it is made from its name alone, with no starting value or
	/// delegate, so nothing in this class computes what it holds.
	/// </summary>
	public static ShaderGlobalVar _DitherParams = new ShaderGlobalVar("_DitherParams");

	public static ShaderGlobalVar _SSSColor = new ShaderGlobalVar("_SSSColor");

	/// <summary>
	/// Each field passes a string equal to its own field name; only Shader_Time differs, passing
	/// _Time.
	/// </summary>
	public static ShaderGlobalVar _PlanetAtmosphericScatteringParamsB = new ShaderGlobalVar("_PlanetAtmosphericScatteringParamsB");

	public static ShaderGlobalVar _PlanetAtmosphericScatteringParamsC = new ShaderGlobalVar("_PlanetAtmosphericScatteringParamsC");

	public static ShaderGlobalVar _PlanetAtmosphericScatteringExtinctionFactor = new ShaderGlobalVar("_PlanetAtmosphericScatteringExtinctionFactor");

	public static ShaderGlobalVar _SpaceHazeScatterFactor = new ShaderGlobalVar("_SpaceHazeScatterFactor");

	public static ShaderGlobalVar _SpaceHazeSunDir = new ShaderGlobalVar("_SpaceHazeSunDir");

	public static ShaderGlobalVar _SpaceHazeNebulaColorA = new ShaderGlobalVar("_SpaceHazeNebulaColorA");

	public static ShaderGlobalVar _SpaceHazeNebulaColorB = new ShaderGlobalVar("_SpaceHazeNebulaColorB");

	public static ShaderGlobalVar _SpaceHazeNebulaColorWeight = new ShaderGlobalVar("_SpaceHazeNebulaColorWeight");

	public static ShaderGlobalVar _SpaceHazeColorFinal = new ShaderGlobalVar("_SpaceHazeColorFinal");

	public static ShaderGlobalVar _SpaceHazeAlphaFinal = new ShaderGlobalVar("_SpaceHazeAlphaFinal");

	public static ShaderGlobalVar _PlanetShadowNormal = new ShaderGlobalVar("_PlanetShadowNormal");

	public static ShaderGlobalVar _PlanetShadowCenter = new ShaderGlobalVar("_PlanetShadowCenter");

	public static ShaderGlobalVar _PlanetShadowFactorBottom = new ShaderGlobalVar("_PlanetShadowFactorBottom");

	public static ShaderGlobalVar _ShadowMultiplier = new ShaderGlobalVar("_ShadowMultiplier");

	/// <summary>
	/// _UnderwaterFogColor stands apart from the _Fog group below, which holds the fog colour,
	/// params, height factor, sun colour and sun params.
	/// </summary>
	public static ShaderGlobalVar _UnderwaterFogColor = new ShaderGlobalVar("_UnderwaterFogColor");

	public static ShaderGlobalVar _FogColor = new ShaderGlobalVar("_FogColor");

	public static ShaderGlobalVar _FogParams = new ShaderGlobalVar("_FogParams");

	public static ShaderGlobalVar _FogHeightFactor = new ShaderGlobalVar("_FogHeightFactor");

	public static ShaderGlobalVar _FogSunColor = new ShaderGlobalVar("_FogSunColor");

	public static ShaderGlobalVar _FogSunParams = new ShaderGlobalVar("_FogSunParams");

	/// <summary>
	/// _vpParams to _vpParams5 are five separate globals, the first without a number; each is its
	/// own field, not an array.
	/// </summary>
	public static ShaderGlobalVar _vpParams = new ShaderGlobalVar("_vpParams");

	public static ShaderGlobalVar _vpParams2 = new ShaderGlobalVar("_vpParams2");

	public static ShaderGlobalVar _vpParams3 = new ShaderGlobalVar("_vpParams3");

	public static ShaderGlobalVar _vpParams4 = new ShaderGlobalVar("_vpParams4");

	public static ShaderGlobalVar _vpParams5 = new ShaderGlobalVar("_vpParams5");

	/// <summary>
	/// _SunDir is a separate global from _SpaceHazeSunDir and _FogSunParams, each pushed under its
	/// own name.
	/// </summary>
	public static ShaderGlobalVar _SunDir = new ShaderGlobalVar("_SunDir");

	public static ShaderGlobalVar _uvParam = new ShaderGlobalVar("_uvParam");
}
