/*
 * Holds a sand count panel with a changed-amount text, a tweener and a colour tween with separate
 * from and to colours for positive and negative changes, plus an infinite-sand button. It reacts
 * to pointer enter and exit through Unity's event system interfaces and to application focus, and
 * keeps the last command type and mode along with restart, tween-end and fade-out flags.
 */
using System.Text;
using GALRIDOR;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISandPanel : ManualBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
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

 public override void _OnRegEvent()
 {
 }

 public override void _OnUnregEvent()
 {
 }

 public void _Reset()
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

 public void SetChangedText(long changedCount)
 {
 }

 public void OnForwardToEnding()
 {
 }

 /// <summary>
 /// Unity's event system calls this when the pointer enters this object, as IPointerEnterHandler
 /// requires; OnPointerExit is its pair for leaving.
 /// </summary>
 public void OnPointerEnter(PointerEventData _eventData)
 {
 }

 public void OnPointerExit(PointerEventData _eventData)
 {
 }

 public void OnApplicationFocus(bool focus)
 {
 }

 public void OnInfiniteSandButtonClick(int obj)
 {
 }

 [SerializeField]
 public Text sandCountText;

 [SerializeField]
 public Text countChangedText;

 [SerializeField]
 public Tweener tweener;

 [SerializeField]
 public TweenGraphicColor changedTweenColor;

 [SerializeField]
 public UIButton infiniteSandButton;

 [SerializeField]
 public Color positiveToColor;

 [SerializeField]
 public Color positiveFromColor;

 [SerializeField]
 public Color negativeToColor;

 [SerializeField]
 public Color negativeFromColor;

 public StringBuilder sb1;

 public StringBuilder sb2;

 public Player player;

 public float time;

 public long getCount;

 public ECommand lastCmdType;

 public int lastCmdMode;

 public bool restart;

 public bool tweenerEnded;

 public bool fadeOutCalled;

 /// <summary>
 /// HideInInspector only hides this field from the Inspector; as a public field Unity still
 /// serializes it.
 /// </summary>
 [HideInInspector]
 public bool isPointEnter;

 public bool focusPointEnter;
}
