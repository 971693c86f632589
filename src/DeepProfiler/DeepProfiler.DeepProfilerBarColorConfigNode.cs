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
	}
}
