using UnityEngine;

namespace DeepProfiler
{
	public enum DebugKeyCode
	{
		None,
		F1 = 282,
		F2,
		F3,
		F4
	}
}
