/*
 * Flags naming which parts of a bone a paste may take.
 */
using System;

[Flags]
public enum BlueprintCopyBoneMask
{
	None = 0,
	Transform = 1
}
