/*
 * Holds one Color. ExecuteInEditMode makes Unity run this component's messages in edit mode as
 * well as in Play Mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TestModifyMaterialColor : MonoBehaviour
{
    public Color color;
}
