/*
 * Holds the blueprint-paste tip controller's references to the paste tool and canvas, prefabs for
 * error tips and entries, the panel tip's text, border, colours and decorations, and runtime
 * lists, an error state and a count for each build condition.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIBpPasteTipController : ManualBehaviour
{
	[SerializeField]
	public BuildTool_BlueprintPaste pasteBuildTool;

	[SerializeField]
	public RectTransform canvasRT;

	[SerializeField]
	public UIBpBuildingErrorTip errorTipPrefab;

	/// <summary>
	/// Header only groups the fields that follow under a "panelTip" label in the Inspector; it has
	/// no effect at runtime.
	/// </summary>
	[Header("panelTip")]
	[SerializeField]
	public RectTransform panelTipRT;

	[SerializeField]
	public Text panelTipText;

	[SerializeField]
	public Image panelTipBorder;

	[SerializeField]
	public Color normalColor;

	[SerializeField]
	public Color errorColor;

	[SerializeField]
	public Image[] decos;

	[SerializeField]
	public UIBpBuildingErrorMessageEntry errorPrefab;

	public List<UIBpBuildingErrorMessageEntry> panelErrorList;

	public float panelTipErrorState;

	/// <summary>
	/// Maps each EBuildCondition to one int, so a condition has at most one count.
	/// </summary>
	public Dictionary<EBuildCondition, int> conditionCounter;

	public List<UIBpBuildingErrorTip> tips;

	/// <summary>
	/// Being const, the value 5 is fixed at compile time and copied into any code that reads it.
	/// </summary>
	public const int kMaxTipCount = 5;
}
