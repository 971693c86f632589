/*
 * Model set that adds a non-serialized model array, null until runtime code fills it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ModelProtoSet : ProtoSet<ModelProto>
{
	[NonSerialized]
	public ModelProto[] modelArray;

	// The enemy units' prefab descriptions, null until runtime code fills it.
	[NonSerialized]
	public EnemyUnitPrefabDesc[] enemyUnitPrefabDescArray;
}
