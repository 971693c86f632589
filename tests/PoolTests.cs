// Jobs of the pooled components and the account record: their Export/Import round trips and Reset rules.
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class PoolTests
{
	static void RoundTrip(Action<BinaryWriter> export, Action<BinaryReader> import, out long length)
	{
		var ms = new MemoryStream();
		using (var w = new BinaryWriter(ms, System.Text.Encoding.UTF8, true))
			export(w);
		length = ms.Length;
		ms.Position = 0;
		using (var r = new BinaryReader(ms))
		{
			import(r);
			Assert.Equal(length, ms.Position);
		}
	}

	[Fact]
	public void FleetComponentKeepsHatredAndTargetThroughASave()
	{
		var fleet = new FleetComponent { id = 3, craftId = 17, owner = -1, dispatch = true, targetPos = new VectorLF3(1.5, -2.0, 3e12) };
		fleet.hatred.h2.target = 99;
		fleet.hatred.h2.value = 450;
		fleet.target = new SkillTarget { type = ETargetType.Enemy, id = 8, astroId = 1000001 };
		fleet.currentChargingUnitsCount = -7;
		var copy = new FleetComponent();
		RoundTrip(w => fleet.Export(w), r => copy.Import(r), out _);
		Assert.Equal(fleet, copy);

		copy.Reset();
		Assert.Equal(0, copy.hatred.h2.value);
		Assert.Equal(ETargetType.None, copy.target.type);
		Assert.False(copy.dispatch);
	}

	[Fact]
	public void MarkerComponentSavesTextsAndPoseAndResetsToBlankTexts()
	{
		var marker = new MarkerComponent { id = 2, astroId = 103, iconLayout = EMarkerIconLayout.TwoIcon28, icon1 = 1101, level = EMarkerLevel.LocalPlanet, color = 5, height = 2.5f, pos = new Vector3(1f, 2f, 3f), rot = new Quaternion(0f, 0.6f, 0f, 0.8f), name = "Iron mine", tags = null, comment = "north" };
		var copy = new MarkerComponent();
		RoundTrip(w => marker.Export(w), r => copy.Import(r), out _);
		Assert.Equal((2, 103, EMarkerIconLayout.TwoIcon28, 1101, EMarkerLevel.LocalPlanet, (byte)5, 2.5f), (copy.id, copy.astroId, copy.iconLayout, copy.icon1, copy.level, copy.color, copy.height));
		Assert.Equal(marker.pos, copy.pos);
		Assert.Equal(marker.rot, copy.rot);
		Assert.Equal(("Iron mine", "", "north"), (copy.name, copy.tags, copy.comment));

		copy.Reset();
		Assert.Equal((0, 0, "", Quaternion.identity), (copy.id, copy.icon1, copy.name, copy.rot));
	}

	[Fact]
	public void ParticleDataSavesItsMotion()
	{
		var p = new ParticleData { id = 4, time = 12, duration = 90, astroId = 205, upos = new VectorLF3(1e6, 2.0, -3.0), pos = Vector3.one, dir = Vector3.up, vel = new Vector3(0f, 0f, 4f), inertia = 0.9f, size = 2f, param0 = 0.25f };
		var copy = new ParticleData();
		RoundTrip(w => p.Export(w), r => copy.Import(r), out long length);
		Assert.Equal(p, copy);
		Assert.Equal(4 * 4 + 3 * 8 + 9 * 4 + 3 * 4, length);
	}

	[Fact]
	public void TurretComponentSavesAimAmmoAndCounters()
	{
		var t = new TurretComponent { id = 6, entityId = 40, type = ETurretType.Gauss, ammoType = EAmmoType.Bullet, vsSettings = (VSLayerMask)6, supernovaTick = TurretComponent.SUPERNOVA_CHARGE_TIME, totalDamage = 1L << 40, localDir = Vector3.forward, currentAngleVelocity = new Vector2(0.5f, -1f), isAiming = true, itemId = 1601, bulletCount = 30 };
		t.hatred0.target = 77;
		t.target = new SkillTarget { type = ETargetType.Enemy, id = 12, astroId = 3 };
		var copy = new TurretComponent();
		RoundTrip(w => t.Export(w), r => copy.Import(r), out _);
		Assert.Equal(t, copy);

		copy.Reset();
		Assert.Equal((0, EAmmoType.None, VSLayerMask.None, 0L, ETargetType.None), (copy.id, copy.ammoType, copy.vsSettings, copy.totalDamage, copy.target.type));
	}

	[Fact]
	public void AccountDataWritesTheUserIdOnlyForAPlatform()
	{
		var account = new AccountData { platform = ESalePlatform.Steam, userId = 76561190000000123UL };
		var copy = new AccountData();
		RoundTrip(w => account.Export(w), r => copy.Import(r), out long length);
		Assert.Equal(9, length);
		Assert.True(copy == account);

		var kept = account;
		RoundTrip(w => AccountData.NULL.Export(w), r => kept.Import(r), out length);
		Assert.Equal(1, length);
		Assert.Equal(76561190000000123UL, kept.userId);
	}
}
