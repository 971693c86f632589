/*
 * Holds a tip that shows an item name with a gained number and a total, animated by several
 * tweeners, including a colour tween with positive and negative colour pairs and a size tween that
 * works from an original size.
 */
using System;
using System.Text;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public class UISandUpTip : ManualBehaviour
{
 public void _Reset()
 {
 }

 public override bool _OnInit()
 {
  return true;
 }

 public override void _OnFree()
 {
 }

 /// <summary>
 /// Takes the gained, previous and total counts as longs, matching getCount, prevCount and
 /// totalCount, plus a restart flag.
 /// </summary>
 public void SetData(long _getCnt, long _prevCnt, long _totalCnt, bool restart)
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

 public RectTransform trans;

 [SerializeField]
 public Text itemNameText;

 [SerializeField]
 public Text getNumText;

 [SerializeField]
 public Text totalNumText;

 public Tweener[] tweeners;

 [SerializeField]
 public TweenGraphicColor changedTweenColor;

 [SerializeField]
 public TweenSizeDelta sizeTween;

 [SerializeField]
 public Color positiveToColor;

 [SerializeField]
 public Color positiveFromColor;

 [SerializeField]
 public Color negativeToColor;

 [SerializeField]
 public Color negativeFromColor;

 public long getCount;

 public long prevCount;

 public long totalCount;

 /// <summary>
 /// A double, unlike the long counts, so it can hold values between whole numbers.
 /// </summary>
 public double displayCount;

 public float time;

 public Vector2 oriSize;

 public StringBuilder sb1;

 /// <summary>
 /// NonSerialized stops Unity from serializing this flag, so it is not shown in the Inspector or
 /// saved with the object.
 /// </summary>
 [NonSerialized]
 public bool fadeOutCalled;

 public bool inOperation;
}
