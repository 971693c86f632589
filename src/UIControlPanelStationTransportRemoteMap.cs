/*
 * Builds layout data for the remote transport map from a center station's ship docks. Each dock's
 * partner station is grouped under an astro: the partner planet when it orbits the center's star,
 * otherwise the partner's star. Calculate fills a three-level tree of astro, station and ship
 * entries, sorts the astros by distance and gives each a ring radius and an angular span. Every
 * level pools its entries in a list with a cursor counting the live ones, so Reset and the Add
 * methods reuse objects, and only Free clears the lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIControlPanelStationTransportRemoteMap
{
  public List<global::ShipData> shipDataSortList;
  public List<AstroData> astroDatas;
  /// <summary>
  /// Counts the live entries at the front of astroDatas; entries past it are stale pooled objects.
  /// </summary>
  public int astroCursor;

  /// <summary>
  /// Bounds for the overall ring size. Calculate interpolates between one pair by astro count,
  /// using the local pair when the galaxy has a single star.
  /// </summary>
  public int MIN_LOCAL_SYSTEM_UI_DIST = 150;
  public int MAX_LOCAL_SYSTEM_UI_DIST = 330;
  public int MIN_GALAXY_UI_DIST = 170;
  public int MAX_GALAXY_UI_DIST = 360;


  public void Free()
  {
    if (astroDatas != null) {
      for (int i = 0; i < astroDatas.Count; i++) {
        astroDatas[i].Free();
      }
      astroDatas.Clear();
    }
  }

  /// <summary>
  /// Creates the list on first use and zeroes every cursor in the tree without discarding entries.
  /// </summary>
  public void Reset()
  {
    astroDatas ??= new List<AstroData>();
    astroCursor = 0;
    for(int i = 0; i < astroDatas.Count; i++) {
      astroDatas[i].Reset();
    }
  }

  /// <summary>
  /// Reuses the pooled entry at the cursor when there is one, otherwise appends a new entry. Either
  /// way, the entry gets the new id and an empty station cursor.
  /// </summary>
  public AstroData AddAstro(int astroId)
  {
    AstroData astroData;
    if (astroCursor < astroDatas.Count) {
      astroData = astroDatas[astroCursor];
    }
    else {
      astroDatas.Add(astroData = new AstroData());
    }
    astroData.astroId = astroId;
    astroData.Reset();
    astroCursor++;
    return astroData;
  }

  public void Calculate(GameData gameData, StationComponent centerStation)
  {
    Reset();
    var planet = centerStation.planetId;
    var galaxy = gameData.galaxy;
    // The hundreds of a planet id give its star, so planet 305 yields star 3.
    var centerStar = planet / 100;
    var centerAstroId = planet;

    // create infos
    for (int i = 0; i < centerStation.shipDockCursor; i++) {
      var docks = centerStation.shipDocks[i];
      var otherGId = docks.otherGId;
      // The partner station is found through the factory at the ship's other astro id, in pool
      // slot otherGId.
      var otherStation = galaxy.astrosFactory[docks.shipData.otherAstroId].transport.stationPool[otherGId];
      AstroData astroData = null;
      StationData stationData = null;
      ShipData shipData;
      // if other planet in this star
      if (otherStation.planetId / 100 == centerStar) {
        // For a partner around the same star, the key is the partner's planet id and the offset
        // runs from planet to planet.
        var otherAstroId = otherStation.planetId;
        for (int j = 0; j < astroCursor; j++) {
          var data = astroDatas[j];
          if (data.astroId == otherAstroId) {
            astroData = data;
            break;
          }
        }
        if (astroData == null) {
          astroData = AddAstro(otherAstroId);
        }
        astroData.astroId = otherAstroId;
        astroData.realOffset = galaxy.PlanetById(otherAstroId).uPosition - galaxy.PlanetById(centerAstroId).uPosition;
        astroData.distance = astroData.realOffset.magnitude;
      }
      else {
        // For a partner around another star, the key rounds down to that star's hundred (planet
        // 712 gives 700). All partners in that system then share one entry, and the offset runs
        // from star to star.
        var otherAstroId = otherStation.planetId / 100 * 100;
        for (int j = 0; j < astroCursor; j++) {
          var data = astroDatas[j];
          if (data.astroId == otherAstroId) {
            astroData = data;
            break;
          }
        }
        if (astroData == null) {
          astroData = AddAstro(otherAstroId);
        }
        astroData.astroId = otherAstroId;
        astroData.realOffset = galaxy.StarById(otherAstroId / 100).uPosition - galaxy.StarById(centerStar).uPosition;
        astroData.distance = astroData.realOffset.magnitude;
      }
      
      // Docks leading to the same partner station share one station entry, and each dock adds a
      // ship entry holding its dock index.
      for (int j = 0; j < astroData.stationCursor; j++) {
        var data = astroData.stationDatas[j];
        if (data.gid == otherGId) {
          stationData = data;
          break;
        }
      }
      if (stationData == null) {
        stationData = astroData.AddStation(otherGId);
      }
      shipData = stationData.AddShip(i);
    }


    // sort 
    for (int i = 0; i < astroCursor; i++) {
      // Swaps any later, nearer entry into position i, which leaves the astros in ascending
      // distance.
      for (int j = i + 1; j < astroCursor; j++) {
        var lhs = astroDatas[i];
        var rhs = astroDatas[j];
        if (SortAstroDatasByDistance(lhs, rhs) > 0) {
          (astroDatas[i], astroDatas[j]) = (rhs, lhs);
        }
      }
    }

    float angle = 0;
    if (galaxy.StarCount > 1) {
      // Mathf.Lerp clamps its factor, so from 64 astros on the size stays at the maximum. Example:
      // 4 astros give floor(170 + 190 × 0.0625) = 181 and an arcLength of 181 / 6 ≈ 30.17, so the
      // nearest astro gets radius 5 × (30.17 + 0.25) ≈ 152.1.
      int currentSystemSize = Mathf.FloorToInt(Mathf.Lerp(MIN_GALAXY_UI_DIST, MAX_GALAXY_UI_DIST, astroCursor / 64.0f));
      float arcLength = currentSystemSize / (astroCursor + 2.0f);
      for (int i = 0; i < astroCursor; i++) {
        var astroData = astroDatas[i];
        astroData.radius = 5 * (arcLength * (1 + i) + 0.25f);
        astroData.beginAngle = angle;
        // Each astro spans 0.4 plus 2 per extra station, and the next astro starts where it ends:
        // one station spans 0.4, three span 4.4.
        astroData.endAngle = angle + (astroData.stationCursor - 1) * 2 + 0.4f;
        astroData.angle = astroData.beginAngle;
        angle += (astroData.stationCursor - 1) * 2 + 0.4f;
      }
    }
    else {
      // The single-star case uses wider factors. 4 astros give a size of 161, an arcLength of
      // about 26.83 and a nearest radius of about 270.8, and spans grow by 10 per extra station.
      int currentSystemSize = Mathf.FloorToInt(Mathf.Lerp(MIN_LOCAL_SYSTEM_UI_DIST, MAX_LOCAL_SYSTEM_UI_DIST, astroCursor / 64.0f));
      float arcLength = currentSystemSize / (astroCursor + 2.0f);
      for (int i = 0; i < astroCursor; i++) {
        var astroData = astroDatas[i];
        astroData.radius = 10 * (arcLength * (1 + i) + 0.25f);
        astroData.beginAngle = angle;
        astroData.endAngle = angle + (astroData.stationCursor - 1) * 10 + 0.4f;
        astroData.angle = astroData.beginAngle;
        angle += (astroData.stationCursor - 1) * 10 + 0.4f;
      }
    }
    // After sorting, the nearest astro sits at the center with zero offset and zero distance.
    if (astroCursor > 0) {
      astroDatas[0].realOffset = new VectorLF3(0, 0, 0);
      astroDatas[0].distance = 0;
    }
  }

  public int SortStationShipDatasByIndex(global::ShipData lhs, global::ShipData rhs)
  {
    return lhs.indexInCenterStation.CompareTo(rhs.indexInCenterStation);
  }

  public int SortAstroDatasByDistance(AstroData lhs, AstroData rhs)
  {
    return lhs.distance.CompareTo(rhs.distance);
  }

  public int SortAstroDatasByAngle(AstroData lhs, AstroData rhs)
  {
    return lhs.angle.CompareTo(rhs.angle);
  }

  /// <summary>
  /// Arc length over radius gives radians, and the factor converts them to degrees, so an arc of 10
  /// at radius 100 gives about 5.73.
  /// </summary>
  public float CalculateAngleWithArcLength(float arcLength, float radius)
  {
    return arcLength * 57.29578f / radius;
  }

  public class AstroData
  {
    public int astroId;
    public List<StationData> stationDatas;
    public int stationCursor;
    public VectorLF3 realOffset;
    public double distance;
    public float radius;
    public float beginAngle;
    public float endAngle;
    public float angle;

    public void Free()
    {
      if (stationDatas != null) {
        for (int i = 0; i < stationDatas.Count; i++) {
          stationDatas[i].Free();
        }
        stationDatas.Clear();
      }
    }

    public void Reset()
    {
      stationCursor = 0;
      if (stationDatas != null) {
        for (int i = 0; i < stationDatas.Count; i++) {
          stationDatas[i].Reset();
        }
      }
    }

    public StationData AddStation(int gid)
    {
      stationDatas ??= new List<StationData>();
      StationData stationData;
      if (stationCursor < stationDatas.Count) {
        stationData = stationDatas[stationCursor];
      }
      else {
        stationDatas.Add(stationData = new StationData());
      }
      stationData.gid = gid;
      stationData.Reset();
      stationCursor++;
      return stationData;
    }

    /// <summary>
    /// Starts a new station entry for gid rather than looking for an existing one.
    /// </summary>
    public ShipData AddShip(int gid, int indexInCenterStation)
    {
      return AddStation(gid).AddShip(indexInCenterStation);
    }
  }

  public class StationData
  {
    public int gid;
    public List<ShipData> shipDatas;
    public int shipCursor;
    public float radius;
    public float angle;

    public void Free()
    {
      if (shipDatas != null) {
        for (int i = 0; i < shipDatas.Count; i++) {
          shipDatas[i].Free();
        }
        shipDatas.Clear();
      }
    }

    public void Reset()
    {
      shipCursor = 0;
      if (shipDatas != null) {
        for (int i = 0; i < shipDatas.Count; i++) {
          shipDatas[i].Reset();
        }
      }
    }

    /// <summary>
    /// Pooled like the other levels: reuses the entry at shipCursor or appends one, then advances
    /// the cursor.
    /// </summary>
    public ShipData AddShip(int indexInCenterStation)
    {
      shipDatas ??= new List<ShipData>();
      ShipData shipData;
      if (shipCursor < shipDatas.Count) {
        shipData = shipDatas[shipCursor];
      }
      else {
        shipDatas.Add(shipData = new ShipData());
      }
      shipData.indexInCenterStation = indexInCenterStation;
      shipData.Reset();
      shipCursor++;
      return shipData;
    }
  }

  public class ShipData
  {
    public int indexInCenterStation;
    public double distance;
    public float progress;

    public void Free()
    {

    }

    public void Reset()
    {

    }
  }
}
