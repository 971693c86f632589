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

		player.movementState = EMovementState.Walk;
		player.controller.velocity = player.controller.model.forward * 6f;
		int walking = FramesPlaying(player, steps, 60);
		// 6 m/s over strides of 2 m: a foot falls 6 times a second.
		Assert.InRange(walking, 4, 8);

		player.controller.velocity = Vector3.zero;
		StandInHost.RunFrames(2);
		Assert.Equal(0, FramesPlaying(player, steps, 60));
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}

	[Fact]
	public void SailAndWarpEffectsAndSoundsFollowThePlayer()
	{
		Boot.Start(new[] { "42", "8" });
		StandInHost.RunFrames(2);
		Player player = GameMain.mainPlayer;
		PlayerEffect effect = player.effect;
		Assert.False(effect.sailEffect.enabled);
		Assert.False(effect.warpEffect.enabled);

		player.movementState = EMovementState.Sail;
		Assert.True(FramesPlaying(player, new[] { "mecha-sail" }, 5) == 5);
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
		Assert.Equal(0, StandInHost.ExceptionCount);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
