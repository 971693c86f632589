/*
 * Unity component that defines only the Start and Update messages.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestUIEntry : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
    }
}
