// The moves from the start: the move keys walk the player over the local planet, the jump and take-off keys fly
// it, the sail key takes it into space, where it sails, and coming down near a planet it lands there.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class MoveTests
{
	[Fact]
	public void TheMoveKeysWalkThePlayerOverTheGround()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		Player player = GameMain.mainPlayer;
		Vector3 start = player.position;
		double energy = player.mecha.coreEnergy;
		Assert.Contains("planetGlobe/positionText1: 90° 0′", Run("screen"));
		// Each key line holds the key one frame: 20 frames at 6 m/s go 2 m along the ground.
		string screen = Run(Enumerable.Repeat("key W", 20).Append("screen").ToArray());
		Assert.Equal(EMovementState.Walk, player.movementState);
		Assert.Equal(2f, (player.position - start).magnitude, 0.05f);
		Assert.Equal(GameMain.localPlanet.realRadius, player.position.magnitude, 0.01f);
		// The globe's latitude (shown a frame late) goes down from the pole by the half degree walked.
		Assert.Contains("planetGlobe/positionText1: 89° 27′", screen);
		Assert.True(player.mecha.coreEnergy < energy);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void JumpAndTakeOffFlyThePlayerAndTheSailKeyTakesItIntoSpaceAndBackDown()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2");
		Player player = GameMain.mainPlayer;
		PlanetData planet = GameMain.localPlanet;
		// Space jumps, and again in the air takes off.
		Run("key Space", "key Space");
		Assert.Equal(EMovementState.Fly, player.movementState);
		Assert.True(player.position.magnitude > planet.realRadius);
		string screen = Run("key LeftShift", "frames 10", "screen");
		Assert.True(player.sailing);
		Assert.Contains("[sailPanel]", screen);
		Assert.True((player.uPosition - planet.uPosition).magnitude > planet.realRadius + 150f);
		// The forward key sails along the camera's view, down to the planet, where the player lands and walks.
		screen = Run("key W", "frames 10", "screen");
		Assert.Equal(EMovementState.Walk, player.movementState);
		Assert.DoesNotContain("[sailPanel]", screen);
		Assert.Same(planet, player.planetData);
		Assert.Equal(planet.realRadius, player.position.magnitude, 0.01f);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}

	[Fact]
	public void SailingDownNearAnotherPlanetLandsThereAndMakesItsFactory()
	{
		Boot.Start(new[] { "42", "16" });
		Run("frames 2", "key Space", "key Space", "key LeftShift");
		Player player = GameMain.mainPlayer;
		PlanetData other = GameMain.localStar.planets.First(p => p != GameMain.localPlanet && p.type != EPlanetType.Gas);
		Assert.Null(other.factory);
		// Sailed to 150 m above the other planet, heading down to it.
		player.uPosition = other.uPosition + new VectorLF3(0.0, other.realRadius + 150.0, 0.0);
		player.uVelocity = new VectorLF3(0.0, -1000.0, 0.0);
		Run("frames 10");
		Assert.Equal(EMovementState.Walk, player.movementState);
		Assert.Same(other, GameMain.localPlanet);
		Assert.Same(other, player.planetData);
		Assert.NotNull(other.factory);
		Assert.Equal(0, StandInHost.ExceptionCount);
	}
}
