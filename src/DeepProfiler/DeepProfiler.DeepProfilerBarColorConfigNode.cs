using System;
using UnityEngine;

public partial class DeepProfiler
{
	[Serializable]
	public struct DeepProfilerBarColorConfigNode
	{
		public string entry;
		public string name;
		public Color color;

		// The text an entry name holds to take this node's colour.
		public string barEntryKeywords
		{
			get
			{
				return this.entry;
			}
		}

		public Color barColor
		{
			get
			{
				return this.color;
			}
		}
	}
}
