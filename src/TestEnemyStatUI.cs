/*
 * Keeps lists of enemy bases, hives, stars and mixed objects, plus the local star and the loaded
 * factory. FixedUpdate, OnGUI and ObjectGUI run no statements.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestEnemyStatUI : MonoBehaviour
{
    public List<DFGBaseComponent> bases;
    public List<EnemyDFHiveSystem> hives;
    public List<StarData> stars;
    public List<object> objs;
    public StarData localStar;
    public PlanetFactory localLoadedFactory;

    public void FixedUpdate()
    {
    }

    /// <summary>
    /// Reports every pair as equal, so a List.Sort using it gives no order, and because that sort
    /// is unstable the element order is not preserved either.
    /// </summary>
    public static int SortObjects(object l, object r)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any object, null included.
    /// </summary>
    public static float UrgentValue(object obj)
    {
        return 0;
    }

    public void ObjectGUI(object obj)
    {
    }

    public void OnGUI()
    {
    }
}
