// The game's audio listener: made with the game on the game's main camera, it follows that camera and each frame it
// brings the sector's sounds up to date.
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class ListenerTests
{
	[Fact]
	public void ListenerHangsOnTheMainCameraAndUpdatesTheSectorSoundsEachFrame()
	{
		Boot.Start(new[] { "42", "16" });
		Transform listener = VFListener.listenerTransform;
		Assert.NotNull(listener);
		Assert.True(VFListener.audioListener.enabled);
		Assert.False(VFListener.lowPassFilter.enabled);
		Transform cam = GameMain.mainCamera.transform;
		Assert.Same(cam, listener.parent);
		cam.position = new Vector3(3f, 40f, -7f);
		StandInHost.RunFrames(1);
		Assert.Equal(cam.position, listener.position);

		SectorAudio audio = GameMain.data.spaceSector.audio;
		int auId = audio.AddAudioData(1, EObjectType.Entity, 0, VectorLF3.zero, null);
		AudioDataLF au = audio.GetAudioData(auId);
		au.ausrc = new GameObject("sound").AddComponent<AudioSource>();
		au.ausrc.spatialBlend = 1f;
		audio.SetAudioData(auId, au);
		CommonAudioSchema schema = Configs.builtin.commonAudioSchema;
		schema.enable3DAudio = false;
		try
		{
			StandInHost.RunFrames(1);
		}
		finally
		{
			schema.enable3DAudio = true;
		}
		Assert.Equal(0f, au.ausrc.spatialBlend);
		audio.RemoveAudioData(auId);
	}
}
