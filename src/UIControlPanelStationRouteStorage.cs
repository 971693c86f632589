using UnityEngine;

/// <summary>
/// One storage slot shown on a route entry of the station inspector's route view (the pairing of the two stations'
/// items); the route entry keeps a list of them.
/// </summary>
public class UIControlPanelStationRouteStorage : MonoBehaviour
{
}
