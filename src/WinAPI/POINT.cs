/*
 * A screen point as the Windows calls fill it: two 32-bit coordinates in pixels.
 */
using System.Runtime.InteropServices;

namespace WinAPI
{
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;

		public int y;
	}
}
