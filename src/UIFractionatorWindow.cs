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
		return false;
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

	public override void _OnUpdate()
	{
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
