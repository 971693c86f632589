/*
 * Describes a vein-group statistics plan, which records a vein proto id, an astro filter and a
 * group index. It also keeps a list of exhausted veins, each with a life value and a position.
 */
using System.Collections.Generic;
using UnityEngine;

[Generic(21, "矿脉统计项")]
public class VeinGroupStatPlan : StatPlan
{
	public override bool TrackingTarget()
	{
		return false;
	}

	/// <summary>
	/// A static list, so every VeinGroupStatPlan instance shares the same entries.
	/// </summary>
	public static List<VeinGroupStatPlan.StatData> statDatas;

	public int _veinProtoId;

	public int astroFilter;

	public int veinGroupIdx;

	public List<VeinGroupStatPlan.ExhaustedVein> exhaustedVeins;

	/// <summary>
	/// Ticks an exhausted vein stays in exhaustedVeins.
	/// </summary>
	public const int kExhaustedVeinLife = 600;

	/// <summary>
	/// The astro id of the planet whose veins the plan counts: its astro filter.
	/// </summary>
	public int planetAstroId
	{
		get
		{
			return this.astroFilter;
		}
	}

	// The plan's planet and vein group are its filters (astro id, group index).
	public override void OnInit()
	{
		if (this.filters != null && this.filters.Length > 1)
		{
			this.astroFilter = this.filters[0];
			this.veinGroupIdx = this.filters[1];
		}
	}

	/// <summary>
	/// The amount left in the plan's vein group: the sum over the planet's veins of the group.
	/// </summary>
	public long itemCount
	{
		get
		{
			GameData data = this.gameData ?? GameMain.data;
			PlanetData planet = (data != null) ? data.galaxy.PlanetById(this.astroFilter) : null;
			if (planet == null || planet.data == null)
			{
				return 0L;
			}
			long amount = 0L;
			PlanetRaw raw = planet.data;
			for (int i = 1; i < raw.veinCursor; i++)
			{
				if (raw.veinPool[i].id != 0 && raw.veinPool[i].groupIndex == this.veinGroupIdx)
				{
					amount += raw.veinPool[i].amount;
				}
			}
			return amount;
		}
	}

	/// <summary>
	/// Follows the vein group to its new index after the planet's vein groups were renumbered;
	/// indexMapping gives the new index of each old one.
	/// </summary>
	public void RemappingVeinGroupIndex(int[] indexMapping)
	{
		if (indexMapping != null && this.veinGroupIdx >= 0 && this.veinGroupIdx < indexMapping.Length)
		{
			this.veinGroupIdx = indexMapping[this.veinGroupIdx];
		}
	}

	public void OnVeinExhausted(int veinGroupIndex, Vector3 pos)
	{
		if (veinGroupIndex != this.veinGroupIdx)
		{
			return;
		}
		if (this.exhaustedVeins == null)
		{
			this.exhaustedVeins = new List<VeinGroupStatPlan.ExhaustedVein>();
		}
		this.exhaustedVeins.Add(new VeinGroupStatPlan.ExhaustedVein(VeinGroupStatPlan.kExhaustedVeinLife, pos));
	}

	public override void GameTick()
	{
		if (this.exhaustedVeins == null)
		{
			return;
		}
		for (int i = this.exhaustedVeins.Count - 1; i >= 0; i--)
		{
			VeinGroupStatPlan.ExhaustedVein vein = this.exhaustedVeins[i];
			vein.life--;
			if (vein.life <= 0)
			{
				this.exhaustedVeins.RemoveAt(i);
			}
			else
			{
				this.exhaustedVeins[i] = vein;
			}
		}
	}

	public struct ExhaustedVein
	{
		public ExhaustedVein(int _life, Vector3 _pos)
		{
			this.life = _life;
			this.pos = _pos;
		}

		public int life;

		public Vector3 pos;
	}

	public struct StatData
	{
		/// <summary>
		/// The position is passed by ref, but the assignment still stores its own copy in the
		/// struct.
		/// </summary>
		public StatData(int _veinId, ref Vector3 _pos, int _amount, int _collectingCount, bool _isBuried)
		{
			this.veinId = _veinId;
			this.pos = _pos;
			this.amount = _amount;
			this.collectingCount = _collectingCount;
			this.isBuried = _isBuried;
		}

		public int veinId;

		public Vector3 pos;

		public int amount;

		public int collectingCount;

		public bool isBuried;

		public const int dataLen = 25;
	}
}
