/*
 * Shows one ejector of the local factory, mirrors the storage behind its serving box in a storage
 * grid, and edits its turbo, automatic orbit and orbit target. Setting ejectorId binds the grid to
 * the serving box's storage through OnServingBoxChange, and FreeServingBox writes that storage
 * back through AlterServingStorageContent and unbinds it on close, free and destroy. _OnOpen
 * fetches the factory, its systems and the local star's swarm; orbit picking and planet apply
 * return early while there is no swarm. The orbit picker hands its choice back to OnSetOrbit.
 */
using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;



public class UIEjectorWindow : ManualBehaviour
{
    [SerializeField] public RectTransform windowTrans;
    [SerializeField] public Text titleText;
    [SerializeField] public Image powerIcon;
    [SerializeField] public Text powerText;
    [SerializeField] public Text stateText;

    [SerializeField] public Text valueText1;
    [SerializeField] public Text valueText2;
    [SerializeField] public Text valueText3;
    [SerializeField] public Text valueText4;
    [SerializeField] public Text valueText5;
    [SerializeField] public Text valueText6;

    [SerializeField] public RectTransform servingGroup;
    [SerializeField] public UIStorageGrid servingBox;
    [SerializeField] public Image chargeFg;
    [SerializeField] public UIOrbitPicker orbitPicker;
    [SerializeField] public UISwitch boostSwitch;
    [SerializeField] public UISwitch autoOrbitSwitch;
    [SerializeField] public UIButton applyPlanetBtn;

    [Header("Colors & Settings")]
    [SerializeField] public Color powerNormalColor;
    [SerializeField] public Color powerLowColor;
    [SerializeField] public Color powerNormalIconColor;
    [SerializeField] public Color powerLowIconColor;
    [SerializeField] public Color powerOffColor;
    [SerializeField] public Color idleColor;
    [SerializeField] public Color workNormalColor;
    [SerializeField] public Color workStoppedColor;
    [SerializeField] public Color chargeColor;
    [SerializeField] public Color coldColor;

    /// <summary>
    /// Backing field; the ejectorId setter also rebinds the serving box.
    /// </summary>
    public int _ejectorId;
    public PlanetFactory factory;
    public FactorySystem factorySystem;
    public PowerSystem powerSystem;
    public Player player;
    public DysonSwarm dysonSwarm;
    /// <summary>
    /// Storage of the ejector's serving box as shown in the grid; null while none is bound, which
    /// makes SyncServingStorage skip.
    /// </summary>
    public StorageComponent servingStorage;

    public StringBuilder powerServedSB;

    public int ejectorId
    {
        get { return _ejectorId; }
        set
        {
            _ejectorId = value;
            OnEjectorIdChange();
        }
    }

    public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
        // Destroy, free and close each flush the grid's storage to the ejector before unbinding.
        FreeServingBox();
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        FreeServingBox();
    }

    public override void _OnRegEvent()
    {
        // The manual serving content event calls OnManualServingContentChange, which writes the
        // storage back and rebinds.
        EventSystem.RegEventAndCall(EEvent.OnFactoryManualServingContentChange, OnManualServingContentChange);

        EventSystem.AddUIButtonClickListener(boostSwitch, OnClickBoostSwitchButton);
        EventSystem.AddUIButtonClickListener(autoOrbitSwitch, OnClickAutoOrbitSwitchButton);
        EventSystem.AddUIButtonClickListener(applyPlanetBtn, OnApplyPlanetButtonClick);
    }

    public override void _OnUnregEvent()
    {
        EventSystem.UnregEventHandler(EEvent.OnFactoryManualServingContentChange, OnManualServingContentChange);

        EventSystem.RemoveUIButtonClickListener(boostSwitch, OnClickBoostSwitchButton);
        EventSystem.RemoveUIButtonClickListener(autoOrbitSwitch, OnClickAutoOrbitSwitchButton);
        EventSystem.RemoveUIButtonClickListener(applyPlanetBtn, OnApplyPlanetButtonClick);
    }

    public override void _OnOpen()
    {
        factory = GameMain.data.localPlanet.factory;
        factorySystem = factory.factorySystem;
        powerSystem = factory.powerSystem;
        player = GameMain.data.mainPlayer;
        // The swarm is looked up on open and again before applying a planet.
        CheckDysonSphereValid();
    }

    public override void _OnClose()
    {
        FreeServingBox();
    }

    public void OnEjectorIdChange()
    {
        // Id 0 leaves the current grid binding untouched.
        if (ejectorId == 0)
        {
            return;
        }
        OnServingBoxChange();
    }

    public void FreeServingBox()
    {
        if (servingBox == null)
        {
            return;
        }
        // if the content is changed, sync to ejector
        SyncServingStorage();
        // The sync has to run first; once servingStorage is null nothing is left to write back.
        servingBox.gridCount = 0;
        servingStorage = null;
    }

    public void SyncServingStorage()
    {
        if (servingStorage != null)
        {
            EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
            // Asserts the pool entry is live before its box receives the storage.
            Assert.Positive(ejector.id);
            factory.AlterServingStorageContent(ejector.servingBoxId, servingStorage);
        }
    }

    public void OnManualServingContentChange()
    {
        if (ejectorId != 0)
        {
            EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
            // Ejectors without a serving box ignore the event.
            if (ejector.servingBoxId == 0)
            {
                return;
            }
            // The grid's storage is written back, the grid emptied and the binding rebuilt from
            // the pool.
            factory.AlterServingStorageContent(ejector.servingBoxId, servingStorage);
            servingBox.gridCount = 0;
            OnEjectorIdChange();
        }
    }

    public void OnServingBoxChange()
    {
        int servingBoxId = factory.factorySystem.ejectorPool[ejectorId].servingBoxId;
        // No box, or a box without storage, unbinds the grid.
        if ((servingBoxId == 0))
        {
            if (servingBox != null)
            {
                servingBox.gridCount = 0;
                servingStorage = null;
            }
            return;
        }
        int num = factory.factoryStorage.boxPool[servingBoxId].storageId;
        if (num == 0)
        {
            if (servingBox != null)
            {
                servingBox.gridCount = 0;
                servingStorage = null;
            }
            return;
        }
        // Binding the same storage again is skipped.
        if (servingBox != null && servingBox.store == factory.factoryStorage.storagePool[num])
        {
            return;
        }
        // The grid shows as many cells as the box's capacity and links to the player's package.
        servingBox.gridCount = factory.factoryStorage.boxPool[servingBoxId].capacity;
        servingStorage = factory.factoryStorage.storagePool[num];
        servingBox.SetStorage(servingStorage, player.package, false);
    }

    public void OnClickBoostSwitchButton(int obj)
    {
        EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
        // Switch value 1 turns turbo on, any other value turns it off.
        ejector.turbo = obj == 1;
    }

    public void OnClickAutoOrbitSwitchButton(int obj)
    {
        EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
        // Turning automatic orbit on also opens the orbit picker.
        if (obj == 1)
        {
            ejector.autoOrbit = true;
            OnEditOrbitClick();
        }
        else
        {
            ejector.autoOrbit = false;
        }
    }

    // 应用星球
    public void OnApplyPlanetButtonClick(int obj)
    {
        // Looks the swarm up again; without a swarm, or with no planet id on the ejector, nothing
        // changes.
        CheckDysonSphereValid();
        if (dysonSwarm == null)
            return;
        EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
        if (ejector.planetId == 0)
            return;
        // vector runs from the star to this planet and num is that distance.
        Vector3 vector = factory.planet.uPosition - dysonSwarm.starData.uPosition;
        float num = vector.magnitude;
        double num2 = Maths.SphericalRadiusOnQuadGrid((ejector.localOrbitRotation * ejector.pivotPos).normalized, ejector.orbitLongitude, ejector.localPlanetPos.normalized, MathF.Asin((float)ejector.localDirect.y));
        ejector.localDirect = (VectorLF3)(Quaternion.Inverse(ejector.localOrbitRotation) * vector.normalized);
        float num3 = 0f;
        Node endNode = dysonSwarm.GetOrbit(ejector.orbitId).endNode;
        // The scan starts at index 1 and stops at the first entry not below the distance minus
        // 2000.
        for (int i = 1; i < endNode.cout; i++)
        {
            float num4 = endNode.data[i];
            if (num4 >= num - 2000f)
            {
                num3 = num4;
                break;
            }
        }
        ejector.planetId = factory.planet.id;
        ejector.railOrbitRotation = ejector.orbitRotation;
        ejector.railPlanetPos = vector + (factory.planet.uPosition - dysonSwarm.starData.uPosition) * 0.1f;
        // num5 = -ln(1 - num2) / 2 + num2, so num2 = 0.5 gives about 0.347 + 0.5 = 0.847.
        double num5 = -Math.Log(1.0 - num2) / 2.0 + num2;
        ejector.orbitLongitude = num5;
        Quaternion q = dysonSwarm.QN((float)num5);
        Vector3 v = new Vector3(0, 0, 0);
        Vector3 vector2 = v + new Vector3(-OrbitGizmo.model.bounds.center.x, 0, 0);
        ejector.pivotPos = ejector.localOrbitRotation.normalized * vector2;
        Vector3 vector3 = q.normalized * vector2;
        VectorLF3 vectorLF = ejector.orbitRotation * ejector.railPlanetPos;
        Vector3 vector4 = -vector + ejector.railPlanetPos.normalized * 3.5f;
        // Two vectors are packed as quaternions with w 0, and q2 = vtr × inverse(vtl) satisfies q2
        // × vtl = vtr; q2 is applied on top of orbitRotation.
        Quaternion vtl = new Quaternion((float)vectorLF.x, (float)vectorLF.y, (float)vectorLF.z, 0);
        ejector.railPlanetPos = dysonSwarm.starData.uPosition - factory.planet.uPosition + vector4;
        vectorLF = ejector.orbitRotation * ejector.railPlanetPos - vector3;
        Quaternion vtr = new Quaternion((float)vectorLF.x, (float)vectorLF.y, (float)vectorLF.z, 0);
        Quaternion q2 = vtr * Quaternion.Inverse(vtl);
        ejector.railOrbitRotation = q2 * ejector.orbitRotation;
        Rail rail = ejector.rail;
        rail.yaw.v1 = Quaternion.Inverse(ejector.railOrbitRotation) * Asm.LookRotation((VectorLF3)(ejector.railOrbitRotation * ejector.railPlanetPos), rail.v1);
        // The rail's yaw is rebuilt in rail space and its alpha reset, then the picker opens on
        // the new setup.
        rail.alpha = 0f;
        OnEditOrbitClick();
    }

    public override void _OnUpdate()
    {
        if (ejectorId == 0)
        {
            return;
        }
    }

    // 设置轨道
    public void OnEditOrbitClick()
    {
        // Without a swarm the picker is not opened.
        if (dysonSwarm == null)
        {
            return;
        }
        EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
        orbitPicker.SetOrbitPicker(dysonSwarm, ejector.railOrbitRotation, ejector.pivotPos, ejector.orbitId, OnSetOrbit);
    }

    // 设定轨道 根据轨道id设定
    public void OnSetOrbit(int orbitId)
    {
        EjectorComponent ejector = factory.factorySystem.ejectorPool[ejectorId];
        // Any id is applied, but only a positive one shows a confirmation naming the planet and
        // the orbit; the picker is then marked closed.
        ejector.SetOrbit(orbitId);
        if (orbitId > 0)
        {
            var orbit = dysonSwarm.GetOrbit(orbitId);
            UIMessageBox.Show("轨道交会设定成功".Translate(), "轨道交会设定成功提示".Translate(factory.planet.displayName, orbit.displayName), "确定".Translate(), 2);
        }
        orbitPicker.isOpened = false;
    }

    // The swarm is that of the local star's sphere, none where the star has no sphere.
    public void CheckDysonSphereValid()
    {
        StarData star = GameMain.localStar;
        DysonSphere sphere = (star != null) ? star.dysonSphere : null;
        dysonSwarm = (sphere != null) ? sphere.swarm : null;
    }
}
