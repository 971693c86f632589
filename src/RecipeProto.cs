/*
 * One recipe record: what it takes (Items with ItemCounts), what it makes (Results with
 * ResultCounts), its kind, whether the mecha can make it by hand, and the ticks one run takes.
 */
using System;

[Serializable]
public class RecipeProto : Proto
{
	public ERecipeType Type;

	public bool Handcraft;

	public int TimeSpend;

	public int[] Items;

	public int[] ItemCounts;

	public int[] Results;

	public int[] ResultCounts;
}
