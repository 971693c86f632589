/*
 * Gives the player character a prefab path and a DIY path.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class PlayerProto : Proto
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public PlayerProto()
	{
	}

	public string PrefabPath;

	public string DIYPath;
}
