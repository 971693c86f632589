/*
 * Maps integer keys to count-and-capacity pairs; the dictionary stays null until something assigns
 * it.
 */
using System.Collections.Generic;

public class ItemBundleCapacity
{
    public Dictionary<int, CountCapacity> items;
}
