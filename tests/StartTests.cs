// The start: its input lines drive the frame loop of the engine stand-in, and the boot's objects run in it.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class StartTests
{
	[Fact]
	public void FramesLineRunsFramesAndScreenLinePrints()
	{
		// With no arguments the boot stays at the main menu, which the screen line then prints.
		Boot.Start(new string[0]);
		Assert.NotNull(StandInHost.FindByPath("Standalone").GetComponent<StandaloneManager>());
		Assert.True(Configs.loaded);
		Assert.NotNull(Configs.builtin);
		int frame = Time.frameCount;
		StringWriter output = new StringWriter();
		// Each line writes to the given writer. "frames 10" moves Time.frameCount ahead by exactly
		// 10, an unknown line prints "unknown input: " followed by the line, and "quit" sets
		// QuitRequested.
		Program.Run("frames 10", output);
		Program.Run("screen", output);
		Program.Run("bogus", output);
		Assert.Equal(frame + 10, Time.frameCount);
		Assert.Contains("[uiMainMenu]", output.ToString());
		Assert.Contains("uiMainMenu/versionText/textComp: ", output.ToString());
		Assert.Contains("unknown input: bogus", output.ToString());
		Program.Run("quit", output);
		Assert.True(StandInHost.QuitRequested);
	}

	[Fact]
	public void DestroyTimerRemovesItsObjectWhenItsLifeTimeRunsOut()
	{
		Boot.Start(new string[0]);
		GameObject go = StandInHost.Boot("Effect", typeof(DestroyTimer));
		// With a 0.1 lifetime the object is still there after 3 frames and destroyed 5 frames
		// later.
		go.GetComponent<DestroyTimer>().m_LifeTime = 0.1f;
		Program.Run("frames 3", TextWriter.Null);
		Assert.True(go != null);
		Program.Run("frames 5", TextWriter.Null);
		Assert.True(go == null);

		GameObject kept = StandInHost.Boot("Kept", typeof(DestroyTimer));
		// With m_DisableDestroy set, the timer deactivates the object after one frame but does not
		// destroy it.
		kept.GetComponent<DestroyTimer>().m_DisableDestroy = true;
		Program.Run("frames 1", TextWriter.Null);
		Assert.False(kept.activeSelf);
		Assert.True(kept != null);
	}
}
