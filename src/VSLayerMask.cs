/*
 * Bit mask of the vertical-space layers a turret reaches (vsCaps) or is set to fire at
 * (vsSettings). Only the empty mask is named here; the pooled component keeps and saves the bits
 * as they are.
 */
using System;

[Flags]
public enum VSLayerMask
{
	None = 0
}
