/*
 * Holds a tip with an icon, text and arrow that can follow the cursor at an offset, drawn through
 * a canvas camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScifiTip : ManualBehaviour
{
 public void SetText(string text)
 {
  // The string is written to the Text as given, and nothing else on the tip changes.
  this.tipText.text = text;
 }

 public override void _OnCreate()
 {
 }

 public override void _OnOpen()
 {
 }

 public override void _OnClose()
 {
 }

 public override void _OnLateUpdate()
 {
 }

 [SerializeField]
 public RectTransform rectTrans;

 [SerializeField]
 public Image iconImage;

 [SerializeField]
 public Text tipText;

 [SerializeField]
 public Image arrowImage;

 public bool followCursor;

 public Vector2 offset;

 public Camera canvasCamera;
}
