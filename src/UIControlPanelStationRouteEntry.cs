/*
 * Holds the state of one row in a station route view: links to the inspector and view panel, UI
 * parts for icon, names, storage slots, estimated time and two buttons, and the StationRouteResult
 * shown with its station, factory and planet. Only fields are declared.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using CommonAPI;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class UIControlPanelStationRouteEntry : ManualBehaviour
{
    [SerializeField]
    public UIControlPanelStationInspector stationInspector;
    [SerializeField]
    public UIControlPanelStationRouteViewPanel masterViewPanel;
    [SerializeField]
    public RectTransform rectTransform;
    [SerializeField]
    public Image stationIconImage;
    [SerializeField]
    public Text planetNameText;
    [SerializeField]
    public Text stationNameText;
    [SerializeField]
    public RectTransform routeStoragesGroup;
    public List<UIControlPanelStationRouteStorage> routeStorages;

    [SerializeField]
    public Text estimatedTimeText;
    [SerializeField]
    public UIButton focusOnTheLeftPanelButton;
    [SerializeField]
    public UIButton showRouteButton;

    /// <summary>
    /// The match this row displays, carrying target and station ids, planet, route type and squared
    /// distance to the inspector's station.
    /// </summary>
    public StationRouteResult routeResult;
    public StationComponent station;
    public GameData gameData;
    public PlanetFactory factory;
    public PlanetData planet;
    public bool isDisplayPairing;

    //Memory Pool Control
    public bool inUse;
    public int resultIndex;

    public float planetNameTextWidthLimit;
    public float currentPlanetTextWidth;
    public float stationNameTextWidthLimit;
    public TextGenerationSettings planetNameTextSettings;
    public TextGenerationSettings stationNameTextSettings;

    public const int routeStorageInterval = 3;
}
