/*
 * Lists capture resolutions that fit within texture limits and keeps the combo box choice,
 * selectedResolution and its label in step. It also takes an HD screenshot of the game camera when
 * the capture button or key is used. _OnCreate must fill the list before any selection is read,
 * since _get_selected_resolution indexes it. Opening forces a refresh, and each update refreshes
 * only when the picked size changes and then checks the hotkey.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenshotTool : ManualBehaviour
{
 // The resolutions the tool offers: the screen's, and the wide screen sizes that fit in a texture.
 public override void _OnCreate()
 {
  // Entries are added in this order, so index 0 is the screen size when it fits. Because 3840 ×
  // 2160 and 7680 × 4320 always pass the limits below, the list is never empty after this. No
  // duplicate check is made, so a 3840 × 2160 screen appears twice.
  resolutions = new List<IntVector2>();
  maxTextureSizeX = 16384;
  maxTextureSizeY = 16384;
  _add_resolution(Screen.width, Screen.height);
  _add_resolution(1920, 1080, 2);
  _add_resolution(1920, 1080, 4);
  // Called after all items are added, so the combo box shows the full list.
  resolutionComboBox.UpdateItems();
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

 public override void _OnRegEvent()
 {
  // Each += here has a matching -= in _OnUnregEvent, so registering again after unregistering does
  // not call a handler twice.
  captureButton.onClick += OnCaptureButtonClick;
  closeButton.onClick += OnCloseButtonClick;
 }

 public override void _OnUnregEvent()
 {
  captureButton.onClick -= OnCaptureButtonClick;
  closeButton.onClick -= OnCloseButtonClick;
 }

 public override void _OnOpen()
 {
  // Forced so the label is rewritten on every open even when the pick equals selectedResolution.
  _get_selected_resolution(true);
 }

 public override void _OnClose()
 {
 }

 public override void _OnUpdate()
 {
  // The combo box choice is polled here each frame, and the unforced call returns early when the
  // size has not changed.
  _get_selected_resolution();
  _hotkeys();
 }

 // The game camera's picture is written at the chosen resolution into the screenshot folder of the game's data.
 public void OnCaptureButtonClick(int obj)
 {
  // Re-read first so the width, height and label passed below match the combo box even if no
  // update has run since it changed.
  _get_selected_resolution();
  GameCamera.CaptureHDScreenshot(selectedResolution.x, selectedResolution.y, _tmp_reso_str, DSPGame.gameDataPath);
 }

 public void OnExploreButtonClick(int obj)
 {
 }

 public void OnPauseButtonClick(int obj)
 {
 }

 public void OnCloseButtonClick(int obj)
 {
  _Close();
 }

 public void OnResetButtonClick(int obj)
 {
 }

 public void OnHideButtonClick(int obj)
 {
 }

 public void _add_resolution(int w, int h, int s = 1)
 {
  // A size is kept only if each scaled side is at most 16384 and the pixel count is at most
  // maxTextureSizeMul. For example, 1920 × 1080 at s = 4 gives 7680 × 4320 and 33,177,600 pixels,
  // which is within 106,168,320, so it is kept. The long cast keeps the product from wrapping as
  // an int.
  if (w * s > maxTextureSizeX || h * s > maxTextureSizeY || (long)w * h * s * s > maxTextureSizeMul)
  {
   return;
  }
  // Both lists get one entry in the same call, which keeps combo item i pointing at
  // resolutions[i]. A rejected size is added to neither list.
  resolutions.Add(new IntVector2(w * s, h * s));
  resolutionComboBox.Items.Add((w * s) + " × " + (h * s));
 }

 public void _update_fade()
 {
 }

 // The resolution picked in the combo box (the first while none is), shown in the resolution text.
 public void _get_selected_resolution(bool force_update = false)
 {
  // Clamp also maps an index past the end to the last entry; for example, with 3 sizes an index of
  // 5 becomes 2.
  IntVector2 picked = resolutions[Mathf.Clamp(resolutionComboBox.itemIndex, 0, resolutions.Count - 1)];
  if (!force_update && picked.x == selectedResolution.x && picked.y == selectedResolution.y)
  {
   return;
  }
  selectedResolution = picked;
  // The label uses the same "w × h" form as the combo items and is kept in _tmp_reso_str for the
  // capture call.
  _tmp_reso_str = selectedResolution.x + " × " + selectedResolution.y;
  resolutionText.text = _tmp_reso_str;
 }

 public void _get_camera_settings()
 {
 }

 public void _get_postfx_settings()
 {
 }

 public void _update_buttons()
 {
 }

 public void _determine_close()
 {
 }

 public void Determine()
 {
 }

 // The capture key takes the screenshot.
 public void _hotkeys()
 {
  if (VFInput.GetBindingDown(BuiltinKey.确认截图))
  {
   // The handler does not read its int argument, so 0 serves only to fill it.
   OnCaptureButtonClick(0);
  }
 }

 [SerializeField]
 public CanvasGroup canvasGroup;

 [SerializeField]
 public UIButton captureButton;

 [SerializeField]
 public Text captureButtonText;

 [SerializeField]
 public UIButton exploreButton;

 [SerializeField]
 public UIButton pauseButton;

 [SerializeField]
 public UIButton closeButton;

 [SerializeField]
 public UIButton resetButton;

 [SerializeField]
 public UIButton hideButton;

 [SerializeField]
 public UIComboBox resolutionComboBox;

 [SerializeField]
 public Text resolutionText;

 [SerializeField]
 public Slider cameraYawSlider;

 [SerializeField]
 public Slider cameraPitchSlider;

 [SerializeField]
 public Slider cameraRollSlider;

 [SerializeField]
 public Slider cameraPanXSlider;

 [SerializeField]
 public Slider cameraPanYSlider;

 [SerializeField]
 public Slider cameraPanZSlider;

 [SerializeField]
 public Slider cameraFovXSlider;

 [SerializeField]
 public Text cameraYawSliderText;

 [SerializeField]
 public Text cameraPitchSliderText;

 [SerializeField]
 public Text cameraRollSliderText;

 [SerializeField]
 public Text cameraPanXSliderText;

 [SerializeField]
 public Text cameraPanYSliderText;

 [SerializeField]
 public Text cameraPanZSliderText;

 [SerializeField]
 public Text cameraFovXSliderText;

 [SerializeField]
 public UIToggle cameraFovXToggle;

 [SerializeField]
 public Toggle atmosBluringToggle;

 [SerializeField]
 public Slider bloomEffectSlider;

 [SerializeField]
 public Slider explosureSlider;

 [SerializeField]
 public Slider contrastSlider;

 [SerializeField]
 public Text bloomEffectSliderText;

 [SerializeField]
 public Text explosureSliderText;

 [SerializeField]
 public Text contrastSliderText;

 [SerializeField]
 public Text pauseButtonText;

 [SerializeField]
 public Image pauseButtonIcon;

 [SerializeField]
 public Image pauseButtonEffect;

 [SerializeField]
 public Sprite playingSprite;

 [SerializeField]
 public Sprite pauseSprite;

 /// <summary>
 /// Index-aligned with resolutionComboBox.Items, as _add_resolution appends to both together.
 /// </summary>
 public List<IntVector2> resolutions;

 public IntVector2 selectedResolution;

 public string _tmp_reso_str;

 public int maxTextureSizeX;

 public int maxTextureSizeY;

 /// <summary>
 /// Cap on the total pixels of a scaled size, checked in _add_resolution as a long product.
 /// </summary>
 public const int maxTextureSizeMul = 106168320;

 public float fade;

 public float fadeDir;

 [NonSerialized]
 public bool hideUI;

 public float _hotkey_cd;
}
