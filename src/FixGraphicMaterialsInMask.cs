/*
 * Holds a serialized array of UI Graphic components set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixGraphicMaterialsInMask : MonoBehaviour
{
    [SerializeField]
    public Graphic[] graphics;
}
