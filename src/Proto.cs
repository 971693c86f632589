/*
 * The base of every prototype record: the ID that sets select it by, the name it is stored under, and
 * the translated name shown to the player (filled from Name when the set is loaded).
 */
using System;

[Serializable]
public class Proto
{
	public string Name;

	public int ID;

	[NonSerialized]
	public string name;

	// The record's places in its set and among the objects, -1 while it has none.
	[NonSerialized]
	public int DataIndex = -1;

	[NonSerialized]
	public int ObjectIndex = -1;

	// The prefab of the record; the items and models keep their own, the other kinds have none.
	public PrefabDesc prefabDesc => null;

	// Whether the record is sound: an id and a name, or (where allowed) a record still at its defaults.
	public bool ValidateData(Proto proto, bool allowDefault)
	{
		if (proto == null)
		{
			return false;
		}
		if (proto.ID <= 0 || string.IsNullOrEmpty(proto.Name))
		{
			return allowDefault && proto.ID == 0 && string.IsNullOrEmpty(proto.Name);
		}
		return true;
	}
}
