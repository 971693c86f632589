/*
 * Describes one building or unit model: sort order, object and ruin types, renderer and rotational
 * symmetry settings, hit point values, ruin id, count and lifetime, and prefab and collider paths.
 * The prefab description and mesh bounds are marked non-serialized, so they are set at runtime.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

[Serializable]
public class ModelProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ModelProto()
	{
	}

	public string OverrideName;

	public int Order;

	public EObjectType ObjectType;

	public ERuinType RuinType;

	public int RendererType;

	public int RotSymmetry;

	public int HpMax;

	public int HpUpgrade;

	public int HpRecover;

	public int RuinId;

	public int RuinCount;

	public int RuinLifeTime;

	public string PrefabPath;

	public string _colliderPath;

	private string ruinPathCache;

	private string wreckagePathCache;

	private int ruinOriginModelIndexCache;

	[NonSerialized]
	public PrefabDesc prefabDesc;

	[NonSerialized]
	public Bounds meshBounds;

	public bool prewarmed;

	public const int kPlanetaryBaseModelIndex = 406;

	public const int MAX_ARRAY_SIZE = 2048;

	/// <summary>
	/// These statics are shared by every model rather than stored per record, and are never
	/// serialized with one.
	/// </summary>
	public static int maxModelIndex;

	public static int[] modelIndices;

	public static int[] modelOrders;

	public Sprite _iconSprite;

	// The model's index among the renderers.
	public int ModelIndex;
	// The model's index among the models: its id.
	public int modelIndex
	{
		get
		{
			return this.ID;
		}
	}
}
