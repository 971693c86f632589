/*
 * Holds the scene references and data for one row of a station route list. These are the other
 * station, its distance, name and distance texts, storage icons, a delete button and group labels.
 * The class declares fields but no methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStationRouteEntry : ManualBehaviour
{
    public List<Text> groups;
    [SerializeField]
    public UIStationRoutePanel stationRoutePanel;
    [SerializeField]
    public RectTransform rt;
    [SerializeField]
    public Text nameText;
    [SerializeField]
    public Text distanceText;
    [SerializeField]
    public Image[] storageItemIcons;
    [SerializeField]
    public GameObject groupDescGo;
    [SerializeField]
    public UIButton deleteBtn;
    [SerializeField]
    public Text groupPrefab;
    [SerializeField]
    public Sprite fullTransparentSprite;
    public GameData gameData;
    public StationComponent otherStation;
    public double distance;
}
