using UnityEngine;

/// <summary>
/// The radar map panel that holds the radar map's guide entries (their parent); the entries read none of its members.
/// </summary>
public class UIZS_RadarMap : MonoBehaviour
{
}
