/*
 * Groups Inspector settings for combat debugging: enemy display toggles, enemy unit counts,
 * assault counts and power values, space unit counts, and lock toggles such as holding HP or
 * adding star fuel. It also keeps a target position and two GameObject references. Start, Update,
 * OnGUI and every helper that takes a PlanetFactory or an enemy system contain no statements, so
 * calling any of them, in any order, changes no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCombatDetails : MonoBehaviour
{
    public GUISkin gskin;
    public bool showEnemyStatUI;
    public bool showEnemyHatred;
    public bool showMechaHatred;
    public bool playerSailingDndMode;
    /// <summary>
    /// Header only groups the fields below it under a caption in the Inspector and has no runtime
    /// effect; the same holds for the later Header attributes.
    /// </summary>
    [Header("敌人单位数量统计")]
    public int relayCount;
    public int sailingRelayCount;
    public int activeUnitCount;
    public int missileCount;
    [Header("Ctrl+T 发动袭击")]
    public int assaultCount0;
    public int assaultCount1;
    public int assaultAp0;
    public int assaultAp1;
    public float expandRadius;
    public bool activateGuardian;
    [Header("激活太空单位")]
    public int lancerCount;
    public int humpbackCount;
    public int fortressCount;
    public bool assaultLocalPlanet;
    public bool findAssultPos;
    [Header("工具")]
    public bool lockIcarusHp;
    public bool lockBuilidingsHp;
    public bool lockEnemyHp;
    public bool lockEnemyEnergyAndMatter;
    public bool destroyIcarusShild;
    public bool addFuelToStar;
    public Vector3 targetPos;
    public bool markPos;
    public GameObject assultPosGO;
    public GameObject maxHatredPosGO;
    public int _last_frame_input_on_gui;

    /// <summary>
    /// This is a getter-only auto-property, and nothing in this class assigns it, so it keeps the
    /// bool default of false.
    /// </summary>
    public bool active { get; }

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
    }

    public void OtherTest()
    {
    }

    public void FindLancerAssultPos(PlanetFactory factory) {
    }

    public void SetHiveTimeScale(EnemyDFHiveSystem hive) {

    }

    public void SetGroundTimeScale(EnemyDFGroundSystem ground) {

    }

    public void LockIcarusHp()
    {
    }

    public void LockEnemyHp(PlanetFactory factory) {
    }

    public void LockEnemyEnergyAndMatter(PlanetFactory factory)
    {
    }

    public void DestroyIcrusShiled()
    {
    }

    public void AddFuelToArtficialStar(PlanetFactory factory) {
    }

    public void LockBuildingsHp(PlanetFactory factory)
    {
    }
}
