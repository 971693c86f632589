// The deep profiler (F12): its legend and summary texts show the time each entry took per frame, from the samples
// that the profiler recorded.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;
using static Tests.Lines;

[Collection("boot")]
public class DeepProfilerTests
{
	private const string Infos = "UIRunner/uiRoot/deepProfiler/bottomPanel/infos/";

	[Fact]
	public void F12ShowsEachEntrysAverageAndLargestTimePerFrame()
	{
		Boot.Start(new[] { "42", "8" });
		string first = Run("frames 2", "key F12", "frames 3", "screen");
		// The legend: an entry for each entry the profiler records, under its name, with its average time.
		Assert.Contains(Infos + "legendGroupRect/legendEntryPrefab(Clone)#6/nameText: LateUpdate", first);
		Assert.Matches(Regex.Escape(Infos) + @"legendGroupRect/legendEntryPrefab\(Clone\)#6/timeCostText: \d+\.\d{3} ms", first);
		Assert.Matches(Regex.Escape(Infos) + @"summaryText0: Average per frame \| LateUpdate  \d+\.\d{3} ms", first);
		Assert.Matches(Regex.Escape(Infos) + @"summaryText1: Largest per frame \| LateUpdate  \d+\.\d{3} ms", first);
		// The averages move with the frames that run.
		string later = Run("frames 20", "screen");
		Assert.NotEqual(Regex.Match(first, "summaryText0: .*").Value, Regex.Match(later, "summaryText0: .*").Value);
		GameMain.End();
		StandInHost.RunFrames(2);
	}
}
