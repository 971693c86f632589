/*
 * Pairs a deep-profiler bar type with its profiler entry. The using static lets members of
 * DeepProfiler be named unqualified.
 */
using static DeepProfiler;

public struct InteractableEntry
{
	public DeepProfilerBarType type;

	public DPEntry dpEntry;

	public InteractableEntry(DeepProfilerBarType _type, DPEntry _dpEntry)
	{
		this.type = _type;
		this.dpEntry = _dpEntry;
	}
}
