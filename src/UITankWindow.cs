/*
 * Shows one fluid tank of the local planet's factory. _OnOpen caches the factory, its
 * FactoryStorage and the main player, and _OnUpdate reads through those cached references, so the
 * window must be opened before it updates. Each update looks up the tank at _tankId, names the
 * window after the item prototype of the tank's entity, and writes its fluid count over its
 * capacity.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UITankWindow : ManualBehaviour
{
	// The translator of the window's texts, which the tutorial tips override.
	[SerializeField]
	public Translator translator;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Text countLabel;

	[SerializeField]
	public Text countText;

	[SerializeField]
	public Image circle0;

	[SerializeField]
	public Image circle1;

	[SerializeField]
	public Image circle2;

	[SerializeField]
	public Image circle3;

	[SerializeField]
	public Image productIcon;

	[SerializeField]
	public UIIncArrow productIncArrow;

	[SerializeField]
	public UIButton productTipButton;

	[SerializeField]
	public Image actionImage0;

	[SerializeField]
	public Text actionText;

	[SerializeField]
	public Sprite extractSprite;

	[SerializeField]
	public Sprite injectSprite;

	[SerializeField]
	public RectTransform circle2RT;

	[SerializeField]
	public RectTransform circle3RT;

	[SerializeField]
	public UIButton outputButton;

	[SerializeField]
	public UIButton inputButton;

	[SerializeField]
	public Text outputSwitchText;

	[SerializeField]
	public Text inputSwitchText;

	[SerializeField]
	public Color oriColor;

	[SerializeField]
	public Color openMouseOverColor;

	[SerializeField]
	public Color openPressColor;

	[SerializeField]
	public Color openNormalColor;

	[SerializeField]
	public Color closeMouseOverColor;

	[SerializeField]
	public Color closePressColor;

	[SerializeField]
	public Color closeNormalColor;

	public PlanetFactory factory;

	public FactoryStorage storage;

	public Player player;

	[NonSerialized]
	public int _tankId;

	public Color waterColor;

	public Color refinedOilColor;

	public Color oilColor;

	public Color sulfuricAcidColor;

	public Color hydrogenColor;

	public Color heavyHydrogenColor;

	public float countLabelAlpha;

	public float countTextAlpha;

	public float circle0Alpha;

	public float circle1Alpha;

	public float circle2Alpha;

	public float circle3Alpha;

	public float action0Alpha;

	public bool pointerPress;

	public bool pointerPut;

	public bool pointerIn;

	// The window works on the local factory's storage.
	public override void _OnOpen()
	{
		// Requires a local planet when the window opens; the factory is fetched again on each
		// open, so a later planet is picked up on reopening.
		this.factory = GameMain.data.localPlanet.factory;
		this.storage = this.factory.factoryStorage;
		this.player = GameMain.data.mainPlayer;
	}

	// It shows the tank's building by name and how much fluid it holds of how much it takes.
	public override void _OnUpdate()
	{
		// _tankId indexes tankPool directly and must be set before updating, since nothing here
		// checks its range.
		TankComponent tank = this.storage.tankPool[this._tankId];
		this.titleText.text = LDB.items.Select(this.factory.entityPool[tank.entityId].protoId).name;
		// The ints are turned into text by concatenation, so a tank with fluidCount 300 and
		// fluidCapacity 1000 shows "300 / 1000".
		this.countText.text = tank.fluidCount + " / " + tank.fluidCapacity;
	}
}
