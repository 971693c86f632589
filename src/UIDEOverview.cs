/*
 * Shows the viewed star's overview in the Dyson sphere editor and offers blueprint copy and paste.
 * _OnUpdate refreshes the star texts every frame from the editor's current sphere. The blueprint
 * and auto-construct groups are switched on only when blueprints are enabled, and this check runs
 * on open and after each successful blueprint.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIDEOverview : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public RectTransform selfRect;
	[SerializeField] public Text nameText;
	[SerializeField] public Text starLuminText;
	[SerializeField] public Text genEnergyText;
	[SerializeField] public GameObject bpGroup;
	[SerializeField] public UIButton bpCopyButton;
	[SerializeField] public UIButton bpPasteButton;
	[SerializeField] public GameObject autoConstructGroup;
	[SerializeField] public UISwitch autoConstructSwitch;
	public DysonSphere dysonSphere;
	public StringBuilder sbw;

	public override void _OnCreate()
	{
		sbw = new StringBuilder();
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return base._OnInit();
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
		bpCopyButton.onClick += OnCopyClick;
		bpPasteButton.onClick += OnPasteClick;
		editor.onBlueprintSuccess += OnBlueprintSuccess;
	}

	public override void _OnUnregEvent()
	{
		bpCopyButton.onClick -= OnCopyClick;
		bpPasteButton.onClick -= OnPasteClick;
		editor.onBlueprintSuccess -= OnBlueprintSuccess;
	}

	public override void _OnOpen()
	{
		dysonSphere = editor.sphere;
		UpdateBlueprintGroup();
	}

	public override void _OnClose()
	{
	}

	// The star's name, its luminosity and the power its sphere gives.
	public override void _OnUpdate()
	{
		dysonSphere = editor.sphere;
		if (dysonSphere == null)
		{
			return;
		}
		nameText.text = dysonSphere.starData.displayName;
		// Luminosity is shown with three decimals, so 0.8 gives "0.800 L".
		starLuminText.text = dysonSphere.starData.dysonLumino.ToString("0.000") + " L";
		genEnergyText.text = UIRoot.FormatPowerNoUnit(dysonSphere.power) + "W";
	}

	public override void _OnLateUpdate()
	{
	}

	public void UpdateBlueprintGroup()
	{
		// The groups are only ever switched on here, never off.
		if (UIDysonLab.enableBlueprint)
		{
			if (bpGroup != null)
			{
				bpGroup.SetActive(value: true);
			}
			if (autoConstructGroup != null)
			{
				// The switch takes the sphere's current auto-construct setting before the group is
				// shown.
				autoConstructSwitch.on = dysonSphere.autoConstruct;
				autoConstructGroup.SetActive(value: true);
			}
		}
	}

	public void OnCopyClick(int obj)
	{
		// The copy is queued as an editor operation, labelled with the translated word "Overview".
		editor.AddOperation(UIDysonBlueprintTask.Copy(editor, "Overview".Translate()));
	}

	public void OnPasteClick(int obj)
	{
		UIRealNumberInputWindow uIRealNumberInputWindow = UIRealNumberInputWindow.Create(40f, 90f);
		uIRealNumberInputWindow.titleText = "Overview";
		uIRealNumberInputWindow.inputField.text = editor.bpText;
		// The window opens with the last blueprint text and caret position kept on the editor.
		uIRealNumberInputWindow.inputField.caretPosition = editor.bpCursor;
		uIRealNumberInputWindow.onEndEdit += delegate(InputField field)
		{
			// Edits are written back to the editor, so ApplyBlueprint reads them and the next
			// paste window starts from them.
			if (field == uIRealNumberInputWindow.inputField)
			{
				editor.bpText = field.text;
				editor.bpCursor = field.caretPosition;
			}
		};
		uIRealNumberInputWindow.mode = 1;
		uIRealNumberInputWindow.onReturn += ApplyBlueprint;
	}

	public void ApplyBlueprint()
	{
		// Empty or whitespace-only text shows a warning tip, and no paste operation is added.
		if (editor.bpText == null || editor.bpText.Trim().Length == 0)
		{
			UIRealtimeTip.Popup("未输入蓝图数据".Translate(), isWarning: true);
		}
		else
		{
			editor.AddOperation(UIDysonBlueprintTask.Paste(editor, null));
		}
	}

	public void OnBlueprintSuccess()
	{
		UpdateBlueprintGroup();
	}
}
