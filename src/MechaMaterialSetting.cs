using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MechaMaterialSetting
{
	public string name;

	public int itemId;

	public Material material;

	public Color32[] colors;

	public bool canModifyColor = true;

	public bool transparent;

	public float cost;

	public float durability;

	public float density;
}
