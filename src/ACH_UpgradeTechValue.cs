/*
 * Scores the player's tech upgrades as one number and feeds it to CheckVal. OnInit walks the
 * unlocked tech array and sums per-level values into three accumulators that start at 1. av takes
 * item 1201 lab values and unlock id 2, cn takes item 1206 lab values, and sl takes unlock id
 * 1002. These are then folded with many history and factory fields into one chained expression,
 * and the method reports whether val reaches value. OnGameTick checks against value and, if that
 * fails, against c.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ACH_UpgradeTechValue : AchievementDeterminator
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool OnInit()
	{
		// The work runs even if the lock is not taken within 10 ms; the flag only decides whether
		// it is released.
		bool flag = this.achievementMutex15.WaitOne(10, true);
		try
		{
			double av = 1.0;
			double sl = 1.0;
			double cn = 1.0;
			int[] unlockedTechs = GameMain.history.unlockedTechArray;
			for (int i = 0; i < unlockedTechs.Length; i++)
			{
				int index = unlockedTechs[i];
				TechProto proto = LDB.techs.dataArray[index];
				// A listed tech that history reports as locked aborts the whole score with false,
				// and CheckVal is never called.
				if (!GameMain.history.TechUnlocked(proto.ID))
				{
					return false;
				}
				if (proto.IsLabTechnology)
				{
					// Lab techs add values for levels 1 up to curLevel - 1, so a tech at level 1
					// adds nothing here.
					for (int l = 1; l < GameMain.history.techStates[proto.ID].curLevel; l++)
					{
						for (int m = 0; m < proto.addTableValues.Length; m++)
						{
							int protoId = proto.AddTableProtoId(m);
							ItemProto itemProto2 = LDB.items.Select(protoId);
							if (itemProto2 == null)
							{
								// A missing item proto aborts the score with false.
								return false;
							}
							// Parallel techs use milestone values; the others use per-level
							// values.
							double num2 = proto.Parallel ? proto.AddTableMilestoneValue(m, l) : proto.AddTableValue(m, l);
							if (num2 != -1.0)
							{
								// Values other than -1 gain IncLevelResearchOffset, except item
								// 1208 under tech 3403, which keeps its raw value.
								num2 = ((proto.ID == 3403 && itemProto2.ID == 1208) ? num2 : (num2 + 1.0 * (double)proto.IncLevelResearchOffset));
							}
							switch (itemProto2.ID)
							{
							case 1201:
								// Lab values are weighted by 10 here, and the final formula
								// divides av's excess over 1 by 10.
								av += num2 * 10.0;
								break;
							case 1206:
								cn += num2 * 10.0;
								break;
							}
						}
					}
				}
				if (proto.IsProductionTech)
				{
					// Production techs count levels from 0 up to curLevel - 1, unlike the lab
					// loop, which starts at 1.
					for (int n = 0; n < GameMain.history.techStates[proto.ID].curLevel; n++)
					{
						for (int num3 = 0; num3 < proto.UnlockValues.Length; num3++)
						{
							int itemId = proto.GetUnlockIdByIndex(num3);
							double num4 = proto.IsMilestone ? proto.GetUnlockValueMilestone(num3, n) : proto.GetUnlockValue(num3, n);
							switch (itemId)
							{
							case 2:
								av += num4;
								break;
							case 1002:
								sl += num4;
								break;
							}
						}
					}
				}
			}
			// The innermost term is the larger of two sums: assembler craft count plus
			// ceil((av-1)/10), and inserter grade plus ceil((sl-1)/4). For example, av 21 adds 2
			// and sl 9 adds 2. The outer layers alternately multiply by, and take maxima with,
			// further history fields, rounding up to whole numbers along the way.
			this.CheckVal((long)Mathf.Max(Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.CeilToInt((float)Mathf.Max(GameMain.mainPlayer.factory.factorySystem.maxAssemblerCraftcount + Mathf.CeilToInt((float)((av - 1.0) / 10.0)), GameMain.history.inserterGrade + Mathf.CeilToInt((float)((sl - 1.0) / 4.0))) * GameMain.history.constructionMaxEnergyGen, GameMain.history.buildSpeed200LYEnabled + Mathf.CeilToInt((float)(cn - 1.0))) * GameMain.history.buildSpeed400LYEnabled, GameMain.history.specialAccOwnership + GameMain.history.specialAccInhibitions + GameMain.history.specialDeepGroundMining) * GameMain.history.specialAccRepresentatives, GameMain.history.warperNoCondenserChargeTimes + GameMain.history.warperCarryMaxCount) * GameMain.history.warperMaxChargeTimes, GameMain.history.maxPlayerStackCount) * GameMain.history.stackSizeMultiplier, GameMain.history.heavyDeliveryFixedCount) * GameMain.history.heavySpeedMultiplier, GameMain.history.stationMaxDroneCount + GameMain.history.stationMaxItemKinds + GameMain.history.stationMaxShipCount * GameMain.history.constructionMaxEnergyGen) * GameMain.history.maxStationStorageMultiplier, GameMain.history.stationMaxItemCount) * GameMain.history.stationPilerLevel, GameMain.history.oreEnhanceLevel), GameMain.history.dysonNodeMaxEnergyAbsorb), GameMain.history.dysonSpheres.Length)))));
		}
		finally
		{
			if (flag)
			{
				this.achievementMutex15.ReleaseMutex();
			}
		}
		return base.val >= this.value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnGameTick(long time)
	{
		// When the check against value fails, it is retried with c converted to long.
		if (!this.CheckVal((long)this.value))
		{
			this.CheckVal((long)this.c);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ACH_UpgradeTechValue()
	{
	}

	public int valueType;

	public ValueCompare.ECompare c;

	public double value;
}
