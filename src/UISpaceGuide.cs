/*
 * Holds the overlay's state: a serialized root rect and entry prefab, an entry pool with an opened
 * count, and game, camera, galaxy and renderer references that Unity does not serialize. It also
 * keeps hover indices for stars, planets, hives and messages, a relative position and rotation,
 * and distance arrays for ships and carriers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UISpaceGuide : ManualBehaviour
{
    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public UISpaceGuideEntry entryPrefab;

    /// <summary>
    /// entryPool and entryOpenedCount carry no attribute, but Unity serializes public fields, so a
    /// pool filled in the editor is saved with the scene.
    /// </summary>
    public List<UISpaceGuideEntry> entryPool;

    public int entryOpenedCount;

    [NonSerialized]
    public UIGame uiGame;

    [NonSerialized]
    public GameData gameData;

    [NonSerialized]
    public GameHistoryData history;

    [NonSerialized]
    public Player player;

    [NonSerialized]
    public Camera gameCamera;

    [NonSerialized]
    public AstroData[] astroPoses;

    [NonSerialized]
    public GalaxyData galaxy;

    [NonSerialized]
    public SpaceSector sector;

    [NonSerialized]
    public LogisticShipRenderer shipRenderer;

    [NonSerialized]
    public DFCarrierRenderer dfCarrierRenderer;

    [NonSerialized]
    public int mouseInStar;

    [NonSerialized]
    public int mouseInPlanet;

    [NonSerialized]
    public int mouseInHive;

    [NonSerialized]
    public int mouseInMessage;

    public VectorLF3 relPos;

    public Quaternion relRot;

    public const int kMaxObjectCnt = 1024;

    public float[] shipDistArray;

    public float[] dfCarrierDistArray;
}
