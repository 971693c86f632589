/*
 * Unity component with no fields that defines only the Start and Update messages.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestVehicleMat : MonoBehaviour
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
