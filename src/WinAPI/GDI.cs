/*
 * Reads the colour of the screen pixel under the mouse through Windows calls. It gets the cursor
 * position, opens a device context for the whole screen, samples one pixel, releases the context
 * and unpacks the result.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace WinAPI
{
	public static class GDI
	{
		[DllImport ("User32.dll")]     
		public extern static IntPtr GetDC(IntPtr hWnd);
		[DllImport ("User32.dll")]     
		public extern static int ReleaseDC(IntPtr hWnd, IntPtr hDC);  
		[DllImport ("gdi32.dll")]  
		public extern static uint GetPixel(IntPtr hDC, int XPos, int YPos);  
		[DllImport ("user32.dll", CharSet = CharSet.Auto)]  
		public extern static bool GetCursorPos(out POINT pt);  
		
		[MethodImpl(MethodImplOptions.NoInlining)]  
		public static Color32 GetColorFromCursor()  
		{  
			POINT pt;          
			GetCursorPos(out pt);  
			
			// A zero window handle gives the whole screen, so cursor screen coordinates can be
			// passed straight to GetPixel.
			IntPtr hDC = GetDC(IntPtr.Zero);  
			uint color = GetPixel(hDC, pt.x, pt.y);  
			ReleaseDC(IntPtr.Zero, hDC);  
			
			// GetPixel packs colour as 0x00BBGGRR, with red in the low byte; 0x00336699 gives r
			// 0x99, g 0x66, b 0x33, with alpha forced to 255.
			return new Color32((byte)(color & 0x000000ff), (byte)((color & 0x0000ff00) >> 8), (byte)((color & 0x00ff0000) >> 16), 255);  
		}  
	}  
}
