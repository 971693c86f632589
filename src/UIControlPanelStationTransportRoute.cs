/*
 * Draws one remote route as a rotated bar from the center station. Each update it picks the
 * highlight material from the window's hover ids, eases its angle toward the station entry's
 * angle, and resizes and rotates its rect. SetData copies the station gid and ship dock index out
 * of the entries, so the hover check compares plain ids. A Newton's-method solver for the distance
 * from a point to a parabola is included as well.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIControlPanelStationTransportRoute : ManualBehaviour
{
  public StationComponent centerStation;
  public UIControlPanelStationTransportRemoteMap.StationData stationData;
  public UIControlPanelStationTransportRemoteMap.ShipData shipData;
  public int stationGid;
  public int shipIndexInCenterStation;
  [SerializeField] public UIControlPanelStationTransportPanel parentPanel;
  [SerializeField] public RectTransform rt;
  [SerializeField] public RawImage routeImage;
  public Material routeRendererMat;

  public float lerpAngle;
  public float lerpRadius;

  public override void _OnCreate()
  {
    
  }

  public override void _OnDestroy()
  {
    
  }

  public override bool _OnInit()
  {
    return true;
  }

  public override void _OnFree()
  {
    FreeData();
  }

  public override void _OnRegEvent()
  {
    
  }

  public override void _OnUnregEvent()
  {
    
  }

  public override void _OnOpen()
  {

  }

  public override void _OnClose()
  {
    _Free();
  }

  public override void _OnUpdate()
  {
    SetHoverHighlight();
    // Closes 15% of the remaining gap each frame: moving from 0 toward 40 reads 6, then 11.1. With
    // no station data the target is 0.
    lerpAngle = Mathf.Lerp(lerpAngle, stationData?.angle ?? 0, 0.15f);
    Render();
  }

  /// <summary>
  /// The center station must be non-null; null entries store id 0.
  /// </summary>
  public void SetData(UIControlPanelStationTransportRemoteMap.StationData _stationData, UIControlPanelStationTransportRemoteMap.ShipData _shipData, StationComponent _centerStation)
  {
    FreeData();
    Assert.NotNull(_centerStation);
    stationData = _stationData;
    shipData = _shipData;
    centerStation = _centerStation;
    stationGid = _stationData?.gid ?? 0;
    shipIndexInCenterStation = _shipData?.indexInCenterStation ?? 0;
    _Open();
  }

  public void FreeData()
  {
    stationGid = 0;
    shipIndexInCenterStation = 0;
    stationData = null;
    shipData = null;
    centerStation = null;
    _Close();
  }

  public void Render()
  {
    // Length is 180 plus 320 per unit of station radius, so radius 0.5 gives 340 by 30. The z
    // rotation is in degrees.
    rt.sizeDelta = new Vector2(320 * (stationData?.radius ?? 0) + 180, 30);
    rt.localRotation = Quaternion.Euler(new Vector3(0, 0, lerpAngle));
  }

  /// <summary>
  /// Treats the curve as y = a·x² + b·x, with a and b taken from the point itself, and starts the
  /// search at x = 50.
  /// </summary>
  public float NearestDistForMousePosToRoute(Vector2 mousePosToCenterStation)
  {
    float x = 0f;

    // 计算 a, b, c
    float a = mousePosToCenterStation.x;
    float b = mousePosToCenterStation.y;
    float c = 0;

    x = NewtonMethod(mousePosToCenterStation.x, mousePosToCenterStation.y, a, b, c, 50f);

    return Mathf.Sqrt(DistanceSquared(x, mousePosToCenterStation.x, mousePosToCenterStation.y, a, b, c));
  }

  public float QuadraticFunction(float x, float a, float b, float c)
  {
    return a * x * x + b * x + c;
  }

  public float DistanceSquared(float x, float px, float py, float a, float b, float c)
  {
    float y = QuadraticFunction(x, a, b, c);
    return (x - px) * (x - px) + (y - py) * (y - py);
  }

  public float DistanceSquaredDerivative(float x, float px, float py, float a, float b, float c)
  {
    return 2 * (x - px) + 2 * (a * x * x + b * x + c - py) * (2 * a * x + b);
  }

  public float DistanceSquaredSecondDerivative(float x, float px, float py, float a, float b, float c)
  {
    return 2 + 2 * (2 * a * x + b) * (2 * a * x + b) + 2 * (a * x * x + b * x + c - py) * (2 * a);
  }

  /// <summary>
  /// Minimises squared distance with Newton steps x − D′/D″ and returns once a step moves less than
  /// tolerance; it throws after maxIterations without that.
  /// </summary>
  public float NewtonMethod(float px, float py, float a, float b, float c, float initialGuess, float tolerance = 1e-6f, int maxIterations = 100)
  {
    float x = initialGuess;
    for (int i = 0; i < maxIterations; i++) {
      float newX = x - DistanceSquaredDerivative(x, px, py, a, b, c) / DistanceSquaredSecondDerivative(x, px, py, a, b, c);
      if (Mathf.Abs(newX - x) < tolerance) {
        return newX;
      }
      x = newX;
    }
    throw new Exception("牛顿迭代维护失败");
  }

  /// <summary>
  /// Uses the highlight material only when center gid, station gid and ship index all match the
  /// window's hover state; otherwise the image has no material.
  /// </summary>
  public void SetHoverHighlight()
  {
    if (parentPanel.controlPanel) {
      routeImage.material = 
        parentPanel.controlPanel.hoveringTransportCenterGid == centerStation.gid && 
        parentPanel.controlPanel.hoveringTransportRouteStationGid == stationGid && 
        parentPanel.controlPanel.hoveringTransportRouteShipIdx == shipIndexInCenterStation 
        ? routeRendererMat : null;
    }
  }
}
