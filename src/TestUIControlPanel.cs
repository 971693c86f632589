/*
 * Unity component with one Inspector toggle and a per-frame Update message.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestUIControlPanel : MonoBehaviour
{
    public bool switchInterstellarCollector;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}
