// Jobs of files brought in by small utility types: thread affinity masks, number formatting, bucket, splitter priorities, ray casts, point graph labels.
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

using Assert = Xunit.Assert;

[Collection("boot")]
public class SmallJobTests
{
	[Fact]
	public void ThreadStrategiesBuildMasksFromTheMachineTopology()
	{
		CpuTopology topology = new CpuTopology();
		ThreadAffinityStrategy strategy = ThreadAffinityStrategy.Default;
		strategy.mainThreadStrategyUsed = ThreadAffinityStrategy.EMainThreadStrategyMix.SinglePCoreShared;
		strategy.workerThreadStrategyUsed = ThreadAffinityStrategy.EWorkerThreadStrategyMix.EachPerProcessor;
		ThreadAffinityMask main = strategy.GetAffinityMask(topology, 0);
		Assert.Equal(ThreadAffinityMask.SingleProcessor(0), main);
		// The first worker takes the next processor that the main thread does not hold.
		Assert.Equal((ulong)2, strategy.GetAffinityMask(topology, 1).mask);
		strategy.workerThreadStrategyUsed = ThreadAffinityStrategy.EWorkerThreadStrategyMix.AutoCore;
		Assert.Equal(ThreadAffinityMask.Full(0, System.Environment.ProcessorCount), strategy.GetAffinityMask(topology, 1));
		Assert.True(ThreadAffinityMask.TryParse(" 0:3 ", out ThreadAffinityMask parsed));
		Assert.Equal(8UL, parsed.mask);
		Assert.False(ThreadAffinityMask.TryParse("4096:1", out _));
	}

	[Fact]
	public void NumbersAreWrittenIntoFixedWidthBuffers()
	{
		StringBuilder power = new StringBuilder("######");
		StringBuilderUtility.WriteKMGPower(power, 5, 500L);
		Assert.Equal(" 500W ", power.ToString());
		StringBuilder number = new StringBuilder("      ");
		StringBuilderUtility.WritePositiveFloat(number, 0, 6, 2.5f, 100);
		Assert.Equal("002.50", number.ToString());
		StringBuilder count = new StringBuilder("          ");
		StringBuilderUtility.WriteLong(count, 0, 10, 1234567L);
		Assert.Equal(" 1,234,567", count.ToString());
		StringBuilderUtility.TrimStart(count);
		Assert.Equal("1,234,567", count.ToString());
	}

	[Fact]
	public void BucketRecyclesIdsAndKeepsThemWhenItGrows()
	{
		Bucket bucket = new Bucket();
		bucket.Init();
		int first = bucket.AddObject(7, EObjectType.Vein);
		int second = bucket.AddObject(9, EObjectType.Craft);
		Assert.Equal(new[] { 1, 2 }, new[] { first, second });
		bucket.RemoveObject(first);
		Assert.Equal(first, bucket.AddObject(11, EObjectType.Enemy));
		bucket.SetObjectCapacity(12800);
		Assert.Equal(12800, bucket.objectIdTypes.Length);
		Assert.Equal((11 << 4) + 4, bucket.objectIdTypes[1]);
		Assert.Equal((9 << 4) + 6, bucket.objectIdTypes[2]);
	}

	[Fact]
	public void SplitterReordersItsPrioritiesAroundTheFreeSlot()
	{
		SplitterComponent splitter = new SplitterComponent { input0 = 1, input1 = 1, input2 = 0, input3 = 1 };
		splitter.InputReorder();
		Assert.Equal(new[] { 1, 2, 0, 3 }, new[] { splitter.input0, splitter.input1, splitter.input2, splitter.input3 });
		Assert.Equal(15, splitter.prioritySlotPresets);
		splitter.output0 = 0;
		splitter.output1 = 1;
		splitter.output2 = 2;
		splitter.output3 = 3;
		splitter.OutputReorder();
		Assert.Equal(new[] { 1, 0, 2, 3 }, new[] { splitter.output0, splitter.output1, splitter.output2, splitter.output3 });
		Assert.Equal(1 + 2 * 4 + 3 * 8, splitter.outFilter);
	}

	[Fact]
	public void RaysHitSpheresOnTheirNearSide()
	{
		Assert.True(Phys.RayCastSphere(Vector3.zero, Vector3.right, 10f, new Vector3(5f, 0f, 0f), 1f, out RCHCPU hit));
		Assert.Equal(new Vector3(4f, 0f, 0f), hit.point);
		Assert.Equal(new Vector3(-1f, 0f, 0f), hit.normal);
		Assert.False(Phys.RayCastSphere(Vector3.zero, Vector3.right, 3f, new Vector3(5f, 0f, 0f), 1f, out _));
		Assert.True(Phys.RayCastSphereLF(VectorLF3.zero, new VectorLF3(0.0, 1.0, 0.0), 100.0, new VectorLF3(0.0, 50.0, 0.0), 10.0, out RCHCPULF hitLF));
		Assert.Equal(40.0, hitLF.point.y);
		Assert.Equal(-1.0, hitLF.normal.y, 6);
	}

	[Fact]
	public void PointGraphLabelsShowTheTotals()
	{
		GameObject go = new GameObject("graph", typeof(RectTransform));
		UIDEPointDescGraph graph = go.AddComponent<UIDEPointDescGraph>();
		graph.spPlannedLabelText = new GameObject("planned").AddComponent<Text>();
		graph.spBuiltLabelText = new GameObject("built").AddComponent<Text>();
		graph.cpPlannedLabelText = new GameObject("cpPlanned").AddComponent<Text>();
		graph.cpBuiltLabelText = new GameObject("cpBuilt").AddComponent<Text>();
		graph.SetSPText(1499.6f, 0f, 320.9f);
		Assert.Equal("1500 W", graph.spPlannedLabelText.text);
		Assert.Equal("320 W", graph.spBuiltLabelText.text);
		graph.SetCPText(64L, 0f, 12L);
		Assert.Equal("64", graph.cpPlannedLabelText.text);
		Assert.Equal("12", graph.cpBuiltLabelText.text);
	}
}
