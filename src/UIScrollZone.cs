/*
 * Tracks scroll zones as a static list of rect transform and camera pairs shared by all instances,
 * and inScroll is true whenever that list holds at least one zone.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScrollZone : MonoBehaviour
{
 public void OnEnable()
 {
 }

 public void OnDisable()
 {
 }

 public static bool inScroll
 {
  get
  {
   return UIScrollZone.allScrollTrans.Count > 0;
  }
 }

 public static List<UIScrollZone.Zone> allScrollTrans;

 public RectTransform trans;

 public Camera cam;

 public struct Zone
 {
  public Zone(RectTransform _trans, Camera _cam)
  {
   this.trans = _trans;
   this.cam = _cam;
  }

  public RectTransform trans;

  public Camera cam;
 }
}
