/*
 * Nests an enum in the partial DeepProfiler class, mapping None plus four function keys.
 */
using UnityEngine;

public partial class DeepProfiler
{
	public enum DebugKeyCode
	{
		None,
		/// <summary>
		/// F1 is set explicitly, so F2, F3 and F4 follow as 283, 284 and 285.
		/// </summary>
		F1 = 282,
		F2,
		F3,
		F4
	}
}
