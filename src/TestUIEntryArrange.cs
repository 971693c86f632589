/*
 * Offers an Arrange Entries context-menu command, set up by a gap value and an up toggle.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestUIEntryArrange : MonoBehaviour
{
    public int gap;

    public bool up;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Arrange Entries")]
    public void ArragngeEntries()
    {
    }
}
