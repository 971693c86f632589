// Combat in a running game: the space sector's skill system flies the space lasers each tick, and a laser that
// crosses an enemy unit takes its hp (the unit dies at 0, and the kill is counted).
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class CombatTests
{
	static SpaceLaserOneShot Shot(VectorLF3 from, VectorLF3 to, int damage)
	{
		SpaceLaserOneShot shot = default(SpaceLaserOneShot);
		shot.beginPosU = from;
		shot.endPosU = to;
		shot.damage = damage;
		// The shot lives one tick and is masked to enemies only.
		shot.life = 1;
		shot.mask = ETargetTypeMask.Enemy;
		return shot;
	}

	[Fact]
	public void SpaceLaserHitsTheEnemyUnitOnItsPathAndKillsItAtZeroHpCountingTheKill()
	{
		Boot.Start(new[] { "42", "16" });
		StandInHost.RunFrames(2);
		SpaceSector sector = GameMain.data.spaceSector;
		SkillSystem skills = sector.skillSystem;
		VectorLF3 at = new VectorLF3(5000.0, 200.0, -3000.0);
		// The near unit has model index 3, so its wreckage and its kill record can be found by
		// that index.
		int near = sector.AddEnemyData(new EnemyData { protoId = 8113, modelIndex = 3, pos = at, hp = 100 });
		int far = sector.AddEnemyData(new EnemyData { protoId = 8113, pos = at + new VectorLF3(0.0, 0.0, 40.0), hp = 100 });

		skills.spaceLaserOneShotList.Add(Shot(at - new VectorLF3(0.0, 0.0, 100.0), at + new VectorLF3(0.0, 0.0, 100.0), 30));
		StandInHost.RunFrames(1);
		// The shot takes 30 from the near unit only, 100 - 30 = 70, and it is gone after its one
		// tick.
		Assert.Equal(70, sector.enemyPool[near].hp);
		Assert.Equal(100, sector.enemyPool[far].hp);
		Assert.Empty(skills.spaceLaserOneShotList);

		skills.spaceLaserOneShotList.Add(Shot(at - new VectorLF3(0.0, 0.0, 100.0), at + new VectorLF3(0.0, 0.0, 100.0), 80));
		StandInHost.RunFrames(1);
		// 80 more against 70 hp brings the unit to 0, so it is removed and its slot's id becomes
		// 0.
		Assert.Equal(0, sector.enemyPool[near].id);
		Assert.Equal(100, sector.enemyPool[far].hp);
		// The killed unit leaves its wreckage where it was.
		SpaceWreckageContainer wreckage = sector.model.wreckageContainer;
		// A cursor of 2 means one fragment was added, in slot 1.
		Assert.Equal(2, wreckage.cursor);
		Assert.Equal(3, wreckage.fragments[1].modelIndex);
		Assert.Equal(at.x, wreckage.fragments[1].pos.x);
		StandInHost.RunFrames(1);
		// One frame later the kill shows in the statistics, under the unit's model index 3.
		Assert.Equal(1, GameMain.data.statistics.kill.mechaKillStat.killStatPool[3].killNumber);

		// A laser that passes beside the unit, or whose mask leaves enemies out, takes nothing.
		skills.spaceLaserOneShotList.Add(Shot(at + new VectorLF3(50.0, 0.0, -100.0), at + new VectorLF3(50.0, 0.0, 100.0), 80));
		SpaceLaserOneShot masked = Shot(at - new VectorLF3(0.0, 0.0, 100.0), at + new VectorLF3(0.0, 0.0, 100.0), 80);
		// An Entity mask leaves enemies out.
		masked.mask = ETargetTypeMask.Entity;
		skills.spaceLaserOneShotList.Add(masked);
		StandInHost.RunFrames(1);
		Assert.Equal(100, sector.enemyPool[far].hp);
		Assert.Empty(skills.spaceLaserOneShotList);

		// A sweep that sees the unit fires a one-shot at it each tick of its life but the last.
		SpaceLaserSweep sweep = default(SpaceLaserSweep);
		sweep.beginPos = at - new VectorLF3(0.0, 0.0, 100.0);
		sweep.sweepFrom = sweep.beginPos;
		sweep.sweepTo = sweep.beginPos;
		sweep.muzzleOffset = new Vector3(0f, 0f, 200f);
		sweep.life = sweep.lifemax = 3;
		sweep.damage = 30;
		sweep.mask = ETargetTypeMask.Enemy;
		skills.spaceLaserSweepList.Add(sweep);
		// Moving the far unit onto the sweep's path lets a 3-tick sweep fire on two ticks: 2 × 30
		// = 60, so 100 - 60 = 40.
		sector.enemyPool[far].pos = at;
		StandInHost.RunFrames(3);
		Assert.Equal(40, sector.enemyPool[far].hp);
		Assert.Empty(skills.spaceLaserSweepList);

		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void HatredListKeepsTheMostHatedFirstAndDropsWhatFadesOut()
	{
		HatredList list = default(HatredList);
		for (int id = 1; id <= 8; id++)
		{
			// Eight targets with values 10 to 80 put id 8 at max and id 1 at min.
			list.HateTarget(ETargetType.Enemy, id, id * 10, EHatredOperation.Set);
		}
		Assert.Equal(8, list.max.objectId);
		Assert.Equal(1, list.min.objectId);
		list.HateTarget(ETargetType.Enemy, 9, 5, EHatredOperation.Set);
		// A ninth entry of 5, lower than every held value, is not kept, so id 1 stays min.
		Assert.Equal(1, list.min.objectId);
		// Add puts 100 onto id 2's 20, giving 120, which is now the max.
		list.HateTarget(ETargetType.Enemy, 2, 100, EHatredOperation.Add);
		Assert.Equal(2, list.max.objectId);
		Assert.Equal(120, list.max.value);
		Assert.True(list.max.isLocal);
		Assert.Equal(ETargetType.Enemy, list.max.targetType);

		// Each value becomes value × 0.5 - 10: 120 gives 50, id 3's 30 gives 5, and id 1's 10
		// gives 0 and drops out, which leaves min empty.
		list.Fade(0.5f, 10);
		Assert.Equal(2, list.max.objectId);
		Assert.Equal(50, list.max.value);
		Assert.Equal(5, list.h6.value);
		Assert.True(list.min.isNull);
		int seed = 7;
		Assert.Equal(list.max.target, list.RandomPick(1f, ref seed).target);

		HatredList other = default(HatredList);
		other.HateTarget(ETargetType.Enemy, 5, false, 500, EHatredOperation.Set);
		// The space entry of 500 comes in at 300, the merge's second argument. That is above 50,
		// so it becomes the max.
		list.Merge(ref other, 300);
		Assert.Equal(5, list.max.objectId);
		Assert.True(list.max.isSpace);
		Assert.Equal(300, list.max.value);
		// ClearMax drops the top entry, and id 2 moves back to max.
		list.ClearMax();
		Assert.Equal(2, list.max.objectId);
	}

	[Fact]
	public void SpaceColliderJoinsTheSectorWhileItsObjectIsActive()
	{
		Boot.Start(new[] { "42", "16" });
		StandInHost.RunFrames(1);
		GameObject obj = new GameObject("space object");
		SphereCollider collider = obj.AddComponent<SphereCollider>();
		obj.AddComponent<SpaceColliderHandler>();
		Assert.Contains(collider, GameMain.data.spaceSector.spaceColliders);
		// Adding SpaceColliderHandler to an active object registers its collider with the sector
		// and the collider cache. Deactivating the object removes it from both.
		Assert.Same(obj, UniverseColliderCache.attached[collider]);
		obj.SetActive(false);
		Assert.DoesNotContain(collider, GameMain.data.spaceSector.spaceColliders);
		Assert.False(UniverseColliderCache.attached.ContainsKey(collider));
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
