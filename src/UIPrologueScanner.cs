/*
 * Holds references and state for a prologue scan overlay. The scan group has a line, a trail,
 * title dots and a lattice background, and the base group has a box, a label and a signal image;
 * there are also arrays of tiny and turret markers. Game-side references (game data, planet
 * factory, ground enemy system, guide mission, a close-up base component) sit beside an audio
 * handle, a scan direction and a current and target scan group size.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPrologueScanner : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;
	[SerializeField]
	public RectTransform scanTrans;
	[SerializeField]
	public CanvasGroup scanCanvas;
	[SerializeField]
	public Image latticeBG;
	[SerializeField]
	public Text scanTitleDots;
	[SerializeField]
	public RectTransform scanLine;
	[SerializeField]
	public float scanSpeed;
	[SerializeField]
	public RectTransform scanTrail;
	[SerializeField]
	public RectTransform baseTrans;
	[SerializeField]
	public CanvasGroup baseCanvas;
	[SerializeField]
	public RectTransform baseBox;
	[SerializeField]
	public Text baseLabel0;
	[SerializeField]
	public RawImage baseSignal;
	[SerializeField]
	public CanvasGroup signsCanvas;
	[SerializeField]
	public RectTransform[] tinyTrans;
	[SerializeField]
	public RectTransform[] turretTrans;
	public Camera canvasCamera;
	public GameData gameData;
	public PlanetFactory factory;
	public EnemyDFGroundSystem enemySystem;
	public GuideMissionStandardMode mission;
	public DFGBaseComponent closeupDFBase;
	public VFAudio scan_sfx;
	public float scandir;
	public Vector2 scanGroupSizeTarget;
	public Vector2 scanGroupSize;
}
