/*
 * Declares the controls of a screen for tuning hostile-faction difficulty before a new game, wired
 * in the inspector. It has back and reset buttons and grids. Each setting has a row RectTransform,
 * a Slider and a Text. There is also difficulty text, a tip group, an advisor toggle and a
 * property multiplier text. No logic lives here. The fields pair up by name, such as
 * aggresiveSlider with aggresiveText, and gameDesc, galaxySelect and combatSettings are the state
 * kept alongside those controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICombatSettingsDF : ManualBehaviour
{
	[SerializeField]
	public UIButton backBtn;

	[SerializeField]
	public UIButton resetBtn;

	[SerializeField]
	public Transform[] grids;

	[SerializeField]
	public RectTransform aggressiveRt;

	[SerializeField]
	public RectTransform initLevelRt;

	[SerializeField]
	public RectTransform initGrowthRt;

	[SerializeField]
	public RectTransform initOccupiedRt;

	[SerializeField]
	public RectTransform maxDensityRt;

	[SerializeField]
	public RectTransform growthSpeedRt;

	[SerializeField]
	public RectTransform powerThreatRt;

	[SerializeField]
	public RectTransform combatThreatRt;

	[SerializeField]
	public RectTransform DFExpRt;

	[SerializeField]
	public Slider aggresiveSlider;

	[SerializeField]
	public Text aggresiveText;

	[SerializeField]
	public Slider initLevelSlider;

	[SerializeField]
	public Text initLevelText;

	[SerializeField]
	public Slider initGrowthSlider;

	[SerializeField]
	public Text initGrowthText;

	[SerializeField]
	public Slider initOccupiedSlider;

	[SerializeField]
	public Text initOccupiedText;

	[SerializeField]
	public Slider maxDensitySlider;

	[SerializeField]
	public Text maxDensityText;

	[SerializeField]
	public Slider growthSpeedSlider;

	[SerializeField]
	public Text growthSpeedText;

	[SerializeField]
	public Slider powerThreatSlider;

	[SerializeField]
	public Text powerThreatText;

	[SerializeField]
	public Slider combatThreatSlider;

	[SerializeField]
	public Text combatThreatText;

	[SerializeField]
	public Slider DFExpSlider;

	[SerializeField]
	public Text DFExpText;

	[SerializeField]
	public Text difficultyText;

	[SerializeField]
	public GameObject difficultTipGroupDF;

	[SerializeField]
	public UIToggle advisorToggle;

	[SerializeField]
	public Text propertyMultiplierText;

	public GameDesc gameDesc;

	public UIGalaxySelect galaxySelect;

	public CombatSettings combatSettings;

	/// <summary>
	/// Nullable, so besides true and false it can hold null, a third state distinct from either
	/// choice.
	/// </summary>
	public bool? advisorEnabled;
}
