/*
 * Holds a debug snapshot of game state as Inspector-visible fields on a Unity component: factory
 * count and per-factory info, star infos that each hold their planets, and pause and game tick
 * fields. The class has no methods, so other code must fill and read them. All nested types are
 * [Serializable] structs held by value in arrays.
 */
using System;
using UnityEngine;

public class DebugGameData : MonoBehaviour
{
	public int factoryCount;

	public DebugGameData.FactoryInfo[] factories;

	public DebugGameData.StarInfo[] starInfos;

	public bool setPause;

	public bool fixGameTick;

	public long gameTick;

	[Serializable]
	public struct FactoryInfo
	{
		public string name;

		public int planetId;

		public bool landed;

		public int planetThemeId;

		public int planetStyleId;

		public int planetAlgoId;

		public int veinCount;

		public int vegeCount;

		public int entityCount;

		public int prebuildCount;
	}

	/// <summary>
	/// PlanetInfo appears here only inside StarInfo.planets; its GameObject, Material,
	/// RenderTexture and AudioClip fields are Unity object references, so Unity saves them as
	/// references to those objects, not as copies.
	/// </summary>
	[Serializable]
	public struct PlanetInfo
	{
		public string name;

		public int id;

		public bool loaded;

		public bool loading;

		public bool wanted;

		public bool factoryLoaded;

		public bool factoryLoading;

		public int factoryIndex;

		public int theme;

		public int style;

		public int algo;

		public GameObject gameObject;

		public GameObject bodyObject;

		public Material terrainMaterial;

		public Material oceanMaterial;

		public Material atmosMaterial;

		public Material atmosMaterialLate;

		public Material nephogramMaterial;

		public Material cloudMaterial;

		public Material minimapMaterial;

		public Material reformMaterial0;

		public Material reformMaterial1;

		public RenderTexture heightmap;

		public AmbientDesc ambientDesc;

		public Color groundScreenColor;

		public AudioClip ambientSfx;

		public float ambientSfxVolume;
	}

	[Serializable]
	public struct StarInfo
	{
		public string name;

		public int id;

		public bool loaded;

		public DebugGameData.PlanetInfo[] planets;
	}
}
