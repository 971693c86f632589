/*
 * Mirrors the tinder-building values of one hive, chosen by hiveAstroId, in the Inspector. It
 * covers skill points, counts, ids, trigger timing and probability, and matter and energy with
 * their maximums. Start and Update contain no statements, so this class neither fills nor applies
 * these values or the modify flag, which starts false.
 */
using UnityEngine;

public class TestDFTinder : MonoBehaviour
{
    public int hiveAstroId;
    public int ticks;
    public int buildTinderSp;
    public int buildTinderCount;
    public int tinderId;
    public int idleTinderCount;
    public int[] idleTinderIds;
    public bool modify = false;
    public int buildTinderSpMatter;
    public int buildTinderSpEnergy;
    public int buildTinderSpMax;
    public int buildTinderTriggerMinTick;
    public int buildTinderTriggerKeyTick;
    public float buildTinderTriggerProbability;
    public int tinderMatter;
    public int tinderMatterMax;
    public int tinderEnergy;
    public int tinderEnergyMax;

    public void Start()
    {
    }

    public void Update()
    {
    }
}
