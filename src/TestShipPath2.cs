/*
 * Holds planet and dock transforms and a lift amount. It also holds three maximum speeds as
 * doubles, plus an int dir, the current dock, a dock time and a stage.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestShipPath2 : MonoBehaviour
{
    public Transform planetA;
    public Transform planetB;
    public Transform dockA;
    public Transform dockB;
    public double liftAmount;

    public double maxSpeedSpace;
    public double maxSpeedOrbit;
    public double maxSpeedDock;

    public int dir;
    public Transform currDock;
    public double dockTime;
    /// <summary>
    /// stage starts at 0 and the current dock starts unset.
    /// </summary>
    public int stage = 0;
}
