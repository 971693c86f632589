/*
 * Dialogue that gathers a radius, an inclination and a longitude for a new sphere layer through
 * three slider and text-field pairs, and adds the layer on OK. Opening it loads the slider ranges
 * and starting values from the editor's sphere. After that, each slider change rewrites its field,
 * and each finished edit of a field is parsed back into its slider by the shared InputToSlider, so
 * the sliders always hold the values OK submits. sliderEventLock keeps the fields from being
 * rewritten while the ranges are being loaded. The editor and controlPanel references must be
 * assigned before the dialogue opens or closes.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Experimental.Rendering;

public class UIDEAddLayerDialogue : ManualBehaviour
{
	public UIDysonEditor editor;

	public UIDEControlPanel controlPanel;

	[UnityEngine.SerializeField]
	public Image slider0Fg;

	[UnityEngine.SerializeField]
	public Slider slider0;

	[UnityEngine.SerializeField]
	public InputField input0;

	[UnityEngine.SerializeField]
	public Slider slider1;

	[UnityEngine.SerializeField]
	public InputField input1;

	[UnityEngine.SerializeField]
	public Slider slider2;

	[UnityEngine.SerializeField]
	public InputField input2;

	[UnityEngine.SerializeField]
	public UIButton okButton;

	[UnityEngine.SerializeField]
	public UIButton cancelButton;

	[UnityEngine.SerializeField]
	public UIButton randomizeButton;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
		// Every handler added here is removed in _OnUnregEvent with the same delegate, so the two
		// methods must change together.
		this.okButton.onClick += this.OnOkClick;
		this.cancelButton.onClick += this.OnCancelClick;
		this.slider0.onValueChanged.AddListener(this.OnSlider0Change);
		this.slider1.onValueChanged.AddListener(this.OnSlider1Change);
		this.slider2.onValueChanged.AddListener(this.OnSlider2Change);
		this.input0.onEndEdit.AddListener(this.OnInput0ValueEnd);
		this.input1.onEndEdit.AddListener(this.OnInput1ValueEnd);
		this.input2.onEndEdit.AddListener(this.OnInput2ValueEnd);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
		this.okButton.onClick -= this.OnOkClick;
		this.cancelButton.onClick -= this.OnCancelClick;
		this.slider0.onValueChanged.RemoveListener(this.OnSlider0Change);
		this.slider1.onValueChanged.RemoveListener(this.OnSlider1Change);
		this.slider2.onValueChanged.RemoveListener(this.OnSlider2Change);
		this.input0.onEndEdit.RemoveListener(this.OnInput0ValueEnd);
		this.input1.onEndEdit.RemoveListener(this.OnInput1ValueEnd);
		this.input2.onEndEdit.RemoveListener(this.OnInput2ValueEnd);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		// The sliders are reset on each open; with no sphere in view, OnViewStarChange returns at
		// once and the sliders keep their last values.
		this.OnViewStarChange(this.editor.sphere);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		// The orbit tip opened by a refused OK is hidden whenever the dialogue closes, whether
		// through OK or Cancel.
		this.controlPanel.orbitErrorTip._Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
	}

	// The radius slider spans the sphere's orbit limits (starting at its default orbit), the inclination
	// 0..90 and the longitude 0..360 degrees.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnViewStarChange(DysonSphere dysonSphere)
	{
		if (dysonSphere == null)
		{
			return;
		}
		// The lock stops the OnSlider*Change handlers from writing text while ranges and values
		// are set; the fields are written once below, after unlocking.
		this.sliderEventLock = true;
		this.slider0.maxValue = dysonSphere.maxOrbitRadius;
		this.slider0.minValue = dysonSphere.minOrbitRadius;
		this.slider0.value = dysonSphere.defOrbitRadius;
		this.slider1.minValue = 0f;
		this.slider1.maxValue = 90f;
		this.slider1.value = 0f;
		this.slider2.minValue = 0f;
		this.slider2.maxValue = 360f;
		this.slider2.value = 0f;
		this.sliderEventLock = false;
		// The radius shows whole numbers and the angles one decimal: a default radius of 4000
		// gives "4000", and the angle sliders give "0.0".
		this.input0.text = this.slider0.value.ToString("0");
		this.input1.text = this.slider1.value.ToString("0.0");
		this.input2.text = this.slider2.value.ToString("0.0");
	}

	public bool sliderEventLock;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RandomizeParams(int obj)
	{
	}

	// A layer is added to the sphere at the radius, inclination and longitude the sliders hold; the editor turns
	// to it. A radius the sphere refuses (too near another layer, or no layer left) keeps the dialogue open, the orbit
	// tip saying why.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnOkClick(int obj)
	{
		// The three slider values are passed as they stand; AddLayer returns null when it refuses
		// them.
		DysonSphereLayer layer = this.editor.sphere.AddLayer(this.slider0.value, this.slider1.value, this.slider2.value);
		if (layer == null)
		{
			this.controlPanel.orbitErrorTip.SetText("轨道半径无效".Translate());
			this.controlPanel.orbitErrorTip._Open();
			return;
		}
		// The editor turns to the new layer only on success; the failure path above returns with
		// the dialogue still open.
		this.editor.layerIndex = layer.id;
		this._Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCancelClick(int obj)
	{
		this._Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider0Change(float val)
	{
		// Ignored while OnViewStarChange holds the lock.
		if (!this.sliderEventLock)
		{
			this.input0.text = val.ToString("0");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider1Change(float val)
	{
		if (!this.sliderEventLock)
		{
			this.input1.text = val.ToString("0.0");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider2Change(float val)
	{
		if (!this.sliderEventLock)
		{
			this.input2.text = val.ToString("0.0");
		}
	}

	// The typed number goes to the slider (which keeps it in range); a text that is none shows the slider's.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InputToSlider(string val, Slider slider, InputField input, string format)
	{
		float f;
		// Parsing uses the invariant culture, so "12.5" reads as 12.5 whatever the locale. Setting
		// slider.value lets the slider clamp to its range, so 120 typed into the 0..90 inclination
		// field becomes 90 and the field is rewritten as "90.0".
		if (float.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f))
		{
			slider.value = f;
		}
		// This also runs after a failed parse: typing "abc" leaves the slider untouched and the
		// field shows its current value again.
		input.text = slider.value.ToString(format);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput0ValueEnd(string val)
	{
		UIDEAddLayerDialogue.InputToSlider(val, this.slider0, this.input0, "0");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput1ValueEnd(string val)
	{
		UIDEAddLayerDialogue.InputToSlider(val, this.slider1, this.input1, "0.0");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput2ValueEnd(string val)
	{
		UIDEAddLayerDialogue.InputToSlider(val, this.slider2, this.input2, "0.0");
	}
}
