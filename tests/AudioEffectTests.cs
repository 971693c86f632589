// The mecha's sounds and effects follow the player's state each frame: footsteps while it walks, the engines'
// sounds and the sail and warp effects while it sails and warps.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class AudioEffectTests
{
	// The frames (of the next n) at whose end a sound of one of the names plays at the player.
	static int FramesPlaying(Player player, string[] names, int n)
	{
		int frames = 0;
		for (int i = 0; i < n; i++)
		{
			StandInHost.RunFrames(1);
			if (VFAudio.pool.Any(a => a.isPlaying && a.trans == player.transform && a.audioSource.clip != null && names.Contains(a.audioSource.clip.name)))
			{
				frames++;
			}
		}
		return frames;
	}

	[Fact]
	public void FootstepsPlayWhileThePlayerWalksAndStopWhenItStands()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		string[] steps = player.audio.footsteps.solidSoundEvents;
		Assert.Equal(0, FramesPlaying(player, steps, 30));

		StandInHost.SetKeyHeld(KeyCode.W, true);
		int walking = FramesPlaying(player, steps, 60);
		// 6 m/s over strides of 2 m: a foot falls 6 times a second.
		Assert.InRange(walking, 4, 8);

		StandInHost.SetKeyHeld(KeyCode.W, false);
		StandInHost.RunFrames(2);
		Assert.Equal(0, FramesPlaying(player, steps, 60));
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void EngineSoundsAndSailAndWarpEffectsFollowFlyingSailingAndWarping()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		PlayerEffect effect = player.effect;
		Assert.False(effect.sailEffect.enabled);
		Assert.False(effect.warpEffect.enabled);

		player.movementState = EMovementState.Fly;
		Assert.Equal(5, FramesPlaying(player, new[] { "mecha-fly" }, 5));
		Assert.True(effect.sailEffect.enabled);

		player.movementState = EMovementState.Sail;
		Assert.Equal(5, FramesPlaying(player, new[] { "mecha-sail" }, 5));
		Assert.Equal(0, FramesPlaying(player, new[] { "mecha-fly" }, 1));
		Assert.True(effect.sailEffect.enabled);
		Assert.False(effect.warpEffect.enabled);
		// The dust eases toward the galaxy's colour.
		Assert.True(effect.sailEffect.color.b > 0f);

		player.warping = true;
		// The warp sound plays in place of the sail's; the tunnel's distortion opens as the player departs.
		Assert.Equal(70, FramesPlaying(player, new[] { "mecha-warp" }, 70));
		Assert.True(effect.warpEffect.enabled);
		Assert.Equal(1f, GameMain.universeSimulator.departProgress);
		Assert.Equal(0.4f, Shader.GetGlobalFloat("vfx_warpDistortAspect"), 3);
		Assert.Equal(0, FramesPlaying(player, new[] { "mecha-sail" }, 1));

		player.warping = false;
		player.movementState = EMovementState.Walk;
		Assert.Equal(0, FramesPlaying(player, new[] { "mecha-warp", "mecha-sail" }, 2));
		Assert.False(effect.warpEffect.enabled);
		Assert.False(effect.sailEffect.enabled);
		GameMain.End();
		StandInHost.RunFrames(2);
		Assert.True(effect == null);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void RadarMapShowsTheLocalStarAndItsPlanets()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UIRadarMap3DControl radar = UIRoot.instance.uiGame.radarMap;
		StarData star = GameMain.localStar;
		Assert.True(radar.active);
		Assert.Same(star, radar.showingStar);
		Assert.Equal(star.planets.Take(star.planetCount), radar.planetOrbits.Select(o => o.planetData));
		Assert.Equal(star.planets[0].displayName, radar.planetOrbits[0].name);
		// The farthest planet lies at 1 from the star.
		Assert.Equal(1f, radar.planetOrbits.Max(o => o.transform.localPosition.magnitude), 3);
		GameMain.End();
		StandInHost.RunFrames(2);
		Assert.Null(radar.planetOrbits);
	}

	[Fact]
	public void SpaceGuideListsTheNearStarsThePlanetsOfTheLocalStarAndItsShips()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		UISpaceGuide guide = UIRoot.instance.uiGame.spaceGuide;
		StarData local = GameMain.localStar;
		Player player = GameMain.mainPlayer;
		var near = GameMain.galaxy.stars.Take(GameMain.galaxy.starCount)
			.Where(s => (s.uPosition - player.uPosition).magnitude <= UISpaceGuide.kNearStarDistance).ToList();
		Assert.True(near.Count < GameMain.galaxy.starCount);
		var shown = guide.entryPool.Take(guide.entryOpenedCount).ToList();
		Assert.Equal(near.Select(s => s.displayName), shown.Where(e => e.guideType == ESpaceGuideType.Star).Select(e => e.nameText.text));
		Assert.Equal(local.planets.Select(p => p.displayName), shown.Where(e => e.guideType == ESpaceGuideType.Planet).Select(e => e.nameText.text));
		// The planet the player stands on is 0 m away.
		Assert.Equal("0 m", shown.Single(e => e.objId == player.planetData.id).distText.text);

		// A ship flying from the local star's planet to another star's is listed; one between other stars is not.
		PlanetData other = GameMain.galaxy.stars[1].planets[0];
		StationComponent station = new StationComponent();
		station.workShipDatas = new[]
		{
			new ShipData { planetA = other.id, planetB = local.planets[0].id, uPos = player.uPosition + new VectorLF3(0, 0, 2000) },
			new ShipData { planetA = other.id, planetB = other.id, uPos = other.uPosition }
		};
		GameMain.data.galacticTransport = new GalacticTransport();
		GameMain.data.galacticTransport.stationPool[1] = station;
		StandInHost.RunFrames(1);
		UISpaceGuideEntry ship = guide.entryPool.Take(guide.entryOpenedCount).Single(e => e.guideType == ESpaceGuideType.Ship);
		Assert.Equal(0, ship.objId);
		Assert.Equal("2000 m", ship.distText.text);
		Assert.Equal(2000f, guide.shipDistArray[0], 1);
		GameMain.End();
		StandInHost.RunFrames(2);
		Assert.False(guide.active);
	}
}
