/*
 * Exposes size, grid, count, column and font-size settings, plus an Arrange Boxes Custom entry in
 * the component's Inspector context menu.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class TestUIBoxes : MonoBehaviour
{
    public int size;

    public int grid;

    public int number;

    public int colNum;

    public int fontSize;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Arrange Boxes Custom")]
    public void CustomBoxes()
    {
    }
}
