/*
 * Holds the selection panel for a reform tool: colour and type buttons with their images, two
 * selection groups, a canvas group, custom colours and a palette panel. The only shown path is a
 * type click, which passes its data straight to the reform tool's brush type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReformSelect : ManualBehaviour
{
 public override void _OnCreate()
 {
 }

 public override void _OnDestroy()
 {
 }

 public override bool _OnInit()
 {
  return true;
 }

 public override void _OnFree()
 {
 }

 public override void _OnOpen()
 {
 }

 public override void _OnClose()
 {
 }

 public override void _OnUpdate()
 {
 }

 public void ResetGroupAlphas()
 {
 }

 public void OnColorSelectClicked(int data)
 {
 }

 public void OnColorSelectCustomClicked(int data)
 {
 }

 public void DoColorChange(object _obj)
 {
 }

 public void OnTypeSelectClicked(int data)
 {
  // The value goes in unchanged, so each type button's data must be a brush type the tool accepts,
  // and reformTool must be set before any click or this throws.
  this.reformTool.brushType = data;
 }

 public void CloseReformColor()
 {
 }

 public void CloseReformType()
 {
 }

 [SerializeField]
 public UIButton[] colorSelectUIButtons;

 [SerializeField]
 public Image[] colorSelectImages;

 [SerializeField]
 public Image[] customAlphaImages;

 [SerializeField]
 public Image[] defaultAlphaImages;

 [SerializeField]
 public UIButton[] typeSelectUIButtons;

 [SerializeField]
 public CanvasGroup reformSelectCanvas;

 public GameObject reformTypeGroup;

 public GameObject reformColorGroup;

 public UIColorPalettePanel colorPalette;

 public Color[] customColors;

 public BuildTool_Reform reformTool;

 public PlatformSystem platform;

 public float reformSelectAlpha;

 public int customColIdx;
}
