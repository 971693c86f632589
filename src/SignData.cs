/*
 * Per-building sign record: a sign type taken from the listed constants, four icon ids with their
 * counts, and a position plus a height term in x, y, z and w.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct SignData
{
	public const uint NONE = 0u;

	public const uint NO_POWER_CONN = 1u;

	public const uint NO_POWER = 2u;

	public const uint LOW_POWER = 3u;

	public const uint NO_RECIPE = 4u;

	public const uint NEED_SETTING = 5u;

	public const uint NOT_WORKING = 6u;

	public const uint CUT_PRODUCTION_SOON = 7u;

	public const uint NO_FUEL = 8u;

	public const uint NO_DEMAND = 9u;

	public const uint NO_CONNECTION = 10u;

	public const uint NO_AMMO = 14u;

	public const uint SHIELD_GEN_CHARGE = 15u;

	public const uint SHIELD_PROPPING = 16u;

	public const uint SHIELD_BREAK = 17u;

	public uint signType;

	public uint iconType;

	public uint iconId0;

	public uint iconId1;

	public uint iconId2;

	public uint iconId3;

	// The icons of the sign's last two marks (the light and the HP bar).
	public uint iconId4;

	public uint iconId5;

	public float count0;

	public float count1;

	public float count2;

	public float count3;

	public float x;

	public float y;

	public float z;

	public float w;

	public const int dataLen = 56;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset(Vector3 _pos, Quaternion _rot, float _height, float _size)
	{
		signType = 0u;
		iconType = 0u;
		iconId0 = 0u;
		iconId1 = 0u;
		iconId2 = 0u;
		iconId3 = 0u;
		count0 = 0f;
		count1 = 0f;
		count2 = 0f;
		count3 = 0f;
		x = _pos.x;
		y = _pos.y;
		z = _pos.z;
		w = _height;
		// w is the height plus a size term: sizes above 1 are added as they are, sizes from 0.65
		// to 1 add 1, and smaller sizes add themselves; e.g. height 2 with size 0.8 gives 3, and
		// with size 0.5 gives 2.5.
		w += ((_size > 1f) ? _size : ((_size >= 0.65f) ? 1f : _size));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		// Each pass clears one icon slot and iconType, and the first pass also clears signType.
		// Unlike Reset, this method leaves the position fields x, y, z and w as they were.
		for (int i = 0; i < 4; i++)
		{
			switch (i)
			{
			case 0:
				signType = 0u;
				iconType = 0u;
				iconId0 = 0u;
				count0 = 0f;
				break;
			case 1:
				iconType = 0u;
				iconId1 = 0u;
				count1 = 0f;
				break;
			case 2:
				iconType = 0u;
				iconId2 = 0u;
				count2 = 0f;
				break;
			case 3:
				iconType = 0u;
				iconId3 = 0u;
				count3 = 0f;
				break;
			}
		}
	}
}
