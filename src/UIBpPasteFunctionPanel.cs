/*
 * Holds the blueprint-paste function panel's references: groups for force-lay, lay-reform, reform
 * and soil, the lay, skip and force-lay buttons, texts for the lay key and the reform and soil
 * counts, two item colours, and the paste tool.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIBpPasteFunctionPanel : ManualBehaviour
{
	[SerializeField]
	public GameObject forceLayGroup;

	[SerializeField]
	public GameObject layReformGroup;

	[SerializeField]
	public GameObject reformGroup;

	[SerializeField]
	public GameObject soilGroup;

	[SerializeField]
	public UIButton layBtn;

	[SerializeField]
	public UIButton skipBtn;

	[SerializeField]
	public UIButton forceLayBtn;

	[SerializeField]
	public Text layBtnText;

	[SerializeField]
	public Text layBtnKeyText;

	[SerializeField]
	public Text reformCountText;

	[SerializeField]
	public Text soilCountText;

	/// <summary>
	/// getItemColor and costItemColor are separate Inspector colours, so each can be tuned without
	/// touching the other.
	/// </summary>
	[SerializeField]
	public Color getItemColor;

	[SerializeField]
	public Color costItemColor;

	public BuildTool_BlueprintPaste pasteBuildTool;

	public override void _OnRegEvent()
	{
		this.layBtn.onClick += this.OnLayButtonClick;
	}

	public override void _OnUnregEvent()
	{
		this.layBtn.onClick -= this.OnLayButtonClick;
	}

	// The lay button works while every preview of the paste can be built.
	public override void _OnUpdate()
	{
		this.layBtn.button.interactable = this.pasteBuildTool.allOk;
	}

	public void OnLayButtonClick(int obj)
	{
		this.pasteBuildTool.Paste();
	}
}
