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

	public override bool _OnInit()
	{
		this.conditionCounter = new Dictionary<EBuildCondition, int>();
		return true;
	}

	// The panel tip tells how many buildings the paste places, or each error of the previews with how many
	// previews it holds back; its border takes the error colour while there is one.
	public override void _OnUpdate()
	{
		this.conditionCounter.Clear();
		List<BuildPreview> previews = this.pasteBuildTool.buildPreviews;
		for (int i = 0; i < previews.Count; i++)
		{
			if (previews[i].condition != EBuildCondition.Ok)
			{
				int count;
				this.conditionCounter.TryGetValue(previews[i].condition, out count);
				this.conditionCounter[previews[i].condition] = count + 1;
			}
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (KeyValuePair<EBuildCondition, int> pair in this.conditionCounter)
		{
			sb.Append(BuildPreview.GetConditionText(pair.Key)).Append(" x").Append(pair.Value).Append('\n');
		}
		this.panelTipErrorState = (this.conditionCounter.Count > 0) ? 1f : 0f;
		this.panelTipText.text = (sb.Length > 0) ? sb.ToString().TrimEnd() : "Buildings: {0}".Translate(previews.Count);
		this.panelTipBorder.color = (this.conditionCounter.Count > 0) ? this.errorColor : this.normalColor;
	}
}
