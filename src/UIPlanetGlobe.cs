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
		minimapControl._Close();
	}

	public override void _OnRegEvent()
	{
		EventSystem.AddUIButtonClickListener(buttonGlobe, OnButtonGlobeClick);
		EventSystem.AddUIButtonClickListener(button1, OnButton1Click);
		EventSystem.AddUIButtonClickListener(button2, OnButton2Click);
		EventSystem.AddUIButtonClickListener(button3, OnButton3Click);
		EventSystem.AddUIButtonClickListener(button4, OnButton4Click);
	}

	public override void _OnUnregEvent()
	{
		EventSystem.RemoveUIButtonClickListener(buttonGlobe, OnButtonGlobeClick);
		EventSystem.RemoveUIButtonClickListener(button1, OnButton1Click);
		EventSystem.RemoveUIButtonClickListener(button2, OnButton2Click);
		EventSystem.RemoveUIButtonClickListener(button3, OnButton3Click);
		EventSystem.RemoveUIButtonClickListener(button4, OnButton4Click);
	}

	// The local planet (or in space the local star) is shown: its name, and the minimap forms the local star's system.
	public override void _OnUpdate()
	{
		PlanetData planet = GameMain.localPlanet;
		StarData star = GameMain.localStar;
		int planetId = (planet != null) ? planet.id : 0;
		int starId = (star != null) ? star.id : 0;
		if (planetId == showingPlanetId && starId == showingStarId)
		{
			return;
		}
		showingPlanetId = planetId;
		showingStarId = starId;
		planetGroup.gameObject.SetActive(planet != null);
		spaceGroup.gameObject.SetActive(planet == null);
		nameInput.text = (planet != null) ? planet.displayName : ((star != null) ? star.displayName : string.Empty);
		minimapControl.FormPlanetarySystem(star);
		minimapControl._Open();
	}

	public override void _OnLateUpdate()
	{
	}

	public void OnButtonGlobeClick()
	{
		showingPlanetId = -1;
		showingStarId = -1;
		UIRoot.instance.uiGame.ToggleGlobemap();
	}

	public void OnButton1Click()
	{
	}

	public void OnButton2Click()
	{
	}

	public void OnButton3Click()
	{
	}

	public void OnButton4Click()
	{
		isDisplayUPos = !isDisplayUPos;
	}

	public void DistributeButtons()
	{
	}

	public void OnNameInputEndEdit(string str)
	{
		if (!VFInput.escape)
		{
			PlanetData planetData = UIRoot.instance.uiGame.globemap.focusPlanet?.planet;
			if (planetData != null && !string.Equals(planetData.displayName, str))
			{
				planetData.overrideName = str;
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
