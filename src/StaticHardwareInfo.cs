public static class StaticHardwareInfo
{
	public static CpuTopology[] cpuTopologies;

	// The CPU layout of a processor group; null for a group the machine does not have.
	public static CpuTopology GetCpuTopology(int processorGroup)
	{
		if (ThreadAffinitySystem.PerfLogic == null || processorGroup < 0 || processorGroup >= ThreadAffinitySystem.MaximumGroupCount)
		{
			return null;
		}
		if (StaticHardwareInfo.cpuTopologies == null || StaticHardwareInfo.cpuTopologies.Length != ThreadAffinitySystem.MaximumGroupCount)
		{
			StaticHardwareInfo.cpuTopologies = new CpuTopology[ThreadAffinitySystem.MaximumGroupCount];
		}
		if (StaticHardwareInfo.cpuTopologies[processorGroup] == null)
		{
			StaticHardwareInfo.cpuTopologies[processorGroup] = new CpuTopology();
		}
		return StaticHardwareInfo.cpuTopologies[processorGroup];
	}
}
