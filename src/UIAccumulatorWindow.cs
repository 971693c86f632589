/*
 * Shows one accumulator of the local planet and redraws it every frame. _OnOpen binds the planet's
 * factory, its power system and the player. The accId setter picks the accumulator, then refreshes
 * the title and the menu button. _OnUpdate reads the accumulator's pool entry and its consumer and
 * generator entries, then sets the title colour, a bar of images, the stored energy, a status
 * label and the charge rate. The two string builders are made once in _OnCreate and are refilled
 * in place each update. _OnOpen must run before accId is set or an update runs, because both read
 * factory.
 */
using GALRIDOR;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIAccumulatorWindow : ManualBehaviour
{
	// The translator of the window's texts, which the tutorial tips override.
	[SerializeField]
	public Translator translator;

	[SerializeField] public UIGenericMenuButton menuButton;
	[SerializeField] public Text titleText;
	[SerializeField] public Image[] progressImages;
	[SerializeField] public Text energyText;
	[SerializeField] public Text energyLabel;
	[SerializeField] public Text powerText;
	[SerializeField] public Text powerLabel;
	
	[Header("Colors & Settings")]
	[SerializeField] public Color powerInColor;
	[SerializeField] public Color powerOutColor;
	[SerializeField] public Color idleColor;

	public PlanetFactory factory;
	public PowerSystem powerSystem;
	public Player player;
	public int _accId;
	
	public StringBuilder powerSB;
	public StringBuilder energySB;
	
	/// <summary>
	/// The id of the shown accumulator; setting it to the id it already has does nothing.
	/// </summary>
	public int accId
	{
		get
		{
			return _accId;
		}
		set
		{
			// Outside the editor UI, an id whose pool slot holds a different id is ignored, so the
			// window keeps its old accumulator.
			if (Configs.builtin.enableEditorUI == false && factory.powerSystem.accPool[value].id != value)
			{
				return;
			}

			if (_accId != value)
			{
				_accId = value;
				OnAccumulatorIdChange();
			}
		}
	}

    public override void _OnCreate()
    {
		// These texts only give the builders their first capacity; each update clears a builder
		// with Length = 0 before appending.
		powerSB = new StringBuilder("0000.9 K / 9999.9 K");
		energySB = new StringBuilder("9999.9 M / 9999.9 M");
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
		this.factory = GameMain.data.localPlanet.factory;
		this.powerSystem = this.factory.powerSystem;
		this.player = GameMain.data.mainPlayer;
    }

    public override void _OnClose()
    {
		
    }
	
    public override void _OnUpdate()
    {
		// The update is skipped while the player is on a planet other than the bound factory's,
		// because the pools read below belong to that factory.
		if (player.planetId != factory.planetId)
		{
			return;
		}

		if (active == false)
		{
			return;
		}

		int energy, energyMax;
		int inputCoverage, outputCoverage;
		PowerAccumulatorComponent component = factory.powerSystem.accPool[accId];
		// The accumulator's consumer entry and generator entry each give a coverage and an energy
		// through out parameters. These four values choose both the title colour and the status
		// label.
		powerSystem.consumerPool[component.pcId].GetRequiredEnergy(out inputCoverage,out energy);
		powerSystem.genPool[component.gid].GetRequiredEnergy(out outputCoverage,out energyMax);
		
		// The first case that holds sets the colour: power-in when the consumer energy is
		// positive, power-out when the generator energy is positive, and idle otherwise. Both
		// coverages must be positive for either of the first two cases.
		if (energy > 0 && inputCoverage > 0 && outputCoverage > 0)
		{
			titleText.color = powerInColor;
		}
		else if (energyMax > 0 && inputCoverage > 0 && outputCoverage > 0)
		{
			titleText.color = powerOutColor;
		}
		else
		{
			titleText.color = idleColor;
		}


		// This is the number of lit bar images: 0 when empty, otherwise curEnergy * 9 / maxEnergy
		// + 1, worked out in long, which gives 1 to 10. For example, 450 of 1000 gives 4050 / 1000
		// = 4, plus 1, so 5 images.
		int i = ((component.curEnergy > 0)?((int)((long)component.curEnergy * 9L / (long)component.maxEnergy) + 1):0);
		int imageIndex = 0;
		while (imageIndex < progressImages.Length)
		{
			// Images from index i upward are hidden; if the array holds fewer than i images, all
			// of them are lit.
			progressImages[imageIndex].enabled = (imageIndex < i);
			imageIndex++;
		}

		energySB.Length = 0;
		NumberFormatHelper.AppendNumberString(energySB, component.curEnergy, false);
		energySB.Append(NumberFormatHelper.EnergySpaceAppender);
		energySB.Append("/");
		energySB.Append(NumberFormatHelper.EnergySpaceAppender);
		NumberFormatHelper.AppendNumberString(energySB, component.maxEnergy, false);
		energyText.text = energySB.ToString();

		// The per-tick rate times 60 ticks a second gives the rate per second. It counts as zero
		// while lastFilledTick is 0.
		float energyPerSec = component.currEnergyPerTick * 60f;
		if(component.lastFilledTick == 0)
		{
			energyPerSec = 0;
		}

		string label = "";
		// The label is chosen in stages, and each later stage overrides the earlier ones. The sign
		// of the rate picks the first label. A positive per-tick rate with lastFilledTick 0
		// replaces it. Zero input coverage overrides everything. Otherwise the idle or supply
		// label wins when its condition holds.
		label = (energyPerSec >= 0) ? "充电" : "放电";
		
		if (component.currEnergyPerTick > 0 && component.lastFilledTick == 0)
		{
			label = "过充";
		}
		
		// A zero or negative input coverage overrides every label chosen above.
		if (inputCoverage <= 0)
		{
			label = "无维护";
		}
		else
		{
			if (energy <= 0 && energyMax <= 0)
			{
				label = "闲置";
			}
			else if(energy > 0 && inputCoverage > 0 && outputCoverage > 0)
			{
				label = "供应";
			}
		}
		energyLabel.text = label;

		powerSB.Length = 0;
		// The rate is floored to whole watts. The maximum is written as a number followed by its
		// unit, or as "∞" with no unit when maxChargePower is 0.
		NumberFormatHelper.AppendNumberString(powerSB, Mathf.FloorToInt(energyPerSec), false);
		powerSB.Append(NumberFormatHelper.EnergySpaceAppender);
		powerSB.Append("W / ");
		if (component.maxChargePower != 0L)
		{
			NumberFormatHelper.AppendNumberString(powerSB, component.maxChargePower, false);
		}
		else
		{
			powerSB.Append("∞");
		}

		if (component.maxChargePower != 0L)
		{
			powerSB.Append(NumberFormatHelper.EnergySpaceAppender);
			powerSB.Append("W");
		}

		powerText.text = powerSB.ToString();
    }

    /// <summary>
    /// Points the menu button at this accumulator and at the battle base's common block menu. The
    /// title shows the accumulator's name for ids above 0 and is empty for 0.
    /// </summary>
    public void OnAccumulatorIdChange()
	{
		var battle = UIRoot.instance.uiGame.battleBase;

		var btns = menuButton;
		if (btns != null)
		{
			btns.accId = accId;
			btns.menuWindow = battle.commonBlockMenu;
		}

		var accComponent = factory.powerSystem.accPool[accId];

		titleText.text = (accId > 0) ? accComponent.name : "";
    }
}
