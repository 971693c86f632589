/*
 * Sizes the worker pool to the processor count less one, and never below one.
 */
using System;

public static class JobManager
{
	public static int multithreadSystemWorkerCount = Math.Max(1, Environment.ProcessorCount - 1);
}
