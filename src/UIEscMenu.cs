using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIEscMenu : ManualBehaviour
{
	public GALRIDOR.EscMenuState state
	{
		get
		{
			return this.active ? GALRIDOR.EscMenuState.Opened : GALRIDOR.EscMenuState.Closed;
		}
	}

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Button button1;

	[SerializeField]
	public Button button2;

	[SerializeField]
	public Button button3;

	[SerializeField]
	public Button button4;

	[SerializeField]
	public Button button5;

	[SerializeField]
	public Button button6;

	[SerializeField]
	public UIButton combatDetailBtn;

	[SerializeField]
	public RectTransform stateGroupRect;

	[SerializeField]
	public Text button2Text;

	[SerializeField]
	public Text difficultyText;

	[SerializeField]
	public Text validDifficultyText;

	[SerializeField]
	public Text validDifficultyTitle;

	[SerializeField]
	public Text aggresiveText;

	[SerializeField]
	public Text initLevelText;

	[SerializeField]
	public Text initGrowthText;

	[SerializeField]
	public Text initExpandText;

	[SerializeField]
	public Text maxDensityText;

	[SerializeField]
	public Text growthSpeedText;

	[SerializeField]
	public Text powerThreatText;

	[SerializeField]
	public Text combatThreatText;

	[SerializeField]
	public Text expText;

	[SerializeField]
	public GameObject combatDescGroup;

	[SerializeField]
	public GameObject buttonGroup;

	public StringBuilder timeText = new StringBuilder(32, 32);

	public float stateTextWidthLimit;

	public float timestrWidth;

	public TextGenerationSettings stateTextGenerationSettings;

	public bool locked;

    public bool isOpened => this.active;
}
