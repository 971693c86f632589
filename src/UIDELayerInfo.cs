/*
 * Shows the viewed Dyson sphere layer's radius range, its node, frame and shell counts, its
 * construction speed and its orbit. It also lets the user clear the layer, switch to painting or
 * edit the orbit. Every frame, _OnUpdate rewrites all texts from the layer. Orbit editing keeps
 * two sliders and two input fields in step: each handler copies its value to the other controls
 * while holding sliderEventLock, so a value set in code doesn't run a handler again. Confirming
 * parses the shown inclination and longitude, adds an orbit operation to the editor and writes the
 * new values into the layer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDELayerInfo : ManualBehaviour
{
	[SerializeField] public UIDysonEditor editor;
	[SerializeField] public RectTransform selfRect;
	[SerializeField] public UIDEControlPanel controlPanel;
	[SerializeField] public UIDEPointDescGraph pointGraphs;
	[SerializeField] public UIButton paintButton;

	[Header("Layer Info")]
	[SerializeField] public Text titleText;
	[SerializeField] public Text nodeCntText;
	[SerializeField] public Text frameCntText;
	[SerializeField] public Text shellCntText;
	[SerializeField] public Text layerGenText;
	[SerializeField] public UIButton emptyLayerButton;

	[Header("Orbit Info")]
	[SerializeField] public GameObject editGroup;
	[SerializeField] public GameObject valuesGroup;
	[SerializeField] public UIButton editOrbitButton;
	[SerializeField] public UIButton editConfirmButton;
	[SerializeField] public UIButton editCancelButton;
	[SerializeField] public Text radiusText;
	[SerializeField] public Text inclinationLable;
	[SerializeField] public Text inclinationValue;
	[SerializeField] public Text anLable;
	[SerializeField] public Text anValue;
	[SerializeField] public Image Slider0Fg;
	[SerializeField] public Slider slider0;
	[SerializeField] public InputField input0;
	[SerializeField] public Slider slider1;
	[SerializeField] public InputField input1;
	public List<DysonSphereLayer> layers;
	public StringBuilder sbw;
	public bool _orbitEditMode;
	/// <summary>
	/// While true, the slider and input handlers return at once. It is raised around every value
	/// set in code.
	/// </summary>
	public bool sliderEventLock;

	public bool orbitEditMode
	{
		get
		{
			return _orbitEditMode;
		}
		set
		{
			_orbitEditMode = value;
			// When the lock is already held, only the flag changes and the groups are not
			// switched.
			if (!sliderEventLock)
			{
				sliderEventLock = true;
				if (orbitEditMode)
				{
					editGroup.SetActive(value: true);
					valuesGroup.SetActive(value: false);
					// Entering edit mode copies the current inclination and longitude, with two
					// decimals, into the texts that confirm will parse.
					inclinationValue.text = controlPanel.selection.viewDysonSphereLayer.protoOrbit.inclination.ToString("F2");
					anValue.text = controlPanel.selection.viewDysonSphereLayer.protoOrbit.longitude.ToString("F2");
				}
				else
				{
					editGroup.SetActive(value: false);
					valuesGroup.SetActive(value: true);
				}
				sliderEventLock = false;
			}
		}
	}

	public override void _OnCreate()
	{
		layers = new List<DysonSphereLayer>(10);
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
		layers.Clear();
	}

	public override void _OnRegEvent()
	{
		emptyLayerButton.onClick += OnClearLayerButtonClick;
		paintButton.onClick += OnPaintButtonClick;
		editOrbitButton.onClick += OnEditOrbitClick;
		editConfirmButton.onClick += OnEditConfirmClick;
		editCancelButton.onClick += OnEditCancelClick;
		slider0.onValueChanged.AddListener(OnSlider0Change);
		slider1.onValueChanged.AddListener(OnSlider1Change);
		input0.onEndEdit.AddListener(OnInput0ValueEnd);
		input1.onEndEdit.AddListener(OnInput1ValueEnd);
	}

	public override void _OnUnregEvent()
	{
		emptyLayerButton.onClick -= OnClearLayerButtonClick;
		paintButton.onClick -= OnPaintButtonClick;
		editOrbitButton.onClick -= OnEditOrbitClick;
		editConfirmButton.onClick -= OnEditConfirmClick;
		editCancelButton.onClick -= OnEditCancelClick;
		slider0.onValueChanged.RemoveListener(OnSlider0Change);
		slider1.onValueChanged.RemoveListener(OnSlider1Change);
		input0.onEndEdit.RemoveListener(OnInput0ValueEnd);
		input1.onEndEdit.RemoveListener(OnInput1ValueEnd);
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
		UpdateSelfInfo();
		UpdateOrbitInfo();
		if (orbitEditMode)
		{
			// The slider the user currently has selected is not overwritten, so a drag in progress
			// keeps its value.
			GameObject selectedObject = (EventSystem.current != null) ? EventSystem.current.currentSelectedGameObject : null;
			if (selectedObject != slider0.gameObject)
			{
				sliderEventLock = true;
				slider0.value = (float)controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius;
				sliderEventLock = false;
			}
			if (selectedObject != slider1.gameObject)
			{
				sliderEventLock = true;
				// Each slider that isn't selected is reset to the orbit radius every frame.
				slider1.value = (float)controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius;
				sliderEventLock = false;
			}
		}
	}

	public override void _OnLateUpdate()
	{
	}

	public void UpdateSelfInfo()
	{
		sbw.Length = 0;
		// The title runs from star radius to maximum orbit radius; for example, 0.5 and 4 give
		// "0.5 ~ 4.0 AU", with the unit translated.
		sbw.Append(controlPanel.selection.viewDysonSphereLayer.starRadius.ToString("F1"));
		sbw.Append(" ~ ");
		sbw.Append(controlPanel.selection.viewDysonSphereLayer.maxOrbitRadius.ToString("F1"));
		sbw.Append(" ");
		sbw.Append("AU".Translate());
		titleText.text = sbw.ToString();
		pointGraphs.gaugePoints = controlPanel.selection.viewDysonSphereLayer.nodePoints;
		// Shown as cpReferNodeCount over nodeCount, for example "3 / 12".
		nodeCntText.text = controlPanel.selection.viewDysonSphereLayer.cpReferNodeCount + " / " + controlPanel.selection.viewDysonSphereLayer.nodeCount;
		frameCntText.text = controlPanel.selection.viewDysonSphereLayer.frameCount.ToString();
		shellCntText.text = controlPanel.selection.viewDysonSphereLayer.shellCount.ToString();
		sbw.Length = 0;
		sbw.Append("Orbit Construction Speed".Translate());
		sbw.Append(" ");
		// F0 rounds the multiplier, so 150.4 shows as 150%.
		sbw.Append(editor.sphere.energySystem.layerConstructSpeedMultiplier.ToString("F0"));
		sbw.Append("%");
		layerGenText.text = sbw.ToString();
	}

	public void UpdateOrbitInfo()
	{
		sbw.Length = 0;
		sbw.Append("Radius".Translate());
		sbw.Append(" ");
		sbw.Append(controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius.ToString("F2"));
		sbw.Append(" ");
		sbw.Append("AU".Translate());
		radiusText.text = sbw.ToString();
		// The translated label is a format string; the angle sign, or Ω below, goes into its first
		// placeholder.
		inclinationLable.text = string.Format("Inclination".Translate(), "∠");
		// This is written every frame, even in edit mode, so confirm always parses the layer's
		// current values.
		inclinationValue.text = controlPanel.selection.viewDysonSphereLayer.protoOrbit.inclination.ToString("F2");
		anLable.text = string.Format("Longitude of Ascending Node".Translate(), "Ω");
		anValue.text = controlPanel.selection.viewDysonSphereLayer.protoOrbit.longitude.ToString("F2");
	}

	public void OnClearLayerButtonClick(int obj)
	{
		// The clear operation is created while the layer still holds its nodes, frames, shells and
		// paints. The selection is reset only after the layer is emptied.
		editor.AddOperation(new UIDEClearLayer(controlPanel.selection.viewStarData.id, controlPanel.selection.viewLayer.id));
		ClearLayer();
		controlPanel.selection.ResetSelection();
	}

	public void ClearLayer()
	{
		controlPanel.selection.viewDysonSphereLayer.ClearNodes();
		controlPanel.selection.viewDysonSphereLayer.ClearFrames();
		controlPanel.selection.viewDysonSphereLayer.ClearShells();
		controlPanel.selection.viewDysonSphereLayer.ClearPaints();
	}

	public void OnPaintButtonClick(int obj)
	{
		controlPanel.selection.ResetSelection();
		controlPanel.CloseAllBrushWindow();
		controlPanel.SetPages(new int[2] { 6, 1 }, 0);
	}

	public void OnEditOrbitClick(int obj)
	{
		sliderEventLock = true;
		// Only slider0's maximum is set and its minimum is kept. slider1 takes both ends from the
		// sphere's orbit radius limits.
		slider0.maxValue = controlPanel.selection.viewDysonSphereLayer.sphere.maxOrbitRadius;
		slider0.value = (float)controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius;
		sliderEventLock = false;
		sliderEventLock = true;
		slider1.minValue = controlPanel.selection.viewDysonSphereLayer.sphere.minOrbitRadius;
		slider1.maxValue = controlPanel.selection.viewDysonSphereLayer.sphere.maxOrbitRadius;
		slider1.value = (float)controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius;
		sliderEventLock = false;
		// Confirm applies the radius parsed from this text. It starts at one decimal, so a radius
		// of 2.34 becomes 2.3 unless it is edited.
		input1.text = controlPanel.selection.viewDysonSphereLayer.protoOrbit.radius.ToString("F1");
		orbitEditMode = true;
	}

	public void OnEditConfirmClick(int obj)
	{
		float num = 0f;
		float num2 = 0f;
		string text = inclinationValue.text;
		if (text != null && text.Length > 0)
		{
			try
			{
				text = text.Trim();
				// A value ending in a degree sign is not applied. The number without the sign goes
				// to the editor environment's inclination field, and the longitude is handled the
				// same way. The method then returns and edit mode stays on.
				if (text.EndsWith("°"))
				{
					EditorFloatInput inclVal = controlPanel.editor._editorEnv.inclVal;
					string text2 = text;
					int startIndex = 0;
					int num3 = text.Length - 1;
					inclVal.text = text2.Substring(startIndex, num3);
					EditorFloatInput anVal = controlPanel.editor._editorEnv.anVal;
					text2 = anValue.text;
					anVal.text = text2.EndsWith("°") ? text2.Substring(startIndex, text2.Length - 1) : text2;
					return;
				}
				// A parse failure falls into the catch and returns, so nothing is applied and edit
				// mode stays on. Empty text leaves the value at 0.
				num = float.Parse(text);
			}
			catch (Exception)
			{
				return;
			}
		}
		text = anValue.text;
		if (text != null && text.Length > 0)
		{
			try
			{
				text = text.Trim();
				if (text.EndsWith("°"))
				{
					EditorFloatInput anVal = controlPanel.editor._editorEnv.anVal;
					string text2 = text;
					int startIndex = 0;
					int num3 = text.Length - 1;
					anVal.text = text2.Substring(startIndex, num3);
					return;
				}
				num2 = float.Parse(text);
			}
			catch (Exception)
			{
				return;
			}
		}
		// The operation is added before the layer is changed.
		editor.AddOperation(new UIDEOperationAdjustOrbit(controlPanel.selection.viewStarData.index, controlPanel.selection.viewDysonSphereLayer.orbitId, input1.text.ToDouble(), num, num2));
		controlPanel.selection.viewDysonSphereLayer.orbitRadius = (float)input1.text.ToDouble();
		// Zero means keep. An inclination of 0.00 leaves the layer's inclination as it was, and
		// the same goes for longitude.
		if (num != 0f)
		{
			controlPanel.selection.viewDysonSphereLayer.protoOrbit.inclination = num;
		}
		if (num2 != 0f)
		{
			controlPanel.selection.viewDysonSphereLayer.protoOrbit.longitude = num2;
		}
		// The swarm is told of the change only after radius, inclination and longitude are all
		// written.
		controlPanel.editor.sphere.swarm.NotifyOrbitUpdate();
		orbitEditMode = false;
	}

	public void OnEditCancelClick(int obj)
	{
		// Cancel clears both inputs and leaves the layer's orbit untouched.
		input0.text = null;
		input1.text = null;
		orbitEditMode = false;
	}

	public void OnSlider0Change(float val)
	{
		if (sliderEventLock)
		{
			return;
		}
		// Copies the slider value, with two decimals, into the editor environment's radius field.
		UIDEEditorEnv editorEnv = controlPanel.editor._editorEnv;
		string text = val.ToString("F2");
		editorEnv.radVal.text = text;
		sliderEventLock = true;
		// slider1's range is widened to hold the value before it is set. For example, with slider1
		// at 0.5..4 and val 0.3, slider1.minValue becomes 0.3.
		if (slider1.maxValue <= val)
		{
			slider1.maxValue = val;
		}
		else if (slider1.minValue >= val)
		{
			slider1.minValue = val;
		}
		slider1.value = val;
		sliderEventLock = false;
		// A field the user is typing in keeps its text.
		if (!input1.isFocused)
		{
			input1.text = val.ToString("F2");
		}
	}

	public void OnSlider1Change(float val)
	{
		if (sliderEventLock)
		{
			return;
		}
		// Unlike slider0's handler, this one writes input1 even while it has focus.
		input1.text = val.ToString("F2");
		UIDEEditorEnv editorEnv = controlPanel.editor._editorEnv;
		string text = val.ToString("F2");
		editorEnv.radVal.text = text;
		sliderEventLock = true;
		if (slider0.maxValue <= val)
		{
			slider0.maxValue = val;
		}
		else if (slider0.minValue >= val)
		{
			slider0.minValue = val;
		}
		slider0.value = val;
		sliderEventLock = false;
		if (!input0.isFocused)
		{
			input0.text = val.ToString("F2");
		}
	}

	public void OnInput0ValueEnd(string val)
	{
	}

	public void OnInput1ValueEnd(string val)
	{
		if (sliderEventLock)
		{
			return;
		}
		// A trailing "AU" is cut off, so "2.5AU" becomes "2.5". Text that still won't parse as a
		// double is ignored.
		if (val.EndsWith("AU"))
		{
			val = val.Substring(0, val.Length - 2);
		}
		if (!double.TryParse(val, out var val2))
		{
			return;
		}
		sliderEventLock = true;
		// Each slider's range is widened if needed and then its value is set, all under the lock
		// so neither slider handler runs.
		if (slider0.maxValue <= val2)
		{
			slider0.maxValue = (float)val2;
		}
		else if (slider0.minValue >= val2)
		{
			slider0.minValue = (float)val2;
		}
		slider0.value = (float)val2;
		if (slider1.maxValue <= val2)
		{
			slider1.maxValue = (float)val2;
		}
		else if (slider1.minValue >= val2)
		{
			slider1.minValue = (float)val2;
		}
		slider1.value = (float)val2;
		sliderEventLock = false;
		if (!input0.isFocused)
		{
			// input0 gets the stripped text as typed, not reformatted.
			input0.text = val;
		}
	}
}
