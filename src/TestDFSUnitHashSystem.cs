/*
 * Holds a static instance slot and a DFSDynamicHashSystem reference. Awake and FixedUpdate run no
 * code, so neither is assigned here.
 */
using UnityEngine;

public class TestDFSUnitHashSystem : MonoBehaviour
{
    public static TestDFSUnitHashSystem instance;
    public DFSDynamicHashSystem hashSystem;

    public void Awake()
    {
    }

    public void FixedUpdate()
    {
    }
}
