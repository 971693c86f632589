// Jobs of the small first-commit records and helpers: packing, save records, animation steps, hex grid, locks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GALRIDOR;
using PowerNetworkStructures;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using Node = PowerNetworkStructures.Node;

[Collection("boot")]
public class JobTests
{
	static BinaryReader Written(Action<BinaryWriter> write, out MemoryStream stream)
	{
		stream = new MemoryStream();
		write(new BinaryWriter(stream));
		stream.Position = 0;
		return new BinaryReader(stream);
	}

	[Fact]
	public void CompoundCarriesValuesThroughItsWordsAndComparesAllOfThem()
	{
		Assert.Equal(-5L, (long)(Compound)(-5L));
		Assert.Equal(0xFFFFFFFFu, ((Compound)(-5L)).uint1);
		Assert.Equal(new Vector3(1.5f, -2f, 0.25f), (Vector3)(Compound)new Vector3(1.5f, -2f, 0.25f));
		Assert.True((Compound)"a" == (Compound)"a");
		Assert.True((Compound)"a" != (Compound)"b");
		Assert.False(((Compound)1).Equals((Compound)1.0));
	}

	[Fact]
	public void DataMiniRecordsRoundTripAtTheirFixedSizes()
	{
		DroneData d = new DroneData { begin = new Vector3(1, 2, 3), end = new Vector3(4, 5, 6), endId = 7, direction = -1f, maxt = 2.5f, t = 0.5f, itemId = 1101, itemCount = 3, inc = 2, gene = 9 };
		ShipData s = new ShipData { stage = 1, planetA = 2, planetB = 3, uPos = new VectorLF3(1e10 + 0.5, -3, 7), uVel = new Vector3(4, 5, 6), uSpeed = 7, warpState = 0.5f,
			uRot = new Quaternion(0.1f, 0.2f, 0.3f, 0.9f), uAngularVel = new Vector3(8, 9, 10), uAngularSpeed = 11, pPosTemp = new VectorLF3(12.25, 13, -1e9), pRotTemp = new Quaternion(0.4f, 0.5f, 0.6f, 0.7f),
			otherGId = 14, direction = -1, t = 0.75f, itemId = 15, itemCount = 16, inc = 17, gene = 18, shipIndex = 19, warperCnt = 20 };
		LocalLogisticOrder o = new LocalLogisticOrder { itemId = 1, thisIndex = 2, thisOrdered = 3, otherStationId = 4, otherIndex = 5, otherOrdered = 6 };
		BinaryReader r = Written(w => { d.Export(w); s.Export(w); o.Export(w); }, out MemoryStream stream);
		Assert.Equal(DroneData.dataLen + 164 + 24, stream.Length);
		DroneData d2 = default; ShipData s2 = default; LocalLogisticOrder o2 = default;
		d2.Import(r); s2.Import(r); o2.Import(r);
		Assert.Equal(d, d2);
		Assert.Equal(s, s2);
		Assert.Equal(o, o2);
		o2.ClearOther();
		Assert.Equal((1, 2, 3, 0), (o2.itemId, o2.thisIndex, o2.thisOrdered, o2.otherStationId));
	}

	[Fact]
	public void ShipRenderingPoseIsMeasuredInTheReferenceFrame()
	{
		VectorLF3 upos = new VectorLF3(100, 0, 10), rpos = new VectorLF3(100, 0, 0);
		Quaternion urot = Quaternion.identity, rrot = Quaternion.Euler(0f, 90f, 0f);
		Vector3 uvel = new Vector3(3f, 0f, 1f);
		PlanetPhysics.s_planet_vel = new Vector3(1f, 0f, 1f);
		ShipRenderingData data = default;
		data.SetPose(ref upos, ref urot, ref rpos, ref rrot, ref uvel, -1);
		PlanetPhysics.s_planet_vel = Vector3.zero;
		// The ship 10 ahead of a reference turned 90 degrees to the right lies 10 to its left.
		Assert.True((data.pos - new Vector3(-10f, 0f, 0f)).magnitude < 1e-4f);
		Assert.Equal(new Vector3(2f, 0f, 0f), data.vel);
		Assert.True(Quaternion.Angle(Quaternion.Inverse(rrot), data.rot) < 0.01f);
		Assert.Equal(uint.MaxValue, data.itemId);
	}

	[Fact]
	public void CameraPoseLerpsAndAppliesToACamera()
	{
		CameraPose from = new CameraPose(Vector3.zero, Quaternion.identity, 60f, 0.5f, 500f);
		CameraPose to = new CameraPose(new Vector3(10f, 0f, 0f), Quaternion.Euler(0f, 90f, 0f), 90f, 1f, 2000f);
		CameraPose mid = CameraPose.Lerp(from, to, 0.5f);
		Assert.True((mid.forward - new Vector3(0.70710677f, 0f, 0.70710677f)).magnitude < 1e-4f);
		Camera cam = new GameObject("pose camera").AddComponent<Camera>();
		mid.ApplyToCamera(cam);
		Assert.Equal(new Vector3(5f, 0f, 0f), cam.transform.position);
		Assert.Equal((75f, 0.5f, 500f), (cam.fieldOfView, cam.nearClipPlane, cam.farClipPlane));
		mid.SetYawPitchRoll(-90f, 0f, 0f);
		Assert.True((mid.forward - Vector3.left).magnitude < 1e-4f);
	}

	[Fact]
	public void LockScopeHandleReleasesEveryLockItHolds()
	{
		LockScopeHandle h = new LockScopeHandle { rw_lock = new ReaderWriterLockSlim() };
		h.EnterUpgradeableRead();
		h.EnterWrite();
		h.Dispose();
		Assert.False(h.rw_lock.IsWriteLockHeld || h.rw_lock.IsUpgradeableReadLockHeld);
		using (h)
		{
			h.EnterRead();
		}
		Assert.False(h.rw_lock.IsReadLockHeld);
		new LockScopeHandle().Dispose();
	}

	[Fact]
	public void AnimDataStepsTimeAndPowerByEachRule()
	{
		AnimData a = default;
		a.Step(1, 0.05f, 2f, -1f);
		Assert.Equal((-0.6f, 2f, 0f), (a.time, a.working_length, a.power));
		a.Step(1, 0.05f, 2f, -1f);
		Assert.Equal(-0.55f, a.time, 5);
		Assert.Equal(0.25f, a.power, 5);
		a.Step(2, 0.05f, 2f, 3f);
		Assert.Equal((1E+14f, 3f, 1f), (a.time, a.prepare_length, a.power));
		a.prepare_length = 1f;
		a.Step01(0, 0f);
		Assert.Equal(-1.999f, a.time, 5);
		AnimData p = default;
		p.StepPoweredClamped(1f, 0.5f, 7);
		Assert.Equal((0.45f, 1f, 7u), (p.power, p.working_length, p.state));
		p.StepPoweredClamped(0.2f, 0.5f, 8);
		Assert.Equal((0.2f, -1f, 7u), (p.power, p.working_length, p.state));
	}

	[Fact]
	public void TimeParserSplitsSecondsAndOffsetsTicks()
	{
		Assert.Equal("1:01:01:01", TimeParser.SecondsToTimeSpanStr(90061f));
		DateTime dt = new DateTime(2020, 1, 2, 3, 4, 5);
		Assert.Equal(dt.Ticks + 15000000L, TimeParser.DateTimeToTicks(dt, 1.5f));
		Assert.Equal(dt, TimeParser.TicksToDateTime(dt.Ticks));
	}

	[Fact]
	public void ProductStatRoundTripsAndKeepsTheStreamAlignedOnAShorterDetailArray()
	{
		ProductStat a = new ProductStat();
		a.Init(1101);
		a.count[4600] = 9; a.cursor[7] = 3; a.total[0] = 1L << 40;
		a.refProductSpeed = 1.5f; a.refConsumeSpeed = 2.5f; a.productionCount = 4; a.consumptionCount = 5;
		a.storageCount = 99; a.exportStorageCount = 6; a.importStorageCount = 7;
		a.detailedStorageCounts[1] = 10; a.detailedStorageCounts[31] = 8;
		BinaryReader r = Written(w => a.Export(null, w), out MemoryStream stream);
		ProductStat b = new ProductStat { detailedStorageCounts = new long[2] };
		b.Import(stream, r);
		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal((9, 3, 1L << 40), (b.count[4600], b.cursor[7], b.total[0]));
		Assert.Equal((1.5f, 2.5f, 4, 5), (b.refProductSpeed, b.refConsumeSpeed, b.productionCount, b.consumptionCount));
		Assert.Equal((0L, 6L, 7L), (b.storageCount, b.exportStorageCount, b.importStorageCount));
		Assert.Equal(new long[] { 0, 10 }, b.detailedStorageCounts);
	}

	[Fact]
	public void TrafficStatRoundTrips()
	{
		TrafficStat a = new TrafficStat();
		a.Init(5);
		a.count[29] = 1; a.cursor[0] = 2; a.total[29] = 3L << 33;
		BinaryReader r = Written(w => a.Export(null, w), out MemoryStream stream);
		TrafficStat b = new TrafficStat();
		b.Init(0);
		b.Import(stream, r);
		Assert.Equal((5, 1, 2, 3L << 33), (b.itemId, b.count[29], b.cursor[0], b.total[29]));
		Assert.Equal(stream.Length, stream.Position);
	}

	[Fact]
	public void RuinRecordsRoundTripAndExpireAfterTheirLifeTime()
	{
		SpaceRuinData s = new SpaceRuinData { id = 3, modelIndex = 2, astroId = 4, lifeTime = 1, pos = new Vector3(1, 2, 3), rot = new Quaternion(0f, 0f, 0.6f, 0.8f), modelId = 9 };
		RuinData g = new RuinData { id = 5, modelIndex = 6, lifeTime = 1, pos = new Vector3(4, 5, 6), rot = new Quaternion(0.6f, 0f, 0f, 0.8f), hashAddress = 7, modelId = 8, mmblockId = 9, colliderId = 10 };
		BinaryReader r = Written(w => { s.Export(w); g.Export(w); }, out MemoryStream _);
		SpaceRuinData s2 = default; RuinData g2 = default;
		s2.Import(r); g2.Import(r);
		Assert.Equal(s, s2);
		Assert.Equal(g, g2);
		Assert.False(s2.UpdateLifeTime());
		Assert.True(s2.UpdateLifeTime());
		Assert.Equal((0, Vector3.zero, Quaternion.identity), (s2.id, s2.pos, s2.rot));
		Assert.False(g2.UpdateLifeTime());
		Assert.True(g2.UpdateLifeTime());
		Assert.Equal((0, new Vector3(4, 5, 6)), (g2.id, g2.pos));
	}

	[Fact]
	public void AchievementRuntimeDataRoundTripsItsSamples()
	{
		AchievementRuntimeData_Fractinator f = new AchievementRuntimeData_Fractinator();
		f.Init(3);
		f.SetSampCapacity(2);
		f.heavyHydSamp[1] = 5; f.productFix[8] = 6; f.factoryCount = 4; f.progress = 1L << 33;
		AchievementRuntimeData_MechaShieldResist m = new AchievementRuntimeData_MechaShieldResist();
		m.Init(1);
		m.timer = 3; m.historyResist[9] = 7;
		BinaryReader r = Written(w => { f.Export(w); m.Export(w); }, out MemoryStream stream);
		AchievementRuntimeData_Fractinator f2 = new AchievementRuntimeData_Fractinator();
		AchievementRuntimeData_MechaShieldResist m2 = new AchievementRuntimeData_MechaShieldResist();
		m2.Init(1);
		f2.Import(r); m2.Import(r);
		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal((2, 4, 1L << 33), (f2.capacity, f2.factoryCount, f2.progress));
		Assert.Equal(new long[] { 0, 5 }, f2.heavyHydSamp);
		Assert.Equal(6, f2.productFix[8]);
		Assert.Equal((3, 7L), (m2.timer, m2.historyResist[9]));
		f2.SetSampCapacity(0);
		Assert.Equal(AchievementRuntimeData_Fractinator.MAX_SAMP_COUNT, f2.heavyHydSamp.Length);
	}

	[Fact]
	public void HexVectorsRoundRotateAndMeasureOnTheGrid()
	{
		// Cube rounding: the component that moved most is rebuilt from the other two.
		Assert.Equal(new HexVectorI(0, 1, -1), new HexVectorI(new HexVectorF(0.55f, 0.6f, -1.15f)));
		Assert.Equal(3, HexVectorI.Distance(HexVectorI.zero, new HexVectorI(2, -3, 1)));
		Assert.Equal(HexVectorI.rightdn, HexVectorI.right.Rotate(1));
		Assert.Equal(HexVectorI.rightup, HexVectorI.right.Rotate(-1));
		HexVectorI c = default;
		c.cartesian = new Vector3(1.5f, 0.8660254f);
		Assert.Equal(new HexVectorI(1, -2, 1), c);
		Assert.True((new HexVectorF(1f, -2f, 1f) + HexVectorI.right).cartesian == new Vector3(2f, 0f));
		HexVectorIH h = default;
		h.cartesian = new Vector3(1.5f, 0.8660254f, 2.4f);
		Assert.Equal(new HexVectorIH(1, -2, 1, 2), h);
		Assert.Equal(new HexVectorIH(-1, -1, 2, 2), h.Rotate(1));
		Assert.Equal(4, new HexVectorIH(1, -1, 0, 2).HexDistance(new HexVectorIH(HexVectorI.zero, -1)));
	}

	[Fact]
	public void PowerNodeSavesLinksAsIdsForTheLoad()
	{
		Node b = new Node { id = 2 }, c = new Node { id = 3 };
		Node a = new Node { id = 1, x = 1.5f, y = 2f, z = 3f, connDistance2 = 4f, coverRadius2 = 5f, genId = 6, accId = 7, excId = 8,
			conns = new List<Node> { b, c }, lines = new List<Node> { c }, consumers = new List<int> { 11, 12 } };
		BinaryReader r = Written(a.Export, out MemoryStream _);
		Node n = new Node { conns = new List<Node>(), lines = new List<Node>(), consumers = new List<int>(),
			connIdsForLoad = new List<int> { 99 }, lineIdsForLoad = new List<int>() };
		n.Import(r);
		Assert.Equal((1, 1.5f, 2f, 3f, 4f, 5f), (n.id, n.x, n.y, n.z, n.connDistance2, n.coverRadius2));
		Assert.Equal((6, 7, 8), (n.genId, n.accId, n.excId));
		Assert.Equal(new[] { 2, 3 }, n.connIdsForLoad);
		Assert.Equal(new[] { 3 }, n.lineIdsForLoad);
		Assert.Equal(new[] { 11, 12 }, n.consumers);
		Assert.Empty(n.conns);
	}

	[Fact]
	public void TimedSkillTargetLoadsItsAstroRelativeToTheLocalOne()
	{
		TimedSkillTarget t = new TimedSkillTarget { id = 7, astroId = 5, type = ETargetType.Enemy, lifeTick = 30 };
		BinaryReader r = Written(t.Export, out MemoryStream _);
		TimedSkillTarget t2 = default;
		t2.Import(r, 100);
		Assert.Equal((7, 105, ETargetType.Enemy, 30), (t2.id, t2.astroId, t2.type, t2.lifeTick));
	}

	[Fact]
	public void EnemyConfigTablesReadZeroOutsideTheirRange()
	{
		int[] saved = EnemyDFConfigs.VirtualBaseMatterProductionByTime;
		EnemyDFConfigs.VirtualBaseMatterProductionByTime = new[] { 4, 5, 6 };
		Assert.Equal(6, EnemyDFConfigs.VirtualBaseMatterProductionByTicks(2));
		Assert.Equal(0, EnemyDFConfigs.VirtualBaseMatterProductionByTicks(3));
		Assert.Equal(0, EnemyDFConfigs.VirtualBaseMatterProductionByTicks(-1));
		EnemyDFConfigs.VirtualBaseMatterProductionByTime = saved;
	}

	[Fact]
	public void KitWritesAndReadsVectorsInAByteBuffer()
	{
		byte[] buffer = new byte[28];
		int offset = 0;
		Kit.WriteToBuffer(buffer, ref offset, new Vector3(1f, -2f, 3.5f));
		Kit.WriteToBuffer(buffer, ref offset, new Quaternion(0.1f, 0.2f, 0.3f, 0.9f));
		Assert.Equal(28, offset);
		offset = 0;
		Assert.Equal(new Vector3(1f, -2f, 3.5f), Kit.ReadVector3FromBuffer(buffer, ref offset));
		Assert.Equal(new Quaternion(0.1f, 0.2f, 0.3f, 0.9f), Kit.ReadQuaternionFromBuffer(buffer, ref offset));
		Assert.Equal(28, offset);
	}
}
