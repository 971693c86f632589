/*
 * Declares no methods, only public fields: transforms, numbers and two VectorLF3 offsets, which
 * Unity shows in the Inspector when their types are serializable.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

#pragma warning disable 0219
public class TestShipPath : MonoBehaviour
{
    public Transform planetA;
    public Transform planetB;
    public Transform dockA;
    public Transform dockB;
    public double liftAmount;
    public double t;
    public double dir;
    public double prepareA;
    public double prepareB;
    public double blendLength;

    public VectorLF3 outWOfsAN;
    public VectorLF3 outWOfsBN;
}
