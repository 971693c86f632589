/*
 * The gizmo that draws a supply/demand pairing line between two logistics stations; the test
 * holder and the player's control gizmos keep it as a prefab reference.
 */
using System;
using UnityEngine;

public class LogisticsPairGizmo : MonoBehaviour
{
}
