/*
 * Pairs a Material with a Vector4 stretch value and offers Get Stretch, Set Stretch and Reset Mat
 * as context-menu commands in the Inspector.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestVehiclePart : MonoBehaviour
{

    public Material material;

    public Vector4 stretch;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Get Stretch")]
    public void GetStretch()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Set Stretch")]
    public void SetStretch()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [ContextMenu("Reset Mat")]
    public void ResetMat()
    {
    }
}
