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

    // The stars the guide lists lie within this distance of the player.
    public const double kNearStarDistance = 10.0 * GalaxyData.LY;

    public override bool _OnInit()
    {
        this.uiGame = UIRoot.instance.uiGame;
        this.gameData = this.data as GameData;
        this.history = this.gameData.history;
        this.player = this.gameData.mainPlayer;
        this.galaxy = this.gameData.galaxy;
        this.sector = this.gameData.spaceSector;
        this.astroPoses = this.galaxy.astrosFactory;
        this.gameCamera = GameCamera.main;
        this.shipRenderer = new LogisticShipRenderer(this.gameData);
        this.shipDistArray = new float[UISpaceGuide.kMaxObjectCnt];
        this.dfCarrierDistArray = new float[UISpaceGuide.kMaxObjectCnt];
        this.mouseInStar = this.mouseInPlanet = this.mouseInHive = this.mouseInMessage = 0;
        foreach (UISpaceGuideEntry entry in this.entryPool)
        {
            entry._Init(this.gameData);
        }
        return true;
    }

    public override void _OnFree()
    {
        this.gameData = null;
        this.history = null;
        this.player = null;
        this.galaxy = null;
        this.sector = null;
        this.astroPoses = null;
        this.shipRenderer = null;
        foreach (UISpaceGuideEntry entry in this.entryPool)
        {
            entry._Free();
        }
    }

    public override void _OnClose()
    {
        this.entryOpenedCount = 0;
        this.CloseUnusedEntries();
    }

    // Each frame the guide lists what is near the player: the stars within kNearStarDistance, the planets of the
    // local star and its hives, and the logistic ships that fly to or from a planet of the local star (up to kMaxObjectCnt).
    public override void _OnUpdate()
    {
        this.relPos = this.player.uPosition;
        this.relRot = this.player.uRotation;
        this.entryOpenedCount = 0;
        StarData localStar = this.gameData.localStar;
        for (int i = 0; i < this.galaxy.starCount; i++)
        {
            StarData star = this.galaxy.stars[i];
            if ((star.uPosition - this.relPos).magnitude <= UISpaceGuide.kNearStarDistance)
            {
                this.OpenEntry(ESpaceGuideType.Star, star.id, star.uPosition, star.radius);
            }
        }
        if (localStar != null)
        {
            for (int i = 0; i < localStar.planetCount; i++)
            {
                PlanetData planet = localStar.planets[i];
                this.OpenEntry(ESpaceGuideType.Planet, planet.id, planet.uPosition, planet.realRadius);
            }
            // And the hives of the local star.
            for (int i = 0; i < this.sector.dfHives.Length; i++)
            {
                EnemyDFHiveSystem hive = this.sector.dfHives[i];
                if (hive != null && hive.starData == localStar)
                {
                    this.OpenEntry(ESpaceGuideType.DFHive, i, hive.uPos, 0f);
                }
            }
        }
        this.shipRenderer.Update();
        for (int i = 0; i < this.shipRenderer.shipCount && i < UISpaceGuide.kMaxObjectCnt; i++)
        {
            ref ShipData ship = ref this.shipRenderer.shipsArr[i];
            this.shipDistArray[i] = (float)(ship.uPos - this.relPos).magnitude;
            PlanetData planetA = this.galaxy.PlanetById(ship.planetA);
            PlanetData planetB = this.galaxy.PlanetById(ship.planetB);
            if (localStar != null && ((planetA != null && planetA.star == localStar) || (planetB != null && planetB.star == localStar)))
            {
                this.OpenEntry(ESpaceGuideType.Ship, i, ship.uPos, 0f);
            }
        }
        this.CloseUnusedEntries();
    }

    // The next entry of the pool (a new one from the prefab when all are in use) shows the object.
    public void OpenEntry(ESpaceGuideType type, int objId, VectorLF3 uPos, float radius)
    {
        if (this.entryOpenedCount == this.entryPool.Count)
        {
            UISpaceGuideEntry newEntry = UnityEngine.Object.Instantiate<UISpaceGuideEntry>(this.entryPrefab, this.rectTrans);
            newEntry.parent = this;
            newEntry._Create();
            newEntry._Init(this.gameData);
            this.entryPool.Add(newEntry);
        }
        UISpaceGuideEntry entry = this.entryPool[this.entryOpenedCount++];
        entry.Set(type, objId, (Vector3)(uPos - this.relPos), radius);
        entry._Open();
    }

    public void CloseUnusedEntries()
    {
        for (int i = this.entryOpenedCount; i < this.entryPool.Count; i++)
        {
            this.entryPool[i]._Close();
        }
    }
}
