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

	/// <summary>
	/// The extra results a run makes when proliferated for more products, with their counts.
	/// </summary>
	public int[] productive_outputs = new int[0];

	public int[] productive_counts = new int[0];

	/// <summary>
	/// The ticks one run takes at the speed given (1 is the recipe's own speed); a speed of zero or
	/// below counts as 1.
	/// </summary>
	public int GetBuffedChangeTick(ref float speed)
	{
		if (speed <= 0f)
		{
			speed = 1f;
		}
		return (int)System.Math.Ceiling((double)this.TimeSpend / (double)speed);
	}
}
