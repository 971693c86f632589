/*
 * Runs an HSV color picker for the Dyson sphere paint brush, holding the current color in _color.
 * RefreshAll is the hub: it derives integer hue, saturation and value into hsva_tmp, rewrites the
 * text fields, moves the hue ring marker, palette, palette dot and slider bars, and copies the
 * color to editor.brush_paint. Each frame _OnUpdate first runs CheckMouseIn, then follows at most
 * one active drag. It moves that drag's marker to the mouse and calls the matching ChangeHSVA
 * method, which turns the position back into a component and calls RefreshAll. Those methods do
 * nothing while syncBrush is false.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class UIDEColorPalettePanel : ManualBehaviour
{
    // Inspector
    [SerializeField] public UIDysonEditor editor;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public Text titleText;
    [SerializeField] public TranslucentImage bgImage;
    [SerializeField] public UIButton eyedropper;

    // Images
    [SerializeField] public Image hueCircleBar;        // H이 높을수록 붉은색이 되는 원형 바퀴의 바, 밝기나 채도를 건드리지 않고 위치에 따라 유일한 색상을 맡음 (점과 곱해져서 사용됨)
    [SerializeField] public Image paletteBar;          // 정사각형 팔레트 위의 점
    [SerializeField] public Image finalColorImage;
    [SerializeField] public Image finalColorDot;       // 팔레트에 있는 작은 점
    [SerializeField] public Image paletteHueImage;
    [SerializeField] public Image SHueImage;
    [SerializeField] public Image SValueImage;
    [SerializeField] public Image VHueImage;
    [SerializeField] public Image HFloorImage;         // H슬라이더에서 채워지는 부분
    [SerializeField] public Image SFloorImage;
    [SerializeField] public Image VFloorImage;

    // Texts
    [SerializeField] public Text HText;
    [SerializeField] public Text SText;
    [SerializeField] public Text VText;
    [SerializeField] public InputField HInputField;
    [SerializeField] public InputField SInputField;
    [SerializeField] public InputField VInputField;
    [SerializeField] public InputField hexaDecInputField;

    // Details
    [SerializeField] public UIButton paletteBarUIButton;
    [SerializeField] public UIButton HUIButton;
    [SerializeField] public UIButton SUIButton;
    [SerializeField] public UIButton VUIButton;
    [SerializeField] public RectTransform hueCircleRectTrans;
    [SerializeField] public RectTransform paletteRectTrans;
    [SerializeField] public RectTransform HImageRectTrans;
    [SerializeField] public RectTransform SImageRectTrans;
    [SerializeField] public RectTransform VImageRectTrans;
    [SerializeField] public RectTransform hueCircleBarRectTrans;	// 움직이고 있는 원임
    [SerializeField] public RectTransform paletteBarRectTrans;      // 정사각형 팔레트 위의 점
    [SerializeField] public RectTransform HBarRectTrans;
    [SerializeField] public RectTransform SBarRectTrans;
    [SerializeField] public RectTransform VBarRectTrans;
    [SerializeField] public RectTransform paletteFixedTrans;    // 자식으로 paletteHue, paletteRhombus 순으로 쌓음
    /// <summary>
    /// lightColor, darkColor and the four tints after them are overwritten whenever backgroundColor
    /// is set, so inspector values here only hold until then.
    /// </summary>
    [SerializeField] public Color lightColor;
    [SerializeField] public Color darkColor;
    [SerializeField] public Color oriTextColor;
    [SerializeField] public Color changingTextColor;
    [SerializeField] public Color oriImageColor;
    [SerializeField] public Color changingImageColor;

    // Variables
    public bool hasAlpha;
    /// <summary>
    /// Gate for every ChangeHSVA method and OnRGBAChanged. CheckMouseIn clears it while the cursor
    /// is over the panel with no drag active and sets it otherwise; _OnOpen also sets it.
    /// </summary>
    public bool syncBrush;
    public Color32 _color;                                  // 지금 팔레트의 색깔
    /// <summary>
    /// Integer working copy of the color. RefreshAll stores hue as 0 to 360 and saturation and
    /// value as 0 to 100; the ChangeHSVA methods overwrite single fields before RefreshAll
    /// recomputes them all.
    /// </summary>
    public IntVector4 hsva_tmp;
    /// <summary>
    /// Screen mouse position, refreshed by CheckMouseIn at the start of every _OnUpdate and read by
    /// the drag branches.
    /// </summary>
    public Vector2 mousePos;
    public Camera worldCam;
    public string lastEndEditStr;                           // HSV, HEX 텍스트박스에 아무것도 없을 경우 이전의 텍스트값을 다시 집어넣어주기 위한 변수

    public DResponse onResponse;
    /// <summary>
    /// OnEyedropperClick fills this, and the pick callback looks up a non-public onResponse method
    /// on it.
    /// </summary>
    public object target;                                   // 나를 부른 얘
    /// <summary>
    /// Second argument passed to that onResponse call; OnEyedropperClick sets it to 0.
    /// </summary>
    public int index;

    // Positions
    public Vector2 rightClickPos;
    public double rightClickTime;
    public Vector2 hCircleSPos;                             // 원형 바퀴의 센터
    public Vector2 paletteTopSPos;                          // 그 안에 들어있는 팔레트 직사각형의 4점좌표
    public Vector2 paletteBottomSPos;
    public Vector2 paletteRightSPos;
    public Vector2 HImageMinSPos;                           // H슬라이더 5점좌표(2)
    public Vector2 HImageMaxSPos;
    public Vector2 SImageMinSPos;
    public Vector2 SImageMaxSPos;
    public Vector2 VImageMinSPos;
    public Vector2 VImageMaxSPos;

    #region Actions
    // On Select Options
    public bool hueCircleOnClick                = false;
    public bool paletteOnClick                  = false;
    public bool HImageOnClick                   = false;
    public bool SImageOnClick                   = false;
    public bool VImageOnClick                   = false;
    /// <summary>
    /// Set by OnHexaDecimalEndEdit so the hex text is parsed on the next _OnUpdate, which clears it
    /// whether or not the text was valid.
    /// </summary>
    public bool hexaDecEndEdit                  = false;
    #endregion

    // While running
    public Color col_tmp;
    public const int HUE_MAX_SIZE = 360;
    public const int SATURATION_MAX_SIZE = 100;
    public const int VALUE_MAX_SIZE = 100;
    public const int ALPHA_MAX_SIZE = 100;
    public const float LEFT_MARGIN_MULTIPLE = 0.2578125f;
    public const float SIDE_LENGTH_MULTIPLE = 0.1796875f;
    /// <summary>
    /// Radius used when placing the hue marker from a hue. The drag code instead projects onto
    /// HUE_CIRCLE_RADIUS plus half HUE_CIRCLE_THICKNESS, 512 + 22.5 = 534.5.
    /// </summary>
    public const int HUE_CIRCLE_RADIUS = 512;
    public const int HUE_CIRCLE_THICKNESS = 45;
    public const float RIGHT_POINT_MULTIPLE = 0.96875f;

    public delegate void DResponse(object _tar, int _idx);

    #region Encapsulations
    // Encapsulations
    public Color color
    {
        get
        {
            return UIRoot.ColorCompToUnity(_color);
        }
        set
        {
            _color = UIRoot.ColorUnityToComp(value);
            RefreshAll();
        }
    }

    public Color32 color32
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
            RefreshAll();
        }
    }

    /// <summary>
    /// Derives the whole panel theme from one color: a lightened and a darkened version, then text
    /// and image tints placed between them by Color.Lerp, with weights chosen by hasAlpha. For
    /// example, with hasAlpha false oriTextColor sits 40% of the way from lightColor to darkColor.
    /// SetUIColors then applies them.
    /// </summary>
    public Color backgroundColor
    {
        set
        {
            lightColor = value.Lighten(1f);
            darkColor = value.Darken(1f);
            bgImage.SetTextColor(lightColor);
            bgImage.SetImageColor(darkColor);
            bgImage.SetColorStrength(1f);
            if (this.hasAlpha)
            {
                oriTextColor = Color.Lerp(lightColor, darkColor, 0.25f);
                changingTextColor = Color.Lerp(lightColor, darkColor, 0.8f);
                oriImageColor = Color.Lerp(lightColor, darkColor, 0.35f);
                changingImageColor = Color.Lerp(lightColor, darkColor, 0.7f);
            }
            else
            {
                oriTextColor = Color.Lerp(lightColor, darkColor, 0.4f);
                changingTextColor = Color.Lerp(lightColor, darkColor, 0.7f);
                oriImageColor = Color.Lerp(lightColor, darkColor, 0.35f);
                changingImageColor = Color.Lerp(lightColor, darkColor, 0.8f);
            }
            SetUIColors();
        }
    }
    #endregion


    // FUNCS
    #region LocalEvent Funcs
    public override void _OnCreate()
    {
        // Shifts the palette left by a fixed fraction of the hue ring's width, so its offset
        // scales with the ring's size.
        this.paletteRectTrans.localPosition = new Vector2(-this.hueCircleRectTrans.rect.width * LEFT_MARGIN_MULTIPLE, 0f);
    }

    // 프리패브 활성화 될 때(ColorPalette_Prefab.SetActive(true) 일 때 작동함)
    public override void _OnRegEvent()
    {
    }

    // 프리패브 비활성화 될 때(ColorPalette.SetActive(false) 일 때 작동함)
    public override void _OnUnregEvent()
    {
    }

    // 창 띄워질 때
    public override void _OnOpen()
    {
        // Clears every drag flag and re-enables syncBrush so no drag carries over from an earlier
        // opening. It then loads the shared painting color; RefreshAll writes that color back to
        // the brush.
        this.syncBrush = true;
        this.hueCircleOnClick = false;
        this.paletteOnClick = false;
        this.HImageOnClick = false;
        this.SImageOnClick = false;
        this.VImageOnClick = false;
        this._color = UIRoot.ColorUnityToComp(UIDEBrushTaskNode._paintingColor);
        RefreshAll();
    }

    // 창 닫힐 때
    public override void _OnClose()
    {
        // Leaves grey (191, 191, 191) with alpha 63 as the color, drops the eyedropper target and
        // tells the editor the custom color panel is closed.
        this._color = new Color32(191, 191, 191, 63);
        this.target = null;
        this.editor.customColorOpen = false;
    }
    #endregion

    #region Update Funcs
    public override void _OnUpdate()
    {
        // Must run first: it refreshes mousePos and syncBrush, which every drag branch below uses.
        CheckMouseIn();

        // 키 입력
        if ((LDB.inputSystem.escape.onDown || LDB.inputSystem.back.onDown || LDB.inputSystem.cancel.onDown) && UIRoot.instance.uiGame.escMenu.isOpened == false)
        {
            editor._Close();
            return;
        }

        Vector2 vector;
        // Drags are checked in a fixed order (hue ring, palette, H, S, V) and each active branch
        // returns, so at most one marker moves per frame.
        if (this.hueCircleOnClick)
        {
            if (Input.GetMouseButton(0))
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.hueCircleRectTrans, this.mousePos, null, out vector);
                // Only the direction of the mouse from the ring's local origin matters.
                // Normalising and rescaling to 534.5 units keeps the marker on the ring however
                // far the cursor strays.
                vector.Normalize();
                vector.x *= HUE_CIRCLE_RADIUS + HUE_CIRCLE_THICKNESS * 0.5f;
                vector.y *= HUE_CIRCLE_RADIUS + HUE_CIRCLE_THICKNESS * 0.5f;
                this.hueCircleBarRectTrans.localPosition = vector;
                HueCircleBarChangeHSVA();
                return;
            }
            else
            {
                // Button released: the drag ends, and later branches in this frame may still run.
                this.hueCircleOnClick = false;
            }
        }

        if (this.paletteOnClick)
        {
            if (Input.GetMouseButton(0))
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.paletteRectTrans, this.mousePos, null, out vector);
                // Clamps the dot to a square of half-side width * SIDE_LENGTH_MULTIPLE *
                // RIGHT_POINT_MULTIPLE around the palette's origin before converting it.
                float multipliedWidth = this.paletteRectTrans.rect.width * SIDE_LENGTH_MULTIPLE * RIGHT_POINT_MULTIPLE;
                vector.x = Mathf.Clamp(vector.x, -multipliedWidth, multipliedWidth);
                float multipliedHeight = this.paletteRectTrans.rect.height * SIDE_LENGTH_MULTIPLE * RIGHT_POINT_MULTIPLE;
                vector.y = Mathf.Clamp(vector.y, -multipliedHeight, multipliedHeight);
                this.paletteBarRectTrans.localPosition = vector;
                PaletteBarChangeHSVA();
                return;
            }
            else
            {
                this.paletteOnClick = false;
            }
        }

        if (this.HImageOnClick)
        {
            if (Input.GetMouseButton(0))
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.HImageRectTrans, this.mousePos, null, out vector);
                // Keeps the bar on the slider's row; only x follows the mouse, and it is not
                // clamped here.
                vector.y = this.HImageRectTrans.anchoredPosition.y;
                this.HBarRectTrans.localPosition = vector;
                HColorBarChangeHSVA();
                return;
            }
            else
            {
                this.HImageOnClick = false;
            }
        }

        if (this.SImageOnClick)
        {
            if (Input.GetMouseButton(0))
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.SImageRectTrans, this.mousePos, null, out vector);
                vector.y = this.SImageRectTrans.anchoredPosition.y;
                this.SBarRectTrans.localPosition = vector;
                SColorBarChangeHSVA();
                return;
            }
            else
            {
                this.SImageOnClick = false;
            }
        }

        if (this.VImageOnClick)
        {
            if (Input.GetMouseButton(0))
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(this.VImageRectTrans, this.mousePos, null, out vector);
                vector.y = this.VImageRectTrans.anchoredPosition.y;
                this.VBarRectTrans.localPosition = vector;
                VColorBarChangeHSVA();
                return;
            }
            else
            {
                this.VImageOnClick = false;
            }
        }

        // Deferred hex entry. The loop counts leading characters that are ASCII 0-9, A-F or a-f,
        // and the text is applied only when that run is exactly six long, so a longer all-hex
        // string is rejected. For "FF8000" the bytes become r=255, g=128, b=0, and alpha is left
        // unchanged.
        if (this.hexaDecEndEdit)
        {
            string text = this.hexaDecInputField.text;
            int num = text.Length;
            int i;
            for (i = 0; i < num; i++)
            {
                int num2 = (int)text[i];
                if (!(47 < num2 && num2 < 58) && !(64 < num2 && num2 < 71) && !(96 < num2 && num2 < 103))
                {
                    break;
                }
            }
            if (i == 6)
            {
                this._color.r = System.Convert.ToByte(text.Substring(0, 2), 16);
                this._color.g = System.Convert.ToByte(text.Substring(2, 2), 16);
                this._color.b = System.Convert.ToByte(text.Substring(4, 2), 16);
                RefreshAll();
                this.hexaDecEndEdit = false;
                return;
            }
            // Invalid text: RefreshAll rewrites the field from the unchanged color.
            RefreshAll();
            this.hexaDecEndEdit = false;
        }
    }

    // 마우스를 Palette 창 안에 넣었으면 syncBrush를 false로
    public void CheckMouseIn()
    {
        // Treats the panel as an axis-aligned box built from its anchoredPosition and rect size
        // and compares the screen mouse position against it. Inside with no drag active, syncBrush
        // goes false; inside during a drag it is left as is; outside it becomes true whether or
        // not the button is held.
        this.mousePos = Input.mousePosition;

        if (mousePos.x >= this.rectTrans.anchoredPosition.x &&
            mousePos.x <= (this.rectTrans.anchoredPosition.x + this.rectTrans.rect.width) &&
            mousePos.y >= this.rectTrans.anchoredPosition.y &&
            mousePos.y <= (this.rectTrans.anchoredPosition.y + this.rectTrans.rect.height))
        {
            if (!this.paletteOnClick && !this.hueCircleOnClick && !this.HImageOnClick && !this.SImageOnClick && !this.VImageOnClick)
            {
                this.syncBrush = false;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            this.syncBrush = true;
        }
        else
        {
            this.syncBrush = true;
        }
    }
    #endregion

    #region Editing Funcs
    // 16진수수식 브러쉬 명령어
    public void OnHexaDecimalEndEdit(string text)
    {
        // Only sets a flag. The text argument is ignored, and the field's current text is read on
        // the next _OnUpdate.
        this.hexaDecEndEdit = true;
    }
    #endregion

    #region Color Checking Funcs
    // 색 처리된 이미지과 텍스트 색 갱신
    public void SetUIColors()
    {
        // Applies the theme colors from backgroundColor and shows the current color, with the dot
        // inside the palette lightened twice. Both branches set the same colors; the hasAlpha
        // branch only adds the palette hue image resize.
        this.bgImage.SetImageColor(this.darkColor);
        this.bgImage.SetTextColor(this.lightColor);
        this.bgImage.SetColorStrength(1f);
        this.titleText.color = this.lightColor;
        this.HText.color = this.oriTextColor;
        this.SText.color = this.oriTextColor;
        this.VText.color = this.oriTextColor;
        this.paletteHueImage.color = Color.white;
        if (!this.hasAlpha)
        {
            this.finalColorImage.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null);
            this.finalColorDot.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null).Lighten(1f).Lighten(1f);
            return;
        }
        this.finalColorImage.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null);
        this.paletteHueImage.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, 250f);
        this.finalColorDot.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null).Lighten(1f).Lighten(1f);
    }

    public void HueCircleBarChangeHSVA()
    {
        // Returns without changing anything while syncBrush is false; the other ChangeHSVA methods
        // share this guard.
        if (!this.syncBrush)
        {
            return;
        }

        float x = this.hueCircleBarRectTrans.localPosition.x;
        float y = this.hueCircleBarRectTrans.localPosition.y;
        Vector2 vector;
        // Divides out the same 534.5 used in the drag, so vector is about unit length.
        vector.x = x / (HUE_CIRCLE_RADIUS + HUE_CIRCLE_THICKNESS * 0.5f);
        vector.y = y / (HUE_CIRCLE_RADIUS + HUE_CIRCLE_THICKNESS * 0.5f);
        // Vector2.Angle is unsigned, 0 to 180, so flipping it below the x axis gives a
        // counterclockwise angle of 0 to 360. Hue is 180 minus that angle: straight up gives 90,
        // left gives 0, down gives -90 and right gives 180.
        float f = Vector2.Angle(new Vector2(1f, 0f), vector);
        if (vector.y < 0f)
        {
            f = 360f - f;
        }
        this._color.HueToColor(180 - Mathf.RoundToInt(f));
        RefreshAll();
    }

    public void PaletteBarChangeHSVA()
    {
        if (!this.syncBrush)
        {
            return;
        }

        Vector2 vector = this.paletteBarRectTrans.localPosition;
        // Maps the dot's local position linearly to 0..100, truncating. With a rect 200 wide,
        // half_multiplyWidth is 96.875, so x = 0 gives s = 50 and x = 96.875 gives 100. Height
        // maps to value the same way, and saturation then value are applied before RefreshAll.
        float half_multiplyWidth = this.paletteRectTrans.rect.width * 0.5f * RIGHT_POINT_MULTIPLE;
        float half_multiplyHeight = this.paletteRectTrans.rect.height * 0.5f * RIGHT_POINT_MULTIPLE;
        this.hsva_tmp.s = (int)((vector.x + half_multiplyWidth) / (half_multiplyWidth * 2f) * 100f);
        this.hsva_tmp.v = (int)((vector.y + half_multiplyHeight) / (half_multiplyHeight * 2f) * 100f);
        this._color.SaturationToColor(this.hsva_tmp.s);
        this._color.ValueToColor(this.hsva_tmp.v);
        RefreshAll();
    }

    public void HColorBarChangeHSVA()
    {
        if (!this.syncBrush)
        {
            return;
        }

        // Maps the bar's x across RIGHT_POINT_MULTIPLE of the image width to 0..360, truncating:
        // the left end gives 0, the center 180 and the right end 360.
        float multipliedWidth = this.HImageRectTrans.rect.width * 0.5f * RIGHT_POINT_MULTIPLE;
        float num2 = (this.HBarRectTrans.localPosition.x + multipliedWidth) / (multipliedWidth * 2f);
        this.hsva_tmp.h = (int)(360f * num2);
        this._color.HueToColor(this.hsva_tmp.h);
        RefreshAll();
    }

    public void SColorBarChangeHSVA()
    {
        if (!this.syncBrush)
        {
            return;
        }

        // Same mapping as the H bar, but to a saturation of 0..100.
        float multipliedWidth = this.SImageRectTrans.rect.width * 0.5f * RIGHT_POINT_MULTIPLE;
        float num2 = (this.SBarRectTrans.localPosition.x + multipliedWidth) / (multipliedWidth * 2f);
        this.hsva_tmp.s = (int)(100f * num2);
        this._color.SaturationToColor(this.hsva_tmp.s);
        RefreshAll();
    }

    public void VColorBarChangeHSVA()
    {
        if (!this.syncBrush)
        {
            return;
        }

        // Same mapping as the H bar, but to a value of 0..100.
        float multipliedWidth = this.VImageRectTrans.rect.width * 0.5f * RIGHT_POINT_MULTIPLE;
        float num2 = (this.VBarRectTrans.localPosition.x + multipliedWidth) / (multipliedWidth * 2f);
        this.hsva_tmp.v = (int)(100f * num2);
        this._color.ValueToColor(this.hsva_tmp.v);
        RefreshAll();
    }

    public void OnRGBAChanged()
    {
        if (!this.syncBrush)
        {
            return;
        }

        // Rotates the hue ring by hsva_tmp.x, then reads every marker back in turn. Each call ends
        // in RefreshAll, which rewrites hsva_tmp and moves all markers, so each later call reads
        // positions the previous one produced.
        this.hueCircleRectTrans.rotation = Quaternion.Euler(new Vector3(0f, 0f, (float)this.hsva_tmp.x));
        HueCircleBarChangeHSVA();
        PaletteBarChangeHSVA();
        HColorBarChangeHSVA();
        SColorBarChangeHSVA();
        VColorBarChangeHSVA();
        this.syncBrush = true;
    }
    #endregion

    #region Move Bar Funcs
    // 현재 색상값을 토대로 HSV 값, 입력칸, 바 위치와 이미지를 모두 갱신
    public void RefreshAll()
    {
        // The Color32 converts to Color for Color.RGBToHSV, whose 0..1 outputs are scaled and
        // rounded. Pure green (0, 255, 0) gives h = 120, s = 100, v = 100 and hex 00FF00, and hue
        // can round up to 360.
        Color.RGBToHSV(this._color, out float h, out float s, out float v);
        this.hsva_tmp.h = Mathf.RoundToInt(h * HUE_MAX_SIZE);
        this.hsva_tmp.s = Mathf.RoundToInt(s * SATURATION_MAX_SIZE);
        this.hsva_tmp.v = Mathf.RoundToInt(v * VALUE_MAX_SIZE);
        this.HInputField.text = this.hsva_tmp.h.ToString();
        this.SInputField.text = this.hsva_tmp.s.ToString();
        this.VInputField.text = this.hsva_tmp.v.ToString();
        // Six uppercase hex digits without alpha, the same form the _OnUpdate parser accepts.
        this.hexaDecInputField.text = this._color.r.ToString("X2") + this._color.g.ToString("X2") + this._color.b.ToString("X2");
        // Every marker is placed from the hsva_tmp just computed, so the markers agree with the
        // text fields.
        MoveHueCircleBarFromHSVA();
        RotatePaletteFromHSVA();
        MovePaletteBarFromHSVA();
        MoveHColorBarFromHSVA();
        MoveSColorBarFromHSVA();
        MoveVColorBarFromHSVA();
        RefreshHSVAImage();
        // Each change that reaches RefreshAll is pushed to the brush as a Color.
        this.editor.brush_paint.paintingColor = this.color;
    }

    // HSV의 S값, V값이 0~100까지 변할 때 색상 이미지 갱신
    public void RefreshHSVAImage()
    {
        // Repeats the color part of SetUIColors without the theme colors; both branches set the
        // same swatch color.
        this.paletteHueImage.color = Color.white;
        if (!this.hasAlpha)
        {
            this.finalColorImage.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null);
            return;
        }
        this.finalColorImage.GetComponent<Image>().color = UIRoot.ColorCompToUnity(this._color, null);
        this.paletteHueImage.GetComponent<RectTransform>().sizeDelta = new Vector2(250f, 250f);
    }

    // 현재 색상값의 H값을 토대로 서클바를 이동시킴
    public void MoveHueCircleBarFromHSVA()
    {
        // Inverse of HueCircleBarChangeHSVA. For non-negative hue i = 180 - h, and -cos(PI + a)
        // equals cos(a), so the marker sits at angle i on a circle of radius 512; 0.017453292
        // converts degrees to radians. Example: h = 90 gives i = 90, about (0, 512), straight up.
        int i = this.hsva_tmp.h >= 0 ? 180 - this.hsva_tmp.h : -180 - this.hsva_tmp.h;
        float x = -Mathf.Cos(Mathf.PI + i * 0.017453292f) * HUE_CIRCLE_RADIUS;
        float y = Mathf.Sin((float)i * 0.017453292f) * HUE_CIRCLE_RADIUS;
        this.hueCircleBarRectTrans.localPosition = new Vector2(x, y);
    }

    // 현재 H값을 토대로 팔레트를 회전시킴
    public void RotatePaletteFromHSVA()
    {
        // Rotates the hue ring by the hue in degrees, then mirrors the palette by quadrant. Cosine
        // and sine within PaletteManager.UNDERCOLOR_THRESHHOLD of zero are snapped to 0 so they
        // count as non-negative.
        this.hueCircleRectTrans.rotation = Quaternion.Euler(new Vector3(0f, 0f, (float)this.hsva_tmp.h));
        float num = Mathf.Cos((float)this.hsva_tmp.h * 0.017453292f);
        float num2 = Mathf.Sin((float)this.hsva_tmp.h * 0.017453292f);
        if (-PaletteManager.UNDERCOLOR_THRESHHOLD < num && num < PaletteManager.UNDERCOLOR_THRESHHOLD)
        {
            num = 0f;
        }
        if (-PaletteManager.UNDERCOLOR_THRESHHOLD < num2 && num2 < PaletteManager.UNDERCOLOR_THRESHHOLD)
        {
            num2 = 0f;
        }
        // For non-negative hue, the x scale is -1 when the cosine is negative and the y scale is
        // -1 when the sine is negative. Example: h = 120 gives cos -0.5 and sin 0.87, so scale
        // (-1, 1, 1). Negative hue inverts both choices.
        if (this.hsva_tmp.h >= 0)
        {
            if (num >= 0f)
            {
                this.paletteRectTrans.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                this.paletteRectTrans.localScale = new Vector3(-1f, 1f, 1f);
            }
            if (num2 >= 0f)
            {
                this.paletteRectTrans.localScale = new Vector3(this.paletteRectTrans.localScale.x, 1f, 1f);
                return;
            }
            this.paletteRectTrans.localScale = new Vector3(this.paletteRectTrans.localScale.x, -1f, 1f);
            return;
        }
        else
        {
            if (num >= 0f)
            {
                this.paletteRectTrans.localScale = new Vector3(-1f, -1f, 1f);
            }
            else
            {
                this.paletteRectTrans.localScale = new Vector3(1f, -1f, 1f);
            }
            if (num2 >= 0f)
            {
                this.paletteRectTrans.localScale = new Vector3(this.paletteRectTrans.localScale.x, -1f, 1f);
                return;
            }
            this.paletteRectTrans.localScale = new Vector3(this.paletteRectTrans.localScale.x, 1f, 1f);
            return;
        }
    }

    // solid feedback, 현재 S값, V값을 토대로 팔레트 바를 이동시킴
    public void MovePaletteBarFromHSVA()
    {
        // Places the dot from s and v using edge slopes computed from the stored screen positions
        // of the palette corners and the ring center. num5, num6 and num7 are slopes from the top
        // corner to the bottom corner, to the center and to the right corner (with that run
        // measured from bottom to right), and num8 scales the side length. Both s and v enter
        // linearly; each unit of s moves x by -num8/50.
        int num = this.hsva_tmp.s;
        int num2 = this.hsva_tmp.v;
        float multipliedWidth = this.paletteTopSPos.x - this.paletteBottomSPos.x;
        float num4 = this.paletteTopSPos.x - this.hCircleSPos.x;
        float num5 = (this.paletteTopSPos.y - this.paletteBottomSPos.y) / multipliedWidth;
        float num6 = (this.paletteTopSPos.y - this.hCircleSPos.y) / num4;
        float num7 = (this.paletteTopSPos.y - this.paletteRightSPos.y) / (this.paletteRightSPos.x - this.paletteBottomSPos.x);
        float num8 = multipliedWidth * SIDE_LENGTH_MULTIPLE;
        float x = (float)(-num) * num8 * (1f / 50f) + num4 * (1f + num6 * num6) / (1f + num6 * num7);
        float y = ((num5 - num7) * num8 * (float)(-num) + num8 * (float)num2 * (1f + num5 * num7)) * (1f / (50f * (1f + num7))) + paletteBottomSPos.y;
        this.paletteBarRectTrans.localPosition = new Vector2(x, y);
    }

    // 현재 HSV 값을 토대로 H 바를 이동시킴
    public void MoveHColorBarFromHSVA()
    {
        // Places the bar across the full image width with y fixed at -18: h = 0 at the left edge,
        // 180 at the center and 360 at the right edge.
        this.HBarRectTrans.localPosition = new Vector2((float)this.hsva_tmp.h / 360f * this.HImageRectTrans.rect.width - this.HImageRectTrans.rect.width * 0.5f, -18f);
    }

    // 현재 HSV 값을 토대로 S 바를 이동시킴
    public void MoveSColorBarFromHSVA()
    {
        // Saturation 0 to 100 maps from the left edge to the right edge of the S image.
        this.SBarRectTrans.localPosition = new Vector2((float)this.hsva_tmp.s / 100f * this.SImageRectTrans.rect.width - this.SImageRectTrans.rect.width * 0.5f, -18f);
    }

    // 현재 HSV 값을 토대로 V 바를 이동시킴
    public void MoveVColorBarFromHSVA()
    {
        // Value 0 to 100 maps from the left edge to the right edge of the V image.
        this.VBarRectTrans.localPosition = new Vector2((float)this.hsva_tmp.v / 100f * this.VImageRectTrans.rect.width - this.VImageRectTrans.rect.width * 0.5f, -18f);
    }
    #endregion

    #region Event Funcs
    // 창 포커스 풀리면 창 닫아줌
    public void OnApplicationFocus(bool focus)
    {
        // Unity calls OnApplicationFocus when the game window gains or loses focus; losing it
        // closes the Dyson editor through UIRoot.
        if (!focus)
        {
            UIRoot.instance.uiGame.dysonEditor._Close();
        }
    }

    // 스포이드 누르면 고른 색을 this.color에 넣고 부른 쪽에 알려줌
    public void OnEyedropperClick(int obj)
    {
        // Takes the editor's pending eyedropper target and clears it on the editor, so a later
        // click starts with none.
        target = editor._onBrushEyeDropperTest;
        index = 0;
        editor._onBrushEyeDropperTest= null;
        UIDysonEyedropper.CreateEyedropper(editor, delegate (Color col)
        {
            // Setting color runs RefreshAll, so the pick reaches the brush before the target is
            // called.
            this.color = col;
            if (target != null)
            {
                // Looks for a non-public instance method named onResponse declared on the target's
                // own runtime type, not inherited. When found it is invoked with the picked Color
                // and index; when absent, only the panel color changes.
                MethodInfo Method = target.GetType().GetMethod(
                    "onResponse",
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly
                    );
                if (Method != null) // if it exists
                {
                    // calls the function
                    Method.Invoke(target, new object[2]
                    {
                    col,
                    index
                    } );
                }
            }
        });
    }

    // 닫기 버튼 누르면 창 닫기
    public void OnCloseClick(int obj)
    {
        // Closes through the editor, the same path the Escape handling in _OnUpdate takes.
        this.editor._Close();
    }
    #endregion
}
