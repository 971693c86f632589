/*
 * A set of prototype records loaded from a resource: dataArray as stored, and a map from ID to the
 * index in dataArray that OnAfterDeserialize builds, so Select and Exist find a record by its ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProtoSet<T> : ScriptableObject where T : Proto
{
	public string TableName;

	public T[] dataArray;

	[System.NonSerialized]
	public Dictionary<int, int> dataIndices;

	public virtual void OnAfterDeserialize()
	{
		this.dataIndices = new Dictionary<int, int>();
		if (this.dataArray == null)
		{
			this.dataArray = new T[0];
		}
		for (int i = 0; i < this.dataArray.Length; i++)
		{
			this.dataArray[i].name = Localization.Translate(this.dataArray[i].Name);
			this.dataIndices[this.dataArray[i].ID] = i;
		}
	}

	public T Select(int id)
	{
		int index;
		if (this.dataIndices != null && this.dataIndices.TryGetValue(id, out index))
		{
			return this.dataArray[index];
		}
		return null;
	}

	public bool Exist(int id)
	{
		return this.dataIndices != null && this.dataIndices.ContainsKey(id);
	}
}
