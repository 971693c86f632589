/*
 * Shows the state of one fractionator on the local planet. _OnOpen caches the local planet's
 * factory, its factory and power systems, and the main player. Each _OnUpdate then reads the
 * fractionator component at slot _fractionatorId of the factory system's fractionator pool. It
 * writes the building's item name and three live counters into the window's text fields. _OnUpdate
 * reads fields that only _OnOpen sets, so the window must be opened before it updates.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIFractionatorWindow : ManualBehaviour
{
	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Image needIcon;

	[SerializeField]
	public Image[] needIncs;

	[SerializeField]
	public Image productIcon;

	[SerializeField]
	public Image oriProductIcon;

	[SerializeField]
	public Image[] oriProductIncs;

	[SerializeField]
	public Text needCountText;

	[SerializeField]
	public Text productCountText;

	[SerializeField]
	public Text oriProductCountText;

	[SerializeField]
	public UIButton productButton;

	[SerializeField]
	public UIButton oriProductButton;

	[SerializeField]
	public Image[] speedArrows;

	[SerializeField]
	public Text productProbText;

	[SerializeField]
	public Text oriProductProbText;

	[SerializeField]
	public Image powerIcon;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Text inputTitleText;

	[SerializeField]
	public Text speedText;

	[SerializeField]
	public Text historyText;

	[SerializeField]
	public Image sepLine0;

	[SerializeField]
	public Image sepLine1;

	[SerializeField]
	public GameObject productBox;

	[SerializeField]
	public GameObject oriProductBox;

	[SerializeField]
	public Text remindText;

	[SerializeField]
	public Color marqueeOnColor;

	[SerializeField]
	public Color marqueeOffColor;

	[SerializeField]
	public Color powerNormalColor;

	[SerializeField]
	public Color powerLowColor;

	[SerializeField]
	public Color powerNormalIconColor;

	[SerializeField]
	public Color powerLowIconColor;

	[SerializeField]
	public Color powerOffColor;

	[SerializeField]
	public Color idleColor;

	[SerializeField]
	public Color workNormalColor;

	[SerializeField]
	public Color workStoppedColor;

	public PlanetFactory factory;

	public FactorySystem factorySystem;

	public PowerSystem powerSystem;

	public Player player;

	public StringBuilder powerServedSB;

	/// <summary>
	/// Slot in factorySystem.fractionatorPool that _OnUpdate reads directly. It has to be set
	/// before updates run, and it has to fall inside the pool, or the array read throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int _fractionatorId;

	public int fractionatorId
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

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

	// The window works on the local factory's systems.
	public override void _OnOpen()
	{
		// Reads through GameMain.data.localPlanet, so opening needs a current local planet. If it
		// is null, this member access throws NullReferenceException.
		this.factory = GameMain.data.localPlanet.factory;
		this.factorySystem = this.factory.factorySystem;
		this.powerSystem = this.factory.powerSystem;
		this.player = GameMain.data.mainPlayer;
	}

	public override void _OnClose()
	{
	}

	// It shows the fractionator's building by name, the fluid it holds in, the products it made and the fluid it lets out.
	public override void _OnUpdate()
	{
		// The component's entityId links it to the factory's entity pool. That entity's protoId
		// picks the item record whose name becomes the title.
		FractionatorComponent fractionator = this.factorySystem.fractionatorPool[this._fractionatorId];
		this.titleText.text = LDB.items.Select(this.factory.entityPool[fractionator.entityId].protoId).name;
		// The three counters are rewritten as plain integers on every update, so the texts follow
		// the running building frame by frame.
		this.needCountText.text = fractionator.fluidInputCount.ToString();
		this.productCountText.text = fractionator.productOutputCount.ToString();
		this.oriProductCountText.text = fractionator.fluidOutputCount.ToString();
	}

	public void OnProductUIButtonClick(int itemId)
	{
	}

	public void OnFractionatorIdChange()
	{
	}

	public int split_inc(ref int n, ref int m, int p)
	{
		return 0;
	}
}
