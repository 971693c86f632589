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
}
