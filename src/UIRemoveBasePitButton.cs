/*
 * Holds a button with its layout transforms, the game data, factory and player it works with, and
 * state for one base pit ruin: its id, a point count, sand costs and gains for reform circles, and
 * four flags for kills completed and for enough foundation and sand.
 */
using UnityEngine;

public class UIRemoveBasePitButton : ManualBehaviour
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

 public override void _OnOpen()
 {
 }

 public override void _OnClose()
 {
 }

 public override void _OnRegEvent()
 {
 }

 public override void _OnUnregEvent()
 {
 }

 public override void _OnUpdate()
 {
 }

 public void SetLocalFactory(PlanetFactory localFactory)
 {
 }

 public void OnRemoveButtonClick(int obj)
 {
 }

 [SerializeField]
 public RectTransform rt;

 [SerializeField]
 public RectTransform btnRt;

 [SerializeField]
 public UIButton btn;

 public GameData gameData;

 public PlanetFactory factory;

 public Player player;

 public int basePitRuinId;

 public int pointCount;

 public int reformCircleCostSand;

 public int reformCircleGetSand;

 public bool buildKillCompleted;

 public bool unitKillCompleted;

 public bool foundationEnough;

 public bool sandEnough;
}
