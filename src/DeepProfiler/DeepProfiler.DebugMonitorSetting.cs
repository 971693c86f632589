/*
 * Nests a serializable struct of integer settings in DeepProfiler, so Unity can store and edit it,
 * covering offset, cargo target, tick period, pass/fail colours and mode.
 */
using System;

public partial class DeepProfiler
{
	[Serializable]
	public struct DebugMonitorSetting
	{
		public int offset;
		public int targetCargoBytes;
		public int periodTickCount;
		public int passColorId;
		public int failColorId;
		public int mode;
		public int modeOperator;
	}
}
