using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenshotTool : ManualBehaviour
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

 public override void _OnRegEvent()
 {
 }

 public override void _OnUnregEvent()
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

 public void OnCaptureButtonClick(int obj)
 {
 }

 public void OnExploreButtonClick(int obj)
 {
 }

 public void OnPauseButtonClick(int obj)
 {
 }

 public void OnCloseButtonClick(int obj)
 {
 }

 public void OnResetButtonClick(int obj)
 {
 }

 public void OnHideButtonClick(int obj)
 {
 }

 public void _add_resolution(int w, int h, int s = 1)
 {
 }

 public void _update_fade()
 {
 }

 public void _get_selected_resolution(bool force_update = false)
 {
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

 public void _hotkeys()
 {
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

 public List<IntVector2> resolutions;

 public IntVector2 selectedResolution;

 public string _tmp_reso_str;

 public int maxTextureSizeX;

 public int maxTextureSizeY;

 public const int maxTextureSizeMul = 106168320;

 public float fade;

 public float fadeDir;

 [NonSerialized]
 public bool hideUI;

 public float _hotkey_cd;
}
