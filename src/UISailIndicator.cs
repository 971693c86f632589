/*
 * Holds a late-updated, text-mesh readout for sailing toward a target, with texts for the target,
 * distance, arrival time, bias and yaw and pitch with signs. It also keeps references to the game,
 * player, navigation, galaxy, space sector and camera, a warp board position and rotation, the
 * destination name, target ids and a frame counter.
 */
using UnityEngine;

public class UISailIndicator : ManualBehaviour
{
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

 public void DetermineVisible()
 {
 }

 public override void _OnLateUpdate()
 {
 }

 [SerializeField]
 public UIGame uiGame;

 [SerializeField]
 public Transform trans;

 [SerializeField]
 public GameObject group;

 [SerializeField]
 public TextMesh targetText;

 [SerializeField]
 public TextMesh distText;

 [SerializeField]
 public TextMesh etaText;

 [SerializeField]
 public TextMesh biasText;

 [SerializeField]
 public TextMesh yawText;

 [SerializeField]
 public TextMesh yawSignText;

 [SerializeField]
 public TextMesh pitchText;

 [SerializeField]
 public TextMesh pitchSignText;

 public GameData gameData;

 public Player player;

 public PlayerNavigation nav;

 public GalaxyData galaxy;

 public SpaceSector sector;

 public Transform camTrans;

 public Vector3 warpBoardPos;

 public Vector3 warpBoardRot;

 public string destName;

 public int astroId;

 public int msgId;

 public int enemyId;

 public int frame;
}
