using System;
using UnityEngine;

namespace DeepProfiler
{
	[Serializable]
	public struct DeepProfilerBarColorConfigNode
	{
		public string entry;
		public string name;
		public Color color;
	}
}
