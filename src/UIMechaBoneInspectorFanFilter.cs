/*
 * Binds a fan voxel filter's axis and angle to a combo box, a slider and a text field, and asks
 * the mecha editor's data controller to rebuild the shape after each user edit. RefreshUI runs on
 * open and copies the filter's values into the controls while event_lock is set, so the change
 * handlers those writes fire return early. The handlers write back through the no-notify setters,
 * so the slider and the text field don't set each other off.
 */
#pragma warning disable
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using static UnityEngine.Mathf;
using static UnityEngine.RectTransformUtility;
using static UnityEngine.Application;

public class UIMechaBoneInspectorFanFilter : UIMechaBoneInspectorBase
{
	public VoxelFilter_Fan filter;

	public UIComboBox axisBox;
	public Slider angleSlider;
	public InputField angleInput;

	/// <summary>
	/// While true, all three change handlers return at once; RefreshUI sets it only around its own
	/// writes to the controls.
	/// </summary>
	public bool event_lock;

	public override void _OnCreate()
	{
        base._OnCreate();
	}

	public override void _OnDestroy()
	{
		base._OnDestroy();
	}

	public override bool _OnInit()
	{
		return base._OnInit();
	}

	public override void _OnFree()
	{
		base._OnFree();
	}

	public override void _OnRegEvent()
	{
		base._OnRegEvent();
	}

	public override void _OnUnregEvent()
	{
		base._OnUnregEvent();
	}

	public override void _OnOpen()
	{
		base._OnOpen();

        RefreshUI();
	}

	public override void _OnClose()
	{
		base._OnClose();
	}

	public override void _OnUpdate()
	{
		base._OnUpdate();
	}

	public override void _OnLateUpdate()
	{
		base._OnLateUpdate();
	}

	public void RefreshUI()
    {
		event_lock = true;
		axisBox.itemIndex = filter.axis;
		angleSlider.value = filter.angle;
		angleInput.text = filter.angle.ToString("");

		event_lock = false;
	}


	public void OnAngleInputEndEdit(string text)
    {
		if (event_lock) return;
		if (float.TryParse(text, out float result))
        {
			// Typed values are clamped to -180..180, so "250" becomes 180 and both controls show
			// it; the filter stores the value cut to an int, so "12.7" is stored as 12.
			result = Mathf.Clamp(result, -180, 180);
			angleInput.SetTextWithoutNotify(result.ToString());
			angleSlider.SetValueWithoutNotify(result);
			filter.angle = (int)result;
			UIRoot.instance.uiGame.mechaEditor.dataController.RebuildShape();
        }
        else
        {
			// On text that doesn't parse, the shape is still rebuilt and the field goes back to
			// the filter's current angle.
			UIRoot.instance.uiGame.mechaEditor.dataController.RebuildShape();
			angleInput.SetTextWithoutNotify(filter.angle.ToString());
        }
    }
	public void OnAngleSliderValueChange(float val)
	{
		if (event_lock) return;
		// The filter gets the slider value cut to an int, while the text field shows the raw
		// float.
		filter.angle = (int)val;
		angleInput.SetTextWithoutNotify(val.ToString());
		UIRoot.instance.uiGame.mechaEditor.dataController.RebuildShape();

	}

	public void OnAxisBoxItemIndexChange()
    {
		if (event_lock) return;
		filter.axis = axisBox.itemIndex;
		UIRoot.instance.uiGame.mechaEditor.dataController.RebuildShape();
	}

}
