/*
 * Fills the globe panel with the player's position and the local planet or star, and routes its
 * buttons to the detail, starmap and globe map windows. _OnUpdate rewrites the position texts
 * every frame, but it rebuilds the name, group visibility and minimap only when the local planet
 * or star id differs from showingPlanetId and showingStarId. Setting both to -1, as _OnOpen,
 * OnButtonGlobeClick and OnPlanetClick do, forces that rebuild on the next update.
 * OnNameInputEndEdit renames the planet held in the globe map's focusPlanet, which _OnUpdate sets.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPlanetGlobe : ManualBehaviour
{
	[SerializeField]
	public InputField nameInput;

	[SerializeField]
	public Text positionText1;

	[SerializeField]
	public Text positionText2;

	[SerializeField]
	public Text positionText3;

	[SerializeField]
	public Text positionText4;

	[SerializeField]
	public Text positionText5;

	[SerializeField]
	public Text positionText6;

	[SerializeField]
	public Sprite dayIcon;

	[SerializeField]
	public Sprite nightIcon;

	[SerializeField]
	public Sprite sunRiseIcon;

	[SerializeField]
	public Sprite sunSetIcon;

	[SerializeField]
	public Image sunIcon;

	[SerializeField]
	public Text geoInfoText;

	[SerializeField]
	public RectTransform planetGroup;

	[SerializeField]
	public RectTransform spaceGroup;

	[SerializeField]
	public RawImage minimap;

	[SerializeField]
	public RawImage spaceMinimap;

	[SerializeField]
	public Image spaceGeoImage;

	[SerializeField]
	public GameObject spaceCover;

	[SerializeField]
	public GameObject planetTextBorder;

	public UIMinimap3DControl minimapControl;

	public StringBuilder posNumberText1;

	public StringBuilder posNumberText2;

	public StringBuilder posNumberText4;

	public StringBuilder posNumberText5;

	public StringBuilder posNumberText6;

	public Button buttonGlobe;

	public Button button1;

	public Button button2;

	public Button button3;

	public Button button4;

	public bool isDisplayUPos = true;

	public float nameInputWidthLimit = 200f;

	public float starNameSuffixWidth = 36.133f;

	public TextGenerationSettings nameInputGenerationSettings;

	public int showingPlanetId = -1;

	public int showingStarId = -1;

	public bool nameInputFocused;

	public bool dysonSphereSystemUnlocked;

	public bool logisticsSystemUnlocked;

	public bool markerUnlocker;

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
		showingPlanetId = -1;
		showingStarId = -1;
	}

	public override void _OnClose()
	{
		// Closing the panel also closes the minimap that _OnUpdate opened.
		minimapControl._Close();
	}

	public override void _OnRegEvent()
	{
		EventSystem.AddUIButtonClickListener(buttonGlobe, OnButtonGlobeClick);
		EventSystem.AddUIButtonClickListener(button1, OnButton1Click);
		EventSystem.AddUIButtonClickListener(button2, OnButton2Click);
		EventSystem.AddUIButtonClickListener(button3, OnButton3Click);
		EventSystem.AddUIButtonClickListener(button4, OnButton4Click);
		nameInput.onEndEdit.AddListener(OnNameInputEndEdit);
	}

	public override void _OnUnregEvent()
	{
		EventSystem.RemoveUIButtonClickListener(buttonGlobe, OnButtonGlobeClick);
		EventSystem.RemoveUIButtonClickListener(button1, OnButton1Click);
		EventSystem.RemoveUIButtonClickListener(button2, OnButton2Click);
		EventSystem.RemoveUIButtonClickListener(button3, OnButton3Click);
		EventSystem.RemoveUIButtonClickListener(button4, OnButton4Click);
		nameInput.onEndEdit.RemoveListener(OnNameInputEndEdit);
	}

	// The local planet (or in space the local star) is shown: its name, and the minimap forms the local star's system.
	public override void _OnUpdate()
	{
		PlanetData planet = GameMain.localPlanet;
		StarData star = GameMain.localStar;
		// A missing planet or star becomes 0, never -1, so a reset cache always differs and
		// triggers a rebuild.
		int planetId = (planet != null) ? planet.id : 0;
		int starId = (star != null) ? star.id : 0;
		// Runs before the cache check, so the coordinates follow the player every frame.
		RefreshPositionTexts(planet);
		if (planetId == showingPlanetId && starId == showingStarId)
		{
			return;
		}
		showingPlanetId = planetId;
		showingStarId = starId;
		planetGroup.gameObject.SetActive(planet != null);
		spaceGroup.gameObject.SetActive(planet == null);
		// The name falls back to the star's in space, and to an empty string when there is
		// neither.
		nameInput.text = (planet != null) ? planet.displayName : ((star != null) ? star.displayName : string.Empty);
		minimapControl.FormPlanetarySystem(star);
		minimapControl._Open();
		// The name typed into the globe names the planet that the globe map looks at: the local planet.
		UIGlobemap globemap = UIRoot.instance.uiGame.globemap;
		// In space focusPlanet is null, so OnNameInputEndEdit renames nothing then.
		globemap.focusPlanet = (planet != null) ? new PlanetSimulator { planet = planet } : null;
	}

	// The player's place: on a planet its latitude, longitude and their sides; the universe position (in AU) while
	// isDisplayUPos is set, else the altitude and the geography of the planet.
	public void RefreshPositionTexts(PlanetData planet)
	{
		Player player = GameMain.mainPlayer;
		if (player == null)
		{
			return;
		}
		// The builders are made once and reused, cleared on each call; positionText3 takes the
		// sides string directly.
		if (posNumberText1 == null)
		{
			posNumberText1 = new StringBuilder();
			posNumberText2 = new StringBuilder();
			posNumberText4 = new StringBuilder();
			posNumberText5 = new StringBuilder();
			posNumberText6 = new StringBuilder();
		}
		posNumberText1.Clear();
		posNumberText2.Clear();
		posNumberText4.Clear();
		posNumberText5.Clear();
		posNumberText6.Clear();
		string sides = string.Empty;
		if (planet != null)
		{
			Vector3 up = player.position.normalized;
			// The clamp keeps Asin inside its domain when y drifts just past ±1. Example: up (0,
			// 0.5, -0.866) gives latitude 30 and longitude Atan2(0, 0.866) = 0, shown as N E; up
			// (1, 0, 0) gives longitude 90, E.
			float latitude = Mathf.Asin(Mathf.Clamp(up.y, -1f, 1f)) * Mathf.Rad2Deg;
			float longitude = Mathf.Atan2(up.x, -up.z) * Mathf.Rad2Deg;
			AppendDegrees(posNumberText1, Mathf.Abs(latitude));
			AppendDegrees(posNumberText2, Mathf.Abs(longitude));
			sides = ((latitude >= 0f) ? "N" : "S") + " " + ((longitude >= 0f) ? "E" : "W");
			geoInfoText.text = planet.displayName + "  " + planet.type.ToString().Translate();
		}
		else
		{
			geoInfoText.text = string.Empty;
		}
		// In space the universe coordinates always show, and texts 1 to 3 stay empty.
		if (isDisplayUPos || planet == null)
		{
			VectorLF3 upos = player.uPosition;
			// Each axis is divided by GalaxyData.AU and shown with two decimals.
			posNumberText4.Append((upos.x / GalaxyData.AU).ToString("0.00"));
			posNumberText5.Append((upos.y / GalaxyData.AU).ToString("0.00"));
			posNumberText6.Append((upos.z / GalaxyData.AU).ToString("0.00"));
		}
		else
		{
			// Altitude above the planet radius, truncated toward zero: 203.7 m shows as 203 m.
			// Texts 4 and 5 stay empty in this mode.
			posNumberText6.Append(((int)(player.position.magnitude - planet.realRadius)).ToString()).Append(" m");
		}
		positionText1.text = posNumberText1.ToString();
		positionText2.text = posNumberText2.ToString();
		positionText3.text = sides;
		positionText4.text = posNumberText4.ToString();
		positionText5.text = posNumberText5.ToString();
		positionText6.text = posNumberText6.ToString();
	}

	public static void AppendDegrees(StringBuilder sb, float degrees)
	{
		// Whole degrees plus truncated minutes: 30.75 gives 30° 45′. Callers pass absolute values.
		int whole = (int)degrees;
		sb.Append(whole).Append("° ").Append((int)((degrees - whole) * 60f)).Append("′");
	}

	public override void _OnLateUpdate()
	{
	}

	public void OnButtonGlobeClick()
	{
		// Resets the cache so the next update rebuilds the panel.
		showingPlanetId = -1;
		showingStarId = -1;
		UIRoot.instance.uiGame.ToggleGlobemap();
	}

	// The first button opens the local planet's detail (in space, the local star's), the second the local star's
	// detail, the third the starmap.
	public void OnButton1Click()
	{
		if (GameMain.localPlanet != null)
		{
			UIRoot.instance.uiGame.OpenPlanetDetail(GameMain.localPlanet);
		}
		else if (GameMain.localStar != null)
		{
			UIRoot.instance.uiGame.OpenStarDetail(GameMain.localStar);
		}
	}

	public void OnButton2Click()
	{
		if (GameMain.localStar != null)
		{
			UIRoot.instance.uiGame.OpenStarDetail(GameMain.localStar);
		}
	}

	public void OnButton3Click()
	{
		UIRoot.instance.uiGame.starmap._Open();
	}

	public void OnButton4Click()
	{
		// The next RefreshPositionTexts call switches between universe position and altitude.
		isDisplayUPos = !isDisplayUPos;
	}

	public void DistributeButtons()
	{
	}

	public void OnNameInputEndEdit(string str)
	{
		// An edit that ends while escape is held is dropped.
		if (!VFInput.escape)
		{
			PlanetData planetData = UIRoot.instance.uiGame.globemap.focusPlanet?.planet;
			// Only a changed name is stored, both on the planet and in the preferences keyed by
			// planet id.
			if (planetData != null && !string.Equals(planetData.displayName, str))
			{
				planetData.overrideName = str;
				GameMain.data.preferences.astroNameOverride[planetData.id] = str;
				UIRoot.instance.uiGame.OnAnyFunctionWindowOpen();
			}
		}
	}

	// A planet was clicked: the globe shows the local planet anew on its next update.
	public void OnPlanetClick(PlanetData planet)
	{
		showingPlanetId = -1;
		showingStarId = -1;
	}
}
