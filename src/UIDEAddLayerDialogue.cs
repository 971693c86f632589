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
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnViewStarChange(DysonSphere dysonSphere)
	{
	}

	public bool sliderEventLock;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RandomizeParams(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnOkClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCancelClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider0Change(float val)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider1Change(float val)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSlider2Change(float val)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput0ValueEnd(string val)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput1ValueEnd(string val)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnInput2ValueEnd(string val)
	{
	}
}
