using UnityEngine;

public class UIBroadcastWarningEntry : MonoBehaviour
{
}
