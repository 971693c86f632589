/*
 * A serializable record of a core index, an int pflevel and the indices of its logical processors.
 */
using System;

[Serializable]
public class CpuPhysicalCore
{
    public int index;

    public int pflevel;

    public int[] logicalProcessors;
}
