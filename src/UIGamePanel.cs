// A window or panel of the UI that opens and closes with no behaviour of its own (the windows whose own
// classes are not in the build yet are held as these).
public class UIGamePanel : ManualBehaviour
{
	// The block menu that a building window's menu button opens (the battle base's).
	public ManualBehaviour commonBlockMenu;

	public UnityEngine.RectTransform rectTrans
	{
		get
		{
			return this.transform as UnityEngine.RectTransform;
		}
	}

	// What the game menu's detail-function buttons ask of the panels they switch.
	public bool isShowing
	{
		get
		{
			return this.active;
		}
	}

	public bool isOpened
	{
		get
		{
			return this.active;
		}
	}

	// The layer of the planet detail shown (7: the defense layer).
	[System.NonSerialized]
	public int windowLayer;

	// Whether the planet detail lists the points of interest, and which.
	[System.NonSerialized]
	public bool poiListActive;

	[System.NonSerialized]
	public object poiListData;

	public void ActivePOIListData(bool active, object data)
	{
		this.poiListActive = active;
		this.poiListData = data;
	}

	// The monitors' light: its button and the jump of the light that a click switches.
	public UIButton lightBtn;

	[System.NonSerialized]
	public bool lightJump;

	public void OnLightJumpClick()
	{
		this.lightJump = !this.lightJump;
	}

	// The navigation marks of the guide.
	public UIPointMarker guideNavigationMarker = new UIPointMarker();
}
