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

	// 0: the setting shows the material proto proto; 1: it shows its own material (GetMechaMaterial).
	public int type;

	public int proto;

	// The material the setting was taken from, when it came from one.
	public MechaMaterial vanilla;

	public bool HasVanilla()
	{
		return this.vanilla != null;
	}

	// A mecha material with the item, material and colours of this setting.
	public MechaMaterial GetMechaMaterial()
	{
		MechaMaterial mat = new MechaMaterial();
		mat.protoId = this.proto;
		mat.itemId = this.itemId;
		mat.material = this.material;
		mat.colors = (this.colors != null) ? (Color32[])this.colors.Clone() : new Color32[0];
		return mat;
	}

	public void CopyFrom(MechaMaterialSetting other)
	{
		this.name = other.name;
		this.itemId = other.itemId;
		this.material = other.material;
		this.colors = (other.colors != null) ? (Color32[])other.colors.Clone() : null;
		this.canModifyColor = other.canModifyColor;
		this.transparent = other.transparent;
		this.cost = other.cost;
		this.durability = other.durability;
		this.density = other.density;
		this.type = other.type;
		this.proto = other.proto;
		this.vanilla = other.vanilla;
	}

	// Works out which items a number of results of the materials costs and how many of them are in stock.
	public struct CostYieldCalculator
	{
		public struct StorageItem
		{
			public int itemId;

			public int count;

			public int cost;
		}

		public MechaMaterialSetting[] mats;

		public ItemBundle stock;

		public int applyResultItemCount;

		public StorageItem[] storageItems;

		public int itemsCount;

		// Fills storageItems with one entry an item: the count in stock and the cost of the results; gives the number of entries.
		public int CalcStorageItemList()
		{
			int matCount = (this.mats != null) ? this.mats.Length : 0;
			int stockCount = (this.stock != null) ? this.stock.count : 0;
			this.storageItems = new StorageItem[matCount + stockCount];
			this.itemsCount = 0;
			for (int i = 0; i < matCount; i++)
			{
				MechaMaterialSetting mat = this.mats[i];
				if (mat != null && mat.itemId > 0)
				{
					this.Entry(mat.itemId).cost += Mathf.CeilToInt(mat.cost * this.applyResultItemCount);
				}
			}
			for (int i = 0; i < stockCount; i++)
			{
				ItemBundle.BundleItem item = this.stock.bundleItems[i];
				if (item.itemId > 0)
				{
					this.Entry(item.itemId).count += item.count;
				}
			}
			return this.itemsCount;
		}

		private ref StorageItem Entry(int itemId)
		{
			for (int i = 0; i < this.itemsCount; i++)
			{
				if (this.storageItems[i].itemId == itemId)
				{
					return ref this.storageItems[i];
				}
			}
			this.storageItems[this.itemsCount].itemId = itemId;
			this.itemsCount++;
			return ref this.storageItems[this.itemsCount - 1];
		}
	}
}
