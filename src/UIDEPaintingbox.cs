/*
 * Drives the Dyson painting toolbar. Mode buttons open, switch or close editor.brush_paint by
 * setting paintGridMode, and the palette button toggles the color palette panel. The grid button
 * toggles either a brush settings panel or a grid option group, depending on how it was pressed.
 * The switch handle's position and color are derived from paintGridMode. Button handlers are
 * attached in _OnCreate and removed in _OnDestroy; the selection listener runs between _OnOpen and
 * _OnClose and keeps the shared painting color and the swatch in step with the brush.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDEPaintingbox : ManualBehaviour
{
    // Inspector
    [SerializeField] public UIDysonEditor editor;
    [SerializeField] public UIDysonBrush_Paint brush_paint;
    [SerializeField] public UIDEColorPalettePanel colorPalette;
    [SerializeField] public UIButton optionButtonPrefab;
    [SerializeField] public RectTransform colorPaletteButtonRect;
    [SerializeField] public UIButton colorPaletteButton;
    [SerializeField] public UIButton nodeButton;
    [SerializeField] public UIButton frameButton;
    [SerializeField] public UIButton shellButton;
    [SerializeField] public UIButton gridButton;
    [SerializeField] public UIButton eraserButton;
    [SerializeField] public Image colorPaletteImg;

    // Variables
    public bool showColorPalette;
    [Header("Brush Setting Group")]
    [SerializeField] public GameObject brushSettingPanelGO;
    [SerializeField] public Slider brushStrengthSlider;
    [SerializeField] public UIButton brushSizePlusButton;
    [SerializeField] public UIButton brushSizeMinusButton;
    [SerializeField] public Text brushSizeText;
    [SerializeField] public RectTransform switchHandle;
    [SerializeField] public Image switchBar;
    [SerializeField] public Color color1;
    [SerializeField] public Color color2;
    /// <summary>
    /// Backing value for handlePosX; writing through the setter moves the handle with it.
    /// </summary>
    public float _handlePosX;
    public bool showBrushSetting;

    [Header("Grids Group")]
    [SerializeField] public RectTransform gridOptionGroup;
    [SerializeField] public UIButton gridToolButton;
    [SerializeField] public Image gridToolButtonImg;
    [SerializeField] public UIButton[] gridOptionButtons;
    [SerializeField] public Sprite[] gridOptionSprites;
    public bool showGridOption;

    public DysonSphereLayer layer;
    public bool restore_shell_flag;
    /// <summary>
    /// Last code passed to OnGridButtonClick; SetPaintingGrid sets it to -1.
    /// </summary>
    public int targetGrid;


    // Encapsulations
    public float targetHandlePosX
    {
        // -14 - 188 * paintGridMode while the brush is active, 0 otherwise: mode 0 gives -14 and
        // mode 1 gives -202.
        get
        {
            if (!brush_paint.active) return 0f;
            else return -14f + -188f * (float)brush_paint.paintGridMode;
        }
    }

    public float handlePosX
    {
        get { return this._handlePosX; }
        set
        {
            this._handlePosX = value;
            this.switchHandle.anchoredPosition = new Vector2(this._handlePosX, this.switchHandle.anchoredPosition.y);
        }
    }

    public Color targetSwitchBarColor
    {
        // color1 when the brush is inactive or in mode 0, color2 for every other mode.
        get
        {
            if (!brush_paint.active) return this.color1;
            return this.brush_paint.paintGridMode == 0 ? this.color1 : this.color2;
        }
    }

    public Color switchBarColor
    {
        // Read back from the handle position: below -100 reads as color1, otherwise color2, so
        // -202 reads color1 and -14 reads color2.
        get { return this.handlePosX < -100f ? this.color1 : this.color2; }
        set
        {
            // Writes the color to the bar, to both size buttons' images and to every highlighted,
            // pressed and disabled transition color, so hover and press states show the same
            // color.
            this.switchBar.color = value;
            this.brushSizePlusButton.button.image.color = value;
            foreach (UIButton.Transition tr in this.brushSizePlusButton.transitions) tr.highlightedColor = value;
            foreach (UIButton.Transition tr in this.brushSizePlusButton.transitions) tr.pressedColor = value;
            foreach (UIButton.Transition tr in this.brushSizePlusButton.transitions) tr.disabledColor = value;
            this.brushSizeMinusButton.button.image.color = value;
            foreach (UIButton.Transition tr in this.brushSizeMinusButton.transitions) tr.highlightedColor = value;
            foreach (UIButton.Transition tr in this.brushSizeMinusButton.transitions) tr.pressedColor = value;
            foreach (UIButton.Transition tr in this.brushSizeMinusButton.transitions) tr.disabledColor = value;
        }
    }


    // FUNCS
    #region LocalEvent Funcs
    public override void _OnCreate()
    {
        // Handlers attach on creation and detach in _OnDestroy, so they stay attached while the
        // panel is closed.
        this.colorPaletteButton.OnPointerDownFunc += this.OnColorPaletteButtonClick;
        this.nodeButton.OnPointerDownFunc += this.OnNodeButtonClick;
        this.frameButton.OnPointerDownFunc += this.OnFrameButtonClick;
        this.shellButton.OnPointerDownFunc += this.OnShellButtonClick;
        this.gridButton.OnPointerDownFunc += this.OnGridButtonClick;
        this.eraserButton.OnPointerDownFunc += this.OnEraserButtonClick;
    }

    public override void _OnDestroy()
    {
        this.colorPaletteButton.OnPointerDownFunc -= this.OnColorPaletteButtonClick;
        this.nodeButton.OnPointerDownFunc -= this.OnNodeButtonClick;
        this.frameButton.OnPointerDownFunc -= this.OnFrameButtonClick;
        this.shellButton.OnPointerDownFunc -= this.OnShellButtonClick;
        this.gridButton.OnPointerDownFunc -= this.OnGridButtonClick;
        this.eraserButton.OnPointerDownFunc -= this.OnEraserButtonClick;
    }

    public override bool _OnInit()
    {
        // The slider starts at the brush's current strength; OnBrushStrengthSliderValueChange
        // writes changes back.
        this.brushStrengthSlider.value = brush_paint.subPaintStrength;
        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnRegEvent()
    {
        // Snaps the handle and switch colors to their targets without easing.
        this.handlePosX = this.targetHandlePosX;
        this.switchBarColor = this.targetSwitchBarColor;
    }

    public override void _OnUnregEvent()
    {
    }

    /// <summary>
    /// Resets the switch visuals, shows the shared painting color in the swatch and starts
    /// listening for selection changes.
    /// </summary>
    public override void _OnOpen()
    {
        // 애니메이션 초기화
        this.switchHandle.localScale = new Vector3(1f, 1f, 1f);
        this.switchBar.color = this.color1;
        // This setter assigns switchBar.color again and also recolors the size buttons.
        this.switchBarColor = this.color1;
        this.handlePosX = this.targetHandlePosX;
        this.colorPaletteImg.color = UIDEBrushTaskNode._paintingColor;

        this.brush_paint.onSelectionChange += this.OnSelectionChange;
    }

    public override void _OnClose()
    {
        this.brush_paint.onSelectionChange -= this.OnSelectionChange;
    }

    public override void _OnUpdate()
    {
        // (1f - 1f) is zero, so this always leaves the scale at 1.
        this.colorPaletteButtonRect.localScale = new Vector3(1f, 1f, 1f) - (1f - 1f) * new Vector3(0.11f, 0.11f, 1f);

        // Tints the grid tool button. While grid options show it gets halfway between the switch
        // color and gray with full alpha; while brush settings show, the switch color; otherwise,
        // gray.
        if (this.showGridOption)
        {
            Color c = Color.Lerp(targetSwitchBarColor, new Color(0.72f, 0.73f, 0.72f), 0.5f);
            c.a = 1f;
            this.gridToolButtonImg.color = c;
            return;
        }
        else if (this.showBrushSetting)
        {
            this.gridToolButtonImg.color = this.targetSwitchBarColor;
            return;
        }
        else
        {
            this.gridToolButtonImg.color = new Color(0.72f, 0.73f, 0.72f);
            return;
        }
    }

    #endregion

    #region Visual Funcs
    // 브러쉬 상태 UI 갱신
    public void UpdateUIElements()
    {
        // Shows or hides the brush settings panel from showBrushSetting. When shown, it also
        // clears the plus button's pressed state and paints both size buttons color2.
        if (this.showBrushSetting)
        {
            this.brushSizePlusButton.isPointerDown = false;
            this.brushSizePlusButton.button.image.color = this.color2;
            this.brushSizeMinusButton.button.image.color = this.color2;
            this.brushSettingPanelGO.SetActive(true);
            return;
        }
        this.brushSettingPanelGO.SetActive(false);

    }

    // 그리드 선택창 보여줌
    public void OpenGrid()
    {
        this.showGridOption = true;
        for (int i = 0; i < this.gridOptionButtons.Length; i++)
        {
            // Option buttons take sprites from index 6 on, so gridOptionSprites needs at least six
            // more entries than there are buttons. The lower indices are used for the node button
            // in OnGridOptionButtonClick.
            this.gridOptionButtons[i].button.image.sprite = this.gridOptionSprites[i + 6];
            this.gridOptionButtons[i].gameObject.SetActive(true);
        }
        this.gridOptionGroup.gameObject.SetActive(true);
    }

    // 그리드 선택창 숨김
    public void CloseGrid()
    {
        this.showGridOption = false;
        this.gridOptionGroup.gameObject.SetActive(false);
    }

    // 선택 변경 시 칠하는 색 갱신
    public void OnSelectionChange()
    {
        // Copies the brush color into the shared static UIDEBrushTaskNode._paintingColor, which
        // the color palette panel loads when it opens, and into the swatch.
        UIDEBrushTaskNode._paintingColor = this.brush_paint.paintingColor;
        this.colorPaletteImg.color = this.brush_paint.paintingColor;
    }
    #endregion

    #region Event Funcs
    // 브러쉬 메뉴창 닫기
    public void OnBrushPanelCloseButtonClick(int obj)
    {
        this.showBrushSetting = false;
    }

    // 브러쉬 세기 슬라이더
    public void OnBrushStrengthSliderValueChange(float val)
    {
        this.brush_paint.subPaintStrength = val;
    }

    // 브러쉬 범위 + 버튼
    public void OnBrushSizePlusButtonClick(int obj)
    {
        // Passes radius plus one to cursor.Set; no bound is checked here.
        this.brush_paint.overrideModel.cursor.Set(this.brush_paint.overrideModel.cursor.radius + 1);
    }

    // 브러쉬 범위 - 버튼
    public void OnBrushSizeMiunsButtonClick(int obj)
    {
        // Passes radius minus one to cursor.Set; no bound is checked here.
        this.brush_paint.overrideModel.cursor.Set(this.brush_paint.overrideModel.cursor.radius - 1);
    }

    // 그리드가 파워 그리드인지 일반 그리드인지
    public void OnSuperBrightnessButtonClick(int obj)
    {
        // Toggles between 0 and 1; any other mode becomes 0.
        this.brush_paint.paintGridMode = (this.brush_paint.paintGridMode == 0) ? 1 : 0;
    }

    // colorPaletteButton 누르면 컬러팔레트 창 보이기
    public void OnColorPaletteButtonClick(int obj)
    {
        // A second press closes the palette through its editor. The first opens it with the swatch
        // image, the cursor's slot, the color (144, 225, 227, 255) and a result handler.
        if (showColorPalette)
        {
            colorPalette.editor._Close();
            showColorPalette = false;
        }
        else
        {
            editor._Open("ColorPalette", "color", new object[]
            {
                colorPaletteImg,
                brush_paint.overrideModel.cursor.slot,
                new Color32(144, 225, 227, byte.MaxValue),
                new UIDysonPanel.ColoredHandler((_cpanel, _tar, _col, _idx) => {
                    // When the palette reports a color, the swatch takes it and the panel closes,
                    // leaving the toggle clear for the next press.
                    colorPaletteImg.color = _col;
                    colorPalette.editor._Close();
                    this.showColorPalette = false;
                })
            });
            showColorPalette = true;
        }
    }

    // 노드 그리기 모드
    public void OnNodeButtonClick(int obj)
    {
        // Any active painting mode closes on this button. Otherwise grid options and brush
        // settings are hidden, and painting opens with the current paintGridMode.
        if (this.brush_paint.active)
        {
            this.brush_paint._Close();
            return;
        }
        this.CloseGrid();
        this.showBrushSetting = false;
        this.brush_paint._Open("pwrpainting", "");
    }

    // 프레임 그리기 모드
    public void OnFrameButtonClick(int obj)
    {
        // Pressing the button for the mode already active closes the brush. Otherwise the brush is
        // marked inactive, switched to mode 1 and reopened.
        if (this.brush_paint.active && this.brush_paint.paintGridMode == 1)
        {
            this.brush_paint._Close();
            return;
        }
        this.CloseGrid();
        this.showBrushSetting = false;
        this.brush_paint.active = false;
        this.brush_paint.paintGridMode = 1;
        this.brush_paint._Open("pwrpainting", "");
    }

    // 쉘 그리기 모드
    public void OnShellButtonClick(int obj)
    {
        // Same toggle as the frame button, for mode 0.
        if (this.brush_paint.active && this.brush_paint.paintGridMode == 0)
        {
            this.brush_paint._Close();
            return;
        }
        this.CloseGrid();
        this.showBrushSetting = false;
        this.brush_paint.active = false;
        this.brush_paint.paintGridMode= 0;
        this.brush_paint._Open("pwrpainting", "");
    }

    // 그리드 버튼
    public void OnGridButtonClick(int obj)
    {
        // 0.4초 이상이면 브러쉬 메뉴창이 열리도록 함
        if (obj == 7 ||
            (obj == 6 && Time.realtimeSinceStartup - this.gridButton.downTime > 0.4))
        {
            // Long-press path (obj 7, or obj 6 held more than 0.4 s since gridButton.downTime):
            // toggles the brush settings panel and closes the grid options. Multiplying a Color by
            // 0.8 also scales its alpha, so a color2 with alpha 1 becomes 0.8 in the closed state.
            if (this.showBrushSetting)
            {
                this.showBrushSetting = false;
                this.UpdateUIElements();
                this.gridToolButtonImg.color = this.color2 * 0.8f;
            }
            else
            {
                this.showBrushSetting = true;
                this.UpdateUIElements();
                this.gridToolButtonImg.color = this.color2;
            }
            if (this.showGridOption)
            {
                this.showGridOption = false;
                this.gridOptionGroup.gameObject.SetActive(false);
                this.gridToolButtonImg.color = this.color2 * 0.8f;
            }
        }
        // 그리드 버튼 0.4초 이하의 마우스 클릭이면 그리드 선택창 열림
        else
        {
            // Short press: brush settings close and the grid options toggle.
            if (this.showBrushSetting)
            {
                this.showBrushSetting = false;
                this.UpdateUIElements();
                this.gridToolButtonImg.color = this.color2 * 0.8f;
            }
            if (this.showGridOption)
            {
                this.CloseGrid();
                this.gridToolButtonImg.color = this.color2 * 0.8f;

            }
            else
            {
                this.OpenGrid();
                this.gridToolButtonImg.color = this.color2;
            }
        }
        // Stores the code passed in, whichever branch ran.
        this.targetGrid = obj;
    }

    // 그리드 선택 색바
    public void SwitchPaintingGrid()
    {
        // Eases the handle one fifth of the way to its target per call: from -14 toward -202 it
        // moves to -51.6.
        this.handlePosX += (this.targetHandlePosX - this.handlePosX) / 5f;
        this.switchBarColor += (this.targetSwitchBarColor - this.switchBarColor) / 6f;
        // Squashes the bar to (0.96, 0.89, 0). The target color is then assigned directly,
        // replacing the eased value.
        this.switchBar.transform.localScale = new Vector3(1f, 1f, 1f) - 1f * new Vector3(0.04f, 0.11f, 1f);
        this.switchBarColor = this.targetSwitchBarColor;
        this.UpdateUIElements();
    }

    // 지우개
    public void OnEraserButtonClick(int obj)
    {
        // Mode 2 toggles off if active. Otherwise the brush opens in the eraser tool with mode 2,
        // which is also what grid option 0 sets.
        if (this.brush_paint.active && this.brush_paint.paintGridMode == 2)
        {
            this.brush_paint._Close();
            return;
        }
        this.CloseGrid();
        this.brush_paint.paintGridMode = 2;
        this.brush_paint._Open("eraser", "");
    }

    // 그리드 선택창 그리드 모드 없음
    public void OnGridToolButtonClick(int obj)
    {
        this.OnGridOptionButtonClick(0);
    }

    // 그리드 선택창 그리드 모드 실행
    public void OnGridOptionButtonClick(int gridMode)
    {
        // Grid option n sets paintGridMode to n + 2 and shows sprite n on the node button, so
        // option 0 gives mode 2.
        this.nodeButton.button.image.sprite = this.gridOptionSprites[gridMode];
        this.brush_paint.active = false;
        this.brush_paint.paintGridMode = gridMode + 2;
        this.brush_paint._Open("pwrpainting", "");
        this.showGridOption = false;
        this.gridOptionGroup.gameObject.SetActive(false);
    }

    // 그리드 선택창 그리드 모드 없음
    public void SetPaintingGrid()
    {
        // Clears the grid choice to -1 and hides each option button; the option group itself is
        // left as it is.
        this.targetGrid = -1;
        for (int i = 0; i < this.gridOptionButtons.Length; i++)
        {
            this.gridOptionButtons[i].gameObject.SetActive(false);
        }
    }
    #endregion
}
