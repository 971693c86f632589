/*
 * Shows a resource's icon and count for a world position after a delay, using a shared string
 * builder for the count text and a tick that decides whether it should still be shown.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIResourceTip : ManualBehaviour
{
 public bool willShow
 {
  get
  {
   // True while showTick has not fallen behind the monitor's current update tick; for example,
   // showTick 100 gives true at update tick 100 and false at 101.
   return this.showTick >= PerformanceMonitor.updateTick;
  }
 }

 public static void Show(Vector3 wpos, int resourceId, long count, float delay = 0.6f)
 {
 }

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
 }

 public void SetResource(int _protoId, long _count)
 {
 }

 public override void _OnOpen()
 {
 }

 public override void _OnClose()
 {
 }

 public override void _OnUpdate()
 {
 }

 [SerializeField]
 public RectTransform rectTrans;

 [SerializeField]
 public RectTransform contentGroup;

 [SerializeField]
 public Image resourceIcon;

 [SerializeField]
 public Text countText;

 public StringBuilder tmpsb;

 public Vector3 wpos;

 public long showTick;

 public float delay;

 public float time;

 public Vector2 anchoredPos2;
}
