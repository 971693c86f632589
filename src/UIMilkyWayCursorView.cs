/*
 * Holds the state of the cursor panel in the milky way view and has no methods. It keeps three
 * alternative view objects, each with its own seed text. The second view adds username,
 * power-generation and people-count labels with their RectTransforms and preferred widths. The
 * second and third views each have a loading object, a fail text and a description. A template
 * entry and an entry array hold ranking rows of UIMilkyWayClusterEntry.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIMilkyWayCursorView : ManualBehaviour
{
	public MilkyWayData milkyWaydata;

	public MilkyWayCache milkyWayCache;

	[SerializeField]
	public GameObject view0;

	[SerializeField]
	public GameObject view1;

	[SerializeField]
	public GameObject view2;

	[SerializeField]
	public UIMilkyWay uiMilkyWay;

	[SerializeField]
	public RectTransform selfTrans;

	[SerializeField]
	public RectTransform usernameLabelRtView1;

	[SerializeField]
	public RectTransform usernameTextRtView1;

	[SerializeField]
	public RectTransform powerGenLabelRtView1;

	[SerializeField]
	public RectTransform powerGenTextRtView1;

	[SerializeField]
	public RectTransform peopleCntLabelRtView1;

	[SerializeField]
	public RectTransform peopleCntTextRtView1;

	[SerializeField]
	public RectTransform rtView1;

	[SerializeField]
	public RectTransform rtView2;

	[SerializeField]
	public RectTransform topLineRtView2;

	[SerializeField]
	public Text usernameLabelView1;

	[SerializeField]
	public Text usernameTextView1;

	[SerializeField]
	public Text powerGenLabelView1;

	[SerializeField]
	public Text powerGenTextView1;

	[SerializeField]
	public Text peopleCntLabelView1;

	[SerializeField]
	public Text peopleCntTextView1;

	[SerializeField]
	public Text seedTextView0;

	[SerializeField]
	public Text seedTextView1;

	[SerializeField]
	public Text seedTextView2;

	[SerializeField]
	public GameObject loadingObjView1;

	[SerializeField]
	public GameObject loadingObjView2;

	[SerializeField]
	public GameObject failTextView1;

	[SerializeField]
	public GameObject failTextView2;

	[SerializeField]
	public GameObject descView1;

	[SerializeField]
	public GameObject descView2;

	[SerializeField]
	public UIMilkyWayClusterEntry oriEntry;

	public UIMilkyWayClusterEntry[] entries;

	public int level;

	/// <summary>
	/// A fixed spacing constant of 12.
	/// </summary>
	public const int PIXEL_INTERVAL = 12;

	public int usernamePreferredWidth;

	public int powerGenPreferredWidth;

	public int peopleCntPreferredWidth;

	public float oriHeightView2;

	/// <summary>
	/// listLoading, listLoaded and listLoadFailed are three separate flags rather than one state,
	/// so nothing here keeps them exclusive.
	/// </summary>
	public bool listLoading;

	public bool listLoaded;

	public bool listLoadFailed;

	public int lastTarget;

	public StringBuilder sb = new StringBuilder();

	public long selfClusterSeed;

	public int peopleNum;

	/// <summary>
	/// Read through its own field; nothing in this class fills or checks it.
	/// </summary>
	public ClusterPlayerData[] _playerList;

	public bool delayRequest;
}
