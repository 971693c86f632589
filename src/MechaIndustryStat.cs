/*
 * GetEntry makes one Entry per recipe ID when it is first asked for and keeps it. Each Entry then
 * adds up time scaled by a factor and keeps the last state it was given.
 */
using System.Collections.Generic;

/// <summary>
/// The time the mecha's forge has worked on each recipe.
/// </summary>
public class MechaIndustryStat
{
	public Dictionary<int, MechaIndustryStat.Entry> entries = new Dictionary<int, MechaIndustryStat.Entry>();

	public MechaIndustryStat.Entry GetEntry(RecipeProto recipe)
	{
		MechaIndustryStat.Entry entry;
		if (!this.entries.TryGetValue(recipe.ID, out entry))
		{
			entry = new MechaIndustryStat.Entry();
			this.entries[recipe.ID] = entry;
		}
		return entry;
	}

	public class Entry
	{
		public int state;

		public float time;

		/// <summary>
		/// The state is overwritten but the time accumulates: calling Add(1, 0.5f, 2f) twice gives
		/// a time of 2.
		/// </summary>
		public void Add(int state, float deltaTime, float factor)
		{
			this.state = state;
			this.time += deltaTime * factor;
		}
	}
}
