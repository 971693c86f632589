/*
 * Presents the milky way view. Opening hides the cluster-name template and starts the web client.
 * Closing clears the shown data and, if a game is running and its game UI is inactive, returns to
 * that UI through UIRoot. SetMilkyWayData is the one place that rebuilds the labels: it destroys
 * the old name objects, stores the new data and cache, and clones the hidden template once per
 * cluster. This keeps clusterNames matched to the current data. Most of the grid, ray and click
 * fields are not read by the methods shown here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMilkyWay : ManualBehaviour
{
	/// <summary>
	/// One picking ray, a point on it, a cache of hash cells and the cluster it last hit.
	/// </summary>
	public struct RayDetectionState
	{
		public Ray detectionRay;

		public Vector3 pointOnRay;

		public int[] hashDetectedCache;

		public int hitClusterIndex;

		public double hitClusterDis;

		public double hitClusterDot;

		/// <summary>
		/// Resets only the cache and the hit index; -1 means no hit. Distance and dot keep their
		/// old values and mean nothing while the index is -1.
		/// </summary>
		public void SetNull()
		{
			hashDetectedCache = null;
			hitClusterIndex = -1;
		}

		/// <summary>
		/// Replaces any earlier hit without comparing distances.
		/// </summary>
		public void HitCluster(int clusterIndex, double clusterDis, double clusterDot)
		{
			hitClusterIndex = clusterIndex;
			hitClusterDis = clusterDis;
			hitClusterDot = clusterDot;
		}
	}

	public MilkyWayData milkyWayData;

	public MilkyWayCache milkyWayCache;

	[SerializeField]
	public Camera screenCamera;

	[SerializeField]
	public RawImage screenImage;

	[SerializeField]
	public CanvasGroup screenCanvas;

	private RenderTexture vq;

	[SerializeField]
	public GameObject milkyWayGroup;

	[SerializeField]
	public UIButton exitButton;

	[SerializeField]
	public UIMilkyWayStatistics uiStatistics;

	[SerializeField]
	public UIMilkyWayCursorView uiCursorView;

	[SerializeField]
	public UIMilkyWaySearchPanel uiSearchPanel;

	[SerializeField]
	public UIMilkyWayClusterName clusterNamePrefab;

	public UIMilkyWayClusterName[] clusterNames;

	public UIMilkyWayClusterName[] clusterNames1;

	public UIMilkyWayClusterName[] clusterNames2;

	public MilkyWayCamera CameraController;

	public float targetAlpha;

	public int _showMode;

	public int curHoverClusterIndex;

	public int curTargetClusterIndex;

	public int[][] selectLevel;

	public int[] lCursor;

	public int[] lCapacity;

	public const int LEVEL_NUM = 3;

	/// <summary>
	/// The x and z ranges each span 12000 units, which is 24 steps of HASH_STEP 500. The y range
	/// spans 3000 units, which is 6 steps.
	/// </summary>
	public const float MIN_X = -6000f;

	public const float MAX_X = 6000f;

	public const float MIN_Z = -6000f;

	public const float MAX_Z = 6000f;

	public const float MIN_Y = -1500f;

	public const float MAX_Y = 1500f;

	public const float HASH_STEP = 500f;

	public int[][] clusterIndexHash;

	public RayDetectionState rayDetectionState;

	public const int DETECT_FRAME = 3;

	public bool earlyEnd;

	public float clicked;

	public float clicktime;

	public float clickdelay;

	public int firstClickClusterIndex;

	public int secondClickClusterIndex;

	public Vector2 downScreenPos;

	[SerializeField]
	public GameObject infiniteResHint;

	[SerializeField]
	public GameObject combatDiffHint;

	public bool infiniteResource;

	public bool ifApplyRandomEntropy;

	public int decoration;

	/// <summary>
	/// Stays -1 until OnMouseOver sets it; nothing here resets it.
	/// </summary>
	public int hoverShowMode = -1;

	public MilkyWayReformData reformData;

	/// <summary>
	/// A plain wrapper over _showMode with no checks.
	/// </summary>
	public int showMode
	{
		get
		{
			return this._showMode;
		}
		set
		{
			this._showMode = value;
		}
	}

	public void ApplyReform()
	{
		// Each call builds a fresh reform object from the fixed seed and replaces the previous
		// one.
		this.reformData = new MilkyWayReformData(MilkyWayData.MILKY_WAY_SEED);
	}

	public void RefreshInfiniteResUI(bool infinite)
	{
		// Without a search panel nothing changes. Each text is toggled only if it exists, and
		// infinite shows one text while hiding the other.
		if (this.uiSearchPanel == null)
		{
			return;
		}
		if (this.uiSearchPanel.resMultiInfiniteText != null)
		{
			this.uiSearchPanel.resMultiInfiniteText.SetActive(infinite);
		}
		if (this.uiSearchPanel.resMultiInputText != null)
		{
			this.uiSearchPanel.resMultiInputText.SetActive(!infinite);
		}
	}

	// The pointer is over the show-mode button of that mode.
	public void OnMouseOver(int mode)
	{
		this.hoverShowMode = mode;
	}

	// The pointer is over the search panel, not over a cluster.
	public void OnMouseOverSearchPanelButton()
	{
		// -1 marks that no cluster is hovered.
		this.curHoverClusterIndex = -1;
	}

	// The milky way opens on its Dyson sphere tip, or on its supernova tip.
	public void OpenDysonSphereTip()
	{
		UIRoot.instance.OnStartMilkyWayLoading();
	}

	public void OpenSuperNovaTip()
	{
		UIRoot.instance.OnStartMilkyWayLoading();
	}

	// The web client that fetches the milky way's data from the galaxy server when the milky way opens.
	public MilkyWayWebClient webClient = new MilkyWayWebClient();

	public override void _OnOpen()
	{
		// The template stays inactive and is only cloned; SetMilkyWayData activates each clone.
		this.clusterNamePrefab.gameObject.SetActive(false);
		this.webClient.Start();
	}

	// The milky way closed, the game UI of the running game opens again.
	public override void _OnClose()
	{
		// Null data gives a count of 0, so this destroys every label and leaves an empty array.
		this.SetMilkyWayData(null, null);
		// Closing without a running game, or with the game UI already active, does nothing more.
		if (GameMain.isRunning && !UIRoot.instance.uiGame.active)
		{
			UIRoot.instance.OnCloseMilkyWay();
		}
	}

	// The milky way shows the clusters of its data: a name for each, its seed key and its player's name.
	public void SetMilkyWayData(MilkyWayData data, MilkyWayCache cache)
	{
		if (this.clusterNames != null)
		{
			foreach (UIMilkyWayClusterName clusterName in this.clusterNames)
			{
				UnityEngine.Object.Destroy(clusterName.gameObject);
			}
		}
		this.milkyWayData = data;
		this.milkyWayCache = cache;
		// cCursor is used as the cluster count. When data is not null, cache must be non-null and
		// cache.clusterPlayers must hold at least that many entries.
		int count = (data != null) ? data.clusterContainer.cCursor : 0;
		this.clusterNames = new UIMilkyWayClusterName[count];
		for (int i = 0; i < count; i++)
		{
			// Clones go under the template's own parent, so they share its layout space.
			UIMilkyWayClusterName clusterName = UnityEngine.Object.Instantiate<UIMilkyWayClusterName>(this.clusterNamePrefab, this.clusterNamePrefab.transform.parent);
			clusterName.uiMilkyWay = this;
			clusterName.milkyWayData = data;
			clusterName.clusterIndex = i;
			clusterName.clusterPlayer = cache.clusterPlayers[i];
			// Trim removes the separator when the name is empty. For example, seed key 42 with an
			// empty name gives "42 ", which trims to "42".
			clusterName.nameText.text = (clusterName.clusterPlayer.seedKey + " " + clusterName.clusterPlayer.name).Trim();
			clusterName.gameObject.SetActive(true);
			this.clusterNames[i] = clusterName;
		}
	}
}
