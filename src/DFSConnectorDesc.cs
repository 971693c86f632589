/*
 * Inspector component carrying a single vertical flag.
 */
using UnityEngine;

public class DFSConnectorDesc : MonoBehaviour
{
    public bool isVertical;
}
