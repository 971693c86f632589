/*
 * An int padded by StructLayout to a total size of 128 bytes; int0 reads and writes the same value
 * field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Size = 128)]
public struct Pad128Int
{
	public int value;

	public Pad128Int(int _value)
	{
		this.value = _value;
	}

	public int int0
	{
		get
		{
			return this.value;
		}
		set
		{
			this.value = value;
		}
	}
}
