/*
 * Holds one search-result row: its button, its name text, a link back to the route panel and
 * realName.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStationRouteSearchEntry : ManualBehaviour
{
    [SerializeField]
    public UIStationRoutePanel routePanel;
    [SerializeField]
    public RectTransform rt;
    [SerializeField]
    public UIButton btn;
    [SerializeField]
    public Text searchNameText;
    public string realName;
}
