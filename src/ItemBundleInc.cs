/*
 * Maps integer keys to CountInc values; the dictionary stays null until something assigns it.
 */
using System.Collections.Generic;

public class ItemBundleInc
{
    public Dictionary<int, CountInc> items;
}
