/*
 * A Unity MonoBehaviour component that declares no members or behaviour.
 */
using UnityEngine;

public class BehindCamera : MonoBehaviour
{
}
