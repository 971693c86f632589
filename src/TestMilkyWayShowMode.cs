/*
 * Holds a UIMilkyWay reference and an integer show mode, and nothing here limits its range.
 */
using UnityEngine;

public class TestMilkyWayShowMode : MonoBehaviour
{
    public UIMilkyWay milkyWay;
    public int showMode;
}
