/*
 * Four integers in which s, v and a are other names for x, y and z, and h stands apart.
 */
using System;

[Serializable]
public struct IntVector4
{
	public int x;
	public int y;
	public int z;
	public int h;

	public int s
	{
		get { return this.x; }
		set { this.x = value; }
	}

	public int v
	{
		get { return this.y; }
		set { this.y = value; }
	}

	public int a
	{
		get { return this.z; }
		set { this.z = value; }
	}

	/// <summary>
	/// The arguments come h first, so they fill h, then x, y and z from s, v and a.
	/// </summary>
	public void SetVector4(int _h, int _s, int _v, int _a)
	{
		this.h = _h;
		this.x = _s;
		this.y = _v;
		this.z = _a;
	}
}
