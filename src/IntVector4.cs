using System;

[Serializable]
public struct IntVector4
{
	public int x;
	public int y;
	public int z;
	public int h;
}
