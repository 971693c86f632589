/*
 * Counts factory frame begin and end notifications; itemId defaults to 1501. OnEnable and
 * OnDisable register nothing, so the counters move only when other code calls the two handlers.
 */
using UnityEngine;

public class TestCurrentFrameProduction : MonoBehaviour
{
    public int itemId = 1501;
    public GameData gameData;
    public GameLogic gameLogic;
    public long tickCache;

    public int beginFrameCount;
    public int endFrameCount;

    public void OnEnable()
    {

    }

    public void OnDisable()
    {

    }

    /// <summary>
    /// Each call adds one, so after three begins and two ends the counts read 3 and 2.
    /// </summary>
    public void OnFactoryFrameBegin()
    {
        beginFrameCount++;
    }

    public void OnFactoryFrameEnd()
    {
        endFrameCount++;
    }

    /// <summary>
    /// Returns 0 for every item and every tick.
    /// </summary>
    public int GetItemProductedInProductRegister()
    {
        return 0;
    }
}
