using System;

/// <summary>
/// Flag bits with no zero member, so 3 means Steam plus WeGame.
/// </summary>
[Flags]
public enum ESyncPlatform
{
	Steam = 1,
	WeGame = 2,
	XGP = 4
}
