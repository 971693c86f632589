using System;

/// <summary>
/// The machine's processors as the affinity code counts them: processor groups of up to 64 logical
/// processors each, and the performance class of every logical processor.
/// </summary>
public static class ThreadAffinitySystem
{
	public const int ProcessorsPerGroup = 64;

	public static int MaximumGroupCount;

	public static int[] ProcessorCountPerGroup;

	public static byte[] PerfLogic;

	static ThreadAffinitySystem()
	{
		int processorCount = Math.Max(1, Environment.ProcessorCount);
		MaximumGroupCount = (processorCount + ProcessorsPerGroup - 1) / ProcessorsPerGroup;
		ProcessorCountPerGroup = new int[MaximumGroupCount];
		for (int i = 0; i < MaximumGroupCount; i++)
		{
			ProcessorCountPerGroup[i] = Math.Min(ProcessorsPerGroup, processorCount - i * ProcessorsPerGroup);
		}
		// .NET tells no efficiency class apart: every logical processor is of one class.
		PerfLogic = new byte[processorCount];
	}
}
