/*
 * HSVA colour picker with a hue ring, a saturation–value square, four bars for H, S, V and A,
 * number fields and a hex field. The colour lives both in _color (RGBA) and in hsva_tmp (h up to
 * 360, s, v and a up to 100); setting color32 converts to HSVA and redraws everything. Each frame
 * a left press is matched against the screen areas that the Move*FromHSVA methods record, and
 * while it is held that control rewrites hsva_tmp from the mouse; the mouse wheel nudges S, V, A
 * or H. OpenPicker sets target, response, position and starting colour and opens the panel;
 * current points at the open picker, and OnRGBAChanged sends the colour to the target and
 * response.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class UIMechaEditorColorPicker : ManualBehaviour
{
    // Views and fonts
    [SerializeField] public UIMechaEditor mechaEditor;
    /// <summary>
    /// OpenPicker sets its local position so the panel sits to the left of its parent's origin.
    /// </summary>
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public Text titleText;
    [SerializeField] public Image hueCircleBar;
    [SerializeField] public Image paletteBar;
    [SerializeField] public Image finalColorImage;
    [SerializeField] public Image finalColorDot;

    [SerializeField] public Image paletteHueImage;
    [SerializeField] public Image SHueImage;
    [SerializeField] public Image SValueImage;
    [SerializeField] public Image VHueImage;
    [SerializeField] public Image AHueImage;

    [SerializeField] public Image HFloorImage;
    [SerializeField] public Image SFloorImage;
    [SerializeField] public Image VFloorImage;
    [SerializeField] public Image AFloorImage;

    [SerializeField] public Text HText;
    [SerializeField] public Text SText;
    [SerializeField] public Text VText;
    [SerializeField] public Text AText;

    [SerializeField] public InputField HInputField;
    [SerializeField] public InputField SInputField;
    [SerializeField] public InputField VInputField;
    [SerializeField] public InputField AInputField;
    [SerializeField] public InputField hexaDecInputField;

    [SerializeField] public UIButton paletteBarUIButton;
    [SerializeField] public UIButton HUIButton;
    [SerializeField] public UIButton SUIButton;
    [SerializeField] public UIButton VUIButton;
    [SerializeField] public UIButton AUIButton;

    [SerializeField] public RectTransform hueCircleRectTrans;
    [SerializeField] public RectTransform paletteRectTrans;
    [SerializeField] public RectTransform HImageRectTrans;
    [SerializeField] public RectTransform SImageRectTrans;
    [SerializeField] public RectTransform VImageRectTrans;
    [SerializeField] public RectTransform AImageRectTrans;

    [SerializeField] public RectTransform hueCircleBarRectTrans;
    [SerializeField] public RectTransform paletteBarRectTrans;
    [SerializeField] public RectTransform HBarRectTrans;
    [SerializeField] public RectTransform SBarRectTrans;
    [SerializeField] public RectTransform VBarRectTrans;
    [SerializeField] public RectTransform ABarRectTrans;

    [SerializeField] public RectTransform paletteFixedTrans;

    // UI彩色状态
    [SerializeField] public Color lightColor, darkColor;

    /// <summary>
    /// The changing colours are applied to a bar's label and its image while dragging or scrolling
    /// that bar.
    /// </summary>
    [SerializeField] public Color oriTextColor, changingTextColor;
    [SerializeField] public Color oriImageColor, changingImageColor;

    /// <summary>
    /// When false, _OnUpdate hides the alpha label, button and field each frame.
    /// </summary>
    public bool hasAlpha = true;
    /// <summary>
    /// Usually set through color32, which keeps hsva_tmp in step.
    /// </summary>
    public Color32 _color;
    /// <summary>
    /// Integer HSVA the controls edit; h is indexed into the chroma tables, so it must stay within
    /// their length.
    /// </summary>
    public IntVector4 hsva_tmp;

    // 用于可变UI元素背景色判断
    public Vector2 mousePos;
    /// <summary>
    /// Set by CheckMouseIn to the main game camera.
    /// </summary>
    public Camera worldCam;

    // Response
    public string lastEndEditStr;
    /// <summary>
    /// Cleared in _OnClose, so a closed picker calls nobody back.
    /// </summary>
    public DResponse onResponse;
    public object target;
    public int index;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose; CloseCurrent uses it.
    /// </summary>
    public static UIMechaEditorColorPicker current;

    /// <summary>
    /// Ranges of the HSVA components: hue in degrees, the rest in percent.
    /// </summary>
    public const int HUE_MAX_SIZE = 360;
    public const int SATURATION_MAX_SIZE = 100;
    public const int VALUE_MAX_SIZE = 100;
    public const int ALPHA_MAX_SIZE = 100;

    /// <summary>
    /// The ring hit test in _OnUpdate uses the same numbers: outer radius 512 and inner radius 512
    /// − 45 = 467.
    /// </summary>
    public const int HUE_CIRCLE_RADIUS = 512;
    public const int HUE_CIRCLE_THICKNESS = 45;

    /// <summary>
    /// Fractions of the screen size; at 1920 wide, the margin 0.2578125 is 495 px and the square's
    /// side 0.1796875 is 345 px.
    /// </summary>
    public const float LEFT_MARGIN_MULTIPLE = 0.2578125f;
    public const float SIDE_LENGTH_MULTIPLE = 0.1796875f;
    public const float RIGHT_POINT_MULTIPLE = 0.96875f;

    /// <summary>
    /// LongRightDown stores the right button's press position and time here.
    /// </summary>
    public Vector2 rightClickPos;
    public double rightClickTime;

    // Position信息
    public Vector2 hCircleSPos;
    /// <summary>
    /// Screen-space corners of the saturation–value square, updated by MovePaletteBarFromHSVA; the
    /// top corner is where hit tests and S/V reading start.
    /// </summary>
    public Vector2 paletteTopSPos;
    public Vector2 paletteBottomSPos;
    public Vector2 paletteRightSPos;

    /// <summary>
    /// Screen-space rectangles of the four bars, refreshed by the matching Move*ColorBarFromHSVA
    /// calls and used by the click hit tests.
    /// </summary>
    public Vector2 HImageMinSPos;
    public Vector2 HImageMaxSPos;
    public Vector2 SImageMinSPos;
    public Vector2 SImageMaxSPos;
    public Vector2 VImageMinSPos;
    public Vector2 VImageMaxSPos;
    public Vector2 AImageMinSPos;
    public Vector2 AImageMaxSPos;

    // UI颜色开关
    public bool hueCircleOnClick;
    /// <summary>
    /// A press flag stays set from the left click that hit its area until the left button is
    /// released; while any is set, new clicks are ignored.
    /// </summary>
    public bool paletteOnClick;
    public bool HImageOnClick;
    public bool SImageOnClick = false;
    public bool VImageOnClick = false;
    public bool AImageOnClick = false;
    public bool hexaDecEndEdit;

    /// <summary>
    /// Scratch RGBA from hsva_tmp, shown on bar labels and tints while a bar is changed.
    /// </summary>
    public Color col_tmp;
    public bool isOpening;
    /// <summary>
    /// Stored by Declare.
    /// </summary>
    public bool posFix;

    public ChromaResources rm = new ChromaResources();
    public ColorParser parser = new ColorParser();

    /// <summary>
    /// Receives the target and index given when the picker was opened or declared.
    /// </summary>
    public delegate void DResponse(object _tar, int _idx);

    public static void CloseCurrent()
    {
        if(current != null)
            current.Close();
    }

    /// <summary>
    /// Places the panel level with screen height _y, mapped through the left panel and then set 8
    /// units left of the parent's origin, then loads the starting colour and opens.
    /// </summary>
    public void OpenPicker(float _y, DResponse _response, string title, UnityEngine.Color32 _inicolor, object _target, int _index)
    {
        mousePos = Input.mousePosition;
        float HALF_SCREEN_WIDTH, HALF_SCREEN_HEIGHT;

        HALF_SCREEN_WIDTH = mechaEditor.screenSize.x / 2f;
        HALF_SCREEN_HEIGHT = mechaEditor.screenSize.y / 2f;

        // The screen point sits 32 px left of the screen centre, mapped with Camera.main.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(mechaEditor.leftPanelScrollRect.transform as RectTransform,
            new Vector2(HALF_SCREEN_WIDTH - 32, _y), Camera.main, out Vector3 p);

        p = rectTrans.parent.InverseTransformPoint(p);
        // x = −(panel width + 8) puts the panel's edge 8 units left of its parent's origin.
        p.x = -rectTrans.sizeDelta.x - 8;

        rectTrans.localPosition = p;

        this.target = _target;
        this.index = _index;
        this.onResponse = _response;

        titleText.text = title;

        float f = (float)((HALF_SCREEN_WIDTH - 32 - hueCircleBarRectTrans.sizeDelta.x + (_y - HALF_SCREEN_HEIGHT)) / 3);

        if(f >= 0)
            hsva_tmp.SetVector4(0, 100, 100, 100);
        else
            hsva_tmp.SetVector4(180, 100, 100, 100);

        // The color32 setter converts _inicolor into hsva_tmp and runs RefreshAll.
        color32 = _inicolor;

        //第一次打开UI手动注入position信息
        MoveHueCircleBarFromHSVA();
        RotatePaletteFromHSVA();
        MovePaletteBarFromHSVA();
        MoveHColorBarFromHSVA();
        MoveSColorBarFromHSVA();
        MoveVColorBarFromHSVA();
        MoveAColorBarFromHSVA();
        SetUIColors();

        // Open then calls _OnOpen, which sets current and refreshes again.
        isOpening = false;
        Open();
    }

    /// <summary>
    /// Sets target, response, alpha use and starting colour without placing or opening the panel;
    /// the color32 setter still redraws it.
    /// </summary>
    public void Declare(object _target, int _index, bool _hasAlpha, Color32 _inicolor, DResponse _response, bool _posFix)
    {
        this.target = _target;
        this.index = _index;
        this.hasAlpha = _hasAlpha;
        this.onResponse = _response;
        this.posFix = _posFix;

        color32 = _inicolor;
        isOpening = false;
    }

    /// <summary>
    /// Same as the other OpenPicker, but always at screen height half height − 40 and with hue 0
    /// preset before the colour is loaded.
    /// </summary>
    public void OpenPicker(DResponse _response, string title, UnityEngine.Color32 _inicolor, object _target, int _index)
    {
        mousePos = Input.mousePosition;
        float HALF_SCREEN_WIDTH, HALF_SCREEN_HEIGHT;

        HALF_SCREEN_WIDTH = mechaEditor.screenSize.x / 2f;
        HALF_SCREEN_HEIGHT = mechaEditor.screenSize.y / 2f;

        RectTransformUtility.ScreenPointToWorldPointInRectangle(mechaEditor.leftPanelScrollRect.transform as RectTransform,
            new Vector2(HALF_SCREEN_WIDTH - 32, (HALF_SCREEN_HEIGHT - 40.0f)), Camera.main, out Vector3 p);

        p = rectTrans.parent.InverseTransformPoint(p);
        p.x = -rectTrans.sizeDelta.x - 8;

        rectTrans.localPosition = p;

        this.target = _target;
        this.index = _index;
        this.onResponse = _response;

        titleText.text = title;

        hsva_tmp.SetVector4(0, 100, 100, 100);

        //第一次打开UI手动注入position信息
        color32 = _inicolor;

        MoveHueCircleBarFromHSVA();
        RotatePaletteFromHSVA();
        MovePaletteBarFromHSVA();
        MoveHColorBarFromHSVA();
        MoveSColorBarFromHSVA();
        MoveVColorBarFromHSVA();
        MoveAColorBarFromHSVA();
        SetUIColors();

        isOpening = false;
        Open();
    }

    /// <summary>
    /// Goes through color32, so Color values are rounded to bytes on the way in and read back as
    /// multiples of 1/255.
    /// </summary>
    public Color color
    {
        get
        {
            return color32;
        }
        set
        {
            color32 = value;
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
            // Every assignment converts to HSVA and redraws all controls, so it is not a plain
            // field store.
            _color = value;
            RGBA2HSVA();
            RefreshAll();
        }
    }

    #region  overrides

    public override void _OnOpen()
    {
        UIGame game = UIRoot.instance.uiGame;

        // Marks this picker as the open one for CloseCurrent.
        current = this;

        RefreshAll();
    }

    public override void _OnClose()
    {
        UIGame game = UIRoot.instance.uiGame;

        current = null;
        this.onResponse = null;
    }

    public override void _OnUpdate()
    {
        UIGame game = UIRoot.instance.uiGame;

        mousePos = Input.mousePosition;

        // A left click starts a drag unless the right button has been held for 300 ms or more;
        // LongRightDown also records a right press on its first frame.
        if(VFInput.leftClick && LongRightDown(300) == false)
        {
            if(hueCircleOnClick || paletteOnClick || HImageOnClick || SImageOnClick || VImageOnClick || AImageOnClick)
            {
                return;
            }

            // The hue ring is the band 467 to 512 px from its centre; squared distances avoid a
            // square root.
            if(Vector2.SqrMagnitude(mousePos - hCircleSPos) <= 512 * 512 && Vector2.SqrMagnitude(mousePos - hCircleSPos) >= 467 * 467)
            {
                hueCircleOnClick = true;
            }
            else if(mousePos.x >= paletteTopSPos.x && mousePos.x <= paletteTopSPos.x + SIDE_LENGTH_MULTIPLE * mechaEditor.screenSize.x && mousePos.y <= paletteTopSPos.y && mousePos.y >= paletteTopSPos.y - SIDE_LENGTH_MULTIPLE * mechaEditor.screenSize.y)
            {
                // The square spans SIDE_LENGTH_MULTIPLE of the screen width to the right of its
                // top corner and the same share of the screen height below it.
                paletteOnClick = true;
            }
            else if(mousePos.x >= HImageMinSPos.x && mousePos.x <= HImageMaxSPos.x && mousePos.y <= HImageMaxSPos.y && mousePos.y >= HImageMinSPos.y)
            {
                HImageOnClick = true;
            }
            else if(mousePos.x >= SImageMinSPos.x && mousePos.x <= SImageMaxSPos.x && mousePos.y <= SImageMaxSPos.y && mousePos.y >= SImageMinSPos.y)
            {
                SImageOnClick = true;
            }
            else if(mousePos.x >= VImageMinSPos.x && mousePos.x <= VImageMaxSPos.x && mousePos.y <= VImageMaxSPos.y && mousePos.y >= VImageMinSPos.y)
            {
                VImageOnClick = true;
            }
            else if(mousePos.x >= AImageMinSPos.x && mousePos.x <= AImageMaxSPos.x && mousePos.y <= AImageMaxSPos.y && mousePos.y >= AImageMinSPos.y)
            {
                AImageOnClick = true;
            }
        }
        else if(VFInput.leftUp)
        {
            // Releasing the left button ends whichever drag was active.
            hueCircleOnClick = false;
            paletteOnClick = false;
            HImageOnClick = false;
            SImageOnClick = false;
            VImageOnClick = false;
            AImageOnClick = false;
        }

        // Only one control follows the mouse per frame, in this order.
        if(hueCircleOnClick == true)
        {
            HueCircleBarChangeHSVA();
            SetUIColors();
        }
        else if(paletteOnClick == true)
        {
            PaletteBarChangeHSVA();
            SetUIColors();
        }
        else if(HImageOnClick == true)
        {
            HColorBarChangeHSVA();
            SetUIColors();
        }
        else if(SImageOnClick == true)
        {
            SColorBarChangeHSVA();
            SetUIColors();
        }
        else if(VImageOnClick == true)
        {
            VColorBarChangeHSVA();
            SetUIColors();
        }
        else if(AImageOnClick == true)
        {
            AColorBarChangeHSVA();
            SetUIColors();
        }

        // 输入框响应
        if(hasAlpha == false)
        {
            AText.gameObject.SetActive(false);
            AUIButton.gameObject.SetActive(false);
            AInputField.gameObject.SetActive(false);
        }

        if(hexaDecEndEdit == false && lastEndEditStr != null && WithinRect(null, null, (RectTransform)hexaDecInputField.transform, Input.mousePosition))
        {
            hexaDecInputField.text = lastEndEditStr;
        }

        // No wheel movement ends the frame's work here.
        if(Mathf.Approximately(VFInput._mouseScrollDelta.y, 0f))
        {
            return;
        }

        // One notch moves 1% of the range, 10% with left Shift. Example: S 40 goes to 41, or to 50
        // with Shift.
        float t = 0.01f * Mathf.Sign(VFInput._mouseScrollDelta.y);

        if(Input.GetKey(KeyCode.LeftShift))
        {
            t *= 10f;
        }

        // The first bar under the mouse in the order S, V, A, H takes the wheel.
        if(WithinRect(null, null, SImageRectTrans, mousePos))
        {
            hsva_tmp.s = (int)Mathf.Clamp(hsva_tmp.s + SATURATION_MAX_SIZE * t, 0, SATURATION_MAX_SIZE);

            col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
            RefreshHSVAImage();
            MoveSColorBarFromHSVA();
            // The floor image shows the committed color, not the scratch col_tmp.
            SFloorImage.color = color;

            SText.color = changingTextColor;
            SText.text = MechaEditorUI.ColorToUIString(col_tmp);
            SText.SetNativeSize();
            SText.rectTransform.sizeDelta = new Vector2(SText.preferredWidth + 8, SText.rectTransform.sizeDelta.y);
            SText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

            SInputField.text = (hsva_tmp.s).ToString();
        }
        else if(WithinRect(null, null, VImageRectTrans, mousePos))
        {
            hsva_tmp.v = (int)Mathf.Clamp(hsva_tmp.v + VALUE_MAX_SIZE * t, 0, VALUE_MAX_SIZE);

            col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
            RefreshHSVAImage();
            MoveVColorBarFromHSVA();
            VFloorImage.color = color;

            VText.color = changingTextColor;
            VText.text = MechaEditorUI.ColorToUIString(col_tmp);
            VText.SetNativeSize();
            VText.rectTransform.sizeDelta = new Vector2(VText.preferredWidth + 8, VText.rectTransform.sizeDelta.y);
            VText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

            VInputField.text = (hsva_tmp.v).ToString();
        }
        else if(WithinRect(null, null, AImageRectTrans, mousePos))
        {
            hsva_tmp.a = (int)Mathf.Clamp(hsva_tmp.a + ALPHA_MAX_SIZE * t, 0, ALPHA_MAX_SIZE);

            col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
            RefreshHSVAImage();
            MoveAColorBarFromHSVA();
            AFloorImage.color = color;

            AText.color = changingTextColor;
            AText.text = MechaEditorUI.ColorToUIString(col_tmp);
            AText.SetNativeSize();
            AText.rectTransform.sizeDelta = new Vector2(AText.preferredWidth + 8, AText.rectTransform.sizeDelta.y);
            AText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

            AInputField.text = (hsva_tmp.a).ToString();
        }
        else if(WithinRect(null, null, HImageRectTrans, mousePos))
        {
            // Hue steps by 3.6 and is truncated: 100 becomes 103 on a notch up and 96 on a notch
            // down.
            hsva_tmp.h = (int)Mathf.Clamp(hsva_tmp.h + HUE_MAX_SIZE * t, 0, HUE_MAX_SIZE);

            col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
            RefreshHSVAImage();
            MoveHColorBarFromHSVA();
            HFloorImage.color = color;

            HText.color = changingTextColor;
            HText.text = MechaEditorUI.ColorToUIString(col_tmp);
            HText.SetNativeSize();
            HText.rectTransform.sizeDelta = new Vector2(HText.preferredWidth + 8, HText.rectTransform.sizeDelta.y);
            HText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

            HInputField.text = (hsva_tmp.h).ToString();
        }
    }

    #endregion

    /// <summary>
    /// After focus returns, reopens and redraws the picker when the mouse falls in the left half of
    /// its parent's area: x from −half width to 0 and y within ± half height.
    /// </summary>
    public void CheckMouseIn()
    {
        GameCamera gameCamera = GameMain.mainPlayer.controller.gameData.mainCamera;
        worldCam = GameCamera.main;

        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)rectTrans.parent, Input.mousePosition, worldCam, out var localPoint);
        if(localPoint.x <= 0 && localPoint.x >= -(mechaEditor.screenSize.x / 2) && localPoint.y <= (mechaEditor.screenSize.y / 2) && localPoint.y >= -(mechaEditor.screenSize.y / 2))
        {
            isOpening = false;
            Open();

            //第一次打开UI手动注入position信息
            MoveHueCircleBarFromHSVA();
            RotatePaletteFromHSVA();
            MovePaletteBarFromHSVA();
            MoveHColorBarFromHSVA();
            MoveSColorBarFromHSVA();
            MoveVColorBarFromHSVA();
            MoveAColorBarFromHSVA();
            SetUIColors();
        }
    }

    public void OnHexaDecimalEndEdit(string text)
    {
        // Short hex text is padded with F to 8 digits, so "FF0000" becomes "FF0000FF" (opaque) and
        // "F" becomes "FFFFFFFF"; longer text is kept as typed.
        for(int i = text.Length; i < 8; i++)
        {
            text += "F";
        }

        // Text the parser rejects changes nothing.
        if(!ColorUtility.TryParseHtmlString("#" + text, out Color col))
            return;
        hsva_tmp = MechaAppearance.RGBA2HSVA(col);

        // The controls are redrawn from the parsed HSVA, then OnRGBAChanged commits it and
        // notifies.
        RefreshAll();
        OnRGBAChanged();

        hexaDecEndEdit = true;
        lastEndEditStr = text;
    }

    //颜色方法
    public void SetUIColors()
    {
        // The tint images are picked from the chroma tables by hue; the result dot is white at
        // value 60 or less and black above.
        finalColorImage.color = color;

        paletteHueImage.color = rm.chroma_wheel[hsva_tmp.h];
        SHueImage.color = rm.chroma_rectangle[hsva_tmp.h];
        SValueImage.color = rm.chroma_rectangle[hsva_tmp.h];
        VHueImage.color = rm.chroma_rectangle[hsva_tmp.h];
        AHueImage.color = rm.chroma_rectangle[hsva_tmp.h];

        if(hsva_tmp.v <= 60)
        {
            finalColorDot.color = Color.white;
        }
        else
        {
            finalColorDot.color = Color.black;
        }
    }

    public void HueCircleBarChangeHSVA()
    {
        // Hue comes from the mouse's angle around the ring centre, measured from straight up.
        Vector2 a = (Vector2)Input.mousePosition - hCircleSPos;

        //计算夹角
        float radian = Vector2.SignedAngle(Vector2.up, a);
        // SignedAngle gives −180 to 180; negative angles become 360 + angle. Example: mouse right
        // of centre gives −90, so h = 270; mouse left gives 90, so h = 90.
        float angle = radian >= 0 ? radian : 180 + (180 + radian) % 360;
        hsva_tmp.h = (int)(angle / 360 * HUE_MAX_SIZE);
        RefreshAll();
    }

    public void PaletteBarChangeHSVA()
    {
        //计算点击位置参数
        Vector2 pickerToMouse = (Vector2)Input.mousePosition - paletteTopSPos;
        // Both are measured from the top corner, v growing downward. Example at 1920×1080: 172.5
        // px right and 97 px down give s = 50 and v ≈ 49.98, stored as 49.
        float s = pickerToMouse.x / SIDE_LENGTH_MULTIPLE / mechaEditor.screenSize.x * 100;
        float v = -pickerToMouse.y / SIDE_LENGTH_MULTIPLE / mechaEditor.screenSize.y * 100;
        hsva_tmp.s = (int)Mathf.Clamp(s, 0, 100);
        hsva_tmp.v = (int)Mathf.Clamp(v, 0, 100);
        RefreshAll();
    }

    public void HColorBarChangeHSVA()
    {
        //计算点击位置参数
        Vector2 _aToMouse = (Vector2)Input.mousePosition - HImageMinSPos;
        // The bar is 0.1328125 of the screen width long, 255 px at 1920; 127.5 px from its start
        // gives h = 180.
        float f_h = _aToMouse.x / 0.1328125f / mechaEditor.screenSize.x * HUE_MAX_SIZE;
        hsva_tmp.h = (int)Mathf.Clamp(f_h, 0, HUE_MAX_SIZE);

        // The label shows the scratch colour and the field the integer value; color32 is not
        // changed by dragging.
        col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
        RefreshHSVAImage();
        MoveHColorBarFromHSVA();
        HFloorImage.color = color;

        HText.color = changingTextColor;
        HText.text = MechaEditorUI.ColorToUIString(col_tmp);
        HText.SetNativeSize();
        HText.rectTransform.sizeDelta = new Vector2(HText.preferredWidth + 8, HText.rectTransform.sizeDelta.y);
        HText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

        HInputField.text = (hsva_tmp.h).ToString();
    }

    public void SColorBarChangeHSVA()
    {
        //计算点击位置参数
        Vector2 _SToMouse = (Vector2)Input.mousePosition - SImageMinSPos;
        // Same as the hue bar, with range 100: 127.5 px along at 1920 wide gives s = 50.
        float f_s = _SToMouse.x / 0.1328125f / mechaEditor.screenSize.x * SATURATION_MAX_SIZE;
        hsva_tmp.s = (int)Mathf.Clamp(f_s, 0, SATURATION_MAX_SIZE);

        col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
        RefreshHSVAImage();
        MoveSColorBarFromHSVA();
        SFloorImage.color = color;

        SText.color = changingTextColor;
        SText.text = MechaEditorUI.ColorToUIString(col_tmp);
        SText.SetNativeSize();
        SText.rectTransform.sizeDelta = new Vector2(SText.preferredWidth + 8, SText.rectTransform.sizeDelta.y);
        SText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

        SInputField.text = (hsva_tmp.s).ToString();
    }

    public void VColorBarChangeHSVA()
    {
        //计算点击位置参数
        Vector2 _VToMouse = (Vector2)Input.mousePosition - VImageMinSPos;
        // Same mapping as the saturation bar, into v.
        float f_v = _VToMouse.x / 0.1328125f / mechaEditor.screenSize.x * VALUE_MAX_SIZE;
        hsva_tmp.v = (int)Mathf.Clamp(f_v, 0, VALUE_MAX_SIZE);

        col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
        RefreshHSVAImage();
        MoveVColorBarFromHSVA();
        VFloorImage.color = color;

        VText.color = changingTextColor;
        VText.text = MechaEditorUI.ColorToUIString(col_tmp);
        VText.SetNativeSize();
        VText.rectTransform.sizeDelta = new Vector2(VText.preferredWidth + 8, VText.rectTransform.sizeDelta.y);
        VText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

        VInputField.text = (hsva_tmp.v).ToString();
    }

    public void AColorBarChangeHSVA()
    {
        //计算点击位置参数
        Vector2 _AToMouse = (Vector2)Input.mousePosition - AImageMinSPos;
        // Same mapping as the saturation bar, into alpha.
        float f_a = _AToMouse.x / 0.1328125f / mechaEditor.screenSize.x * ALPHA_MAX_SIZE;
        hsva_tmp.a = (int)Mathf.Clamp(f_a, 0, ALPHA_MAX_SIZE);

        col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);
        RefreshHSVAImage();
        MoveAColorBarFromHSVA();
        AFloorImage.color = color;

        AText.color = changingTextColor;
        AText.text = MechaEditorUI.ColorToUIString(col_tmp);
        AText.SetNativeSize();
        AText.rectTransform.sizeDelta = new Vector2(AText.preferredWidth + 8, AText.rectTransform.sizeDelta.y);
        AText.transform.Find("Image").GetComponent<Image>().color = changingImageColor;

        AInputField.text = (hsva_tmp.a).ToString();
    }

    // The picked colour is the picker's colour, and its target and response get it.
    public void OnRGBAChanged()
    {
        color32 = MechaAppearance.HSVA2RGBA(hsva_tmp);
        // Colour cards get the colour and their own response first; the generic onResponse runs
        // afterwards.
        if(target is UIMechaColorCards cards)
        {
            cards.SetTargetColor(index, color32);
            cards.OnColorPickerResponse(target, index);
        }
        onResponse?.Invoke(target, index);
    }

    public void RefreshAll()
    {
        // Moves every marker from hsva_tmp and rewrites the hex field; hsva_tmp itself is not
        // changed.
        MoveHueCircleBarFromHSVA();
        RotatePaletteFromHSVA();
        MovePaletteBarFromHSVA();
        MoveHColorBarFromHSVA();
        MoveSColorBarFromHSVA();
        MoveVColorBarFromHSVA();
        MoveAColorBarFromHSVA();
        SetUIColors();

        HExaFromHSVA();
    }

    public void RefreshHSVAImage()
    {
        // Tints come from col_tmp; at col_tmp value below 0.5 the value image turns black,
        // otherwise white.
        col_tmp = MechaAppearance.HSVA2RGBA(hsva_tmp);

        hueCircleBar.color = rm.chroma_wheel[hsva_tmp.h];
        paletteBar.color = parser.MySHToRGB(col_tmp.ToHSV2());

        Color.RGBToHSV(col_tmp, out var h, out var s, out var v);
        SHueImage.color = parser.MySHToRGB(col_tmp.ToHSV2());

        if(v < 0.5f)
        {
            SValueImage.color = parser.MySHToRGB(rm.BlackColor.ToHSV2());
        }
        else
        {
            SValueImage.color = parser.MySHToRGB(rm.WhiteColor.ToHSV2());
        }

        VHueImage.color = rm.chroma_rectangle[hsva_tmp.h];
        AHueImage.color = rm.chroma_rectangle[hsva_tmp.h];
    }

    public void MoveHueCircleBarFromHSVA()
    {
        // Integer maths gives degrees equal to h; h = 90 turns the marker −90° around z,
        // clockwise.
        hueCircleBarRectTrans.rotation = Quaternion.Euler(0, 0, -(hsva_tmp.h * 360 / HUE_MAX_SIZE));
    }

    public void RotatePaletteFromHSVA()
    {
        // Ring and square turn together by the hue; the ring's new position is then stored as the
        // hit-test centre.
        hueCircleRectTrans.rotation = Quaternion.Euler(0, 0, -(hsva_tmp.h * 360 / HUE_MAX_SIZE));
        paletteRectTrans.rotation = Quaternion.Euler(0, 0, -(hsva_tmp.h * 360 / HUE_MAX_SIZE));

        hCircleSPos = hueCircleRectTrans.position;
    }

    public void MovePaletteBarFromHSVA()
    {
        //根据SV信息计算RectSize看
        float _s = hsva_tmp.s * SIDE_LENGTH_MULTIPLE / SATURATION_MAX_SIZE; //制作时S在X方向上，但计算时S方向可能不一样
        float _v = hsva_tmp.v * SIDE_LENGTH_MULTIPLE / VALUE_MAX_SIZE; //制作时V在Y方向上，但计算时V方向可能不一样

        // Example at 1920×1080: s = 50, v = 50 place the marker at (172.5, −97.03) in the square's
        // space.
        paletteBarRectTrans.localPosition = new Vector3(_s * mechaEditor.screenSize.x, -_v * mechaEditor.screenSize.y, 0);

        // The corners are offsets from the square's position, scaled by screen width only.
        paletteTopSPos = (paletteRectTrans.position - new Vector3(LEFT_MARGIN_MULTIPLE, -LEFT_MARGIN_MULTIPLE) * mechaEditor.screenSize.x);
        paletteBottomSPos = (paletteRectTrans.position - new Vector3(LEFT_MARGIN_MULTIPLE, -(LEFT_MARGIN_MULTIPLE + SIDE_LENGTH_MULTIPLE)) * mechaEditor.screenSize.x);
        paletteRightSPos = (paletteRectTrans.position - new Vector3(-(1.75f * LEFT_MARGIN_MULTIPLE + SIDE_LENGTH_MULTIPLE), -LEFT_MARGIN_MULTIPLE) * mechaEditor.screenSize.x);
    }

    public void MoveHColorBarFromHSVA()
    {
        // Example: h = 180 at 1920 wide puts the marker 127.5 px along; the bar's rectangle is
        // then offset from the fixed anchor, scaled by screen width.
        HBarRectTrans.localPosition = new Vector3(hsva_tmp.h / (float)HUE_MAX_SIZE * mechaEditor.screenSize.x * 0.1328125f, 0, 0);
        HImageMinSPos = (paletteFixedTrans.position - new Vector3(0.2578125f, 0.5944268358909932f) * mechaEditor.screenSize.x);
        HImageMaxSPos = (paletteFixedTrans.position - new Vector3(0.2578125f - 0.1328125f, 0.5703125f) * mechaEditor.screenSize.x);
    }

    public void MoveSColorBarFromHSVA()
    {
        // The saturation bar's marker and rectangle, the same way as the hue bar.
        SBarRectTrans.localPosition = new Vector3(hsva_tmp.s / (float)SATURATION_MAX_SIZE * mechaEditor.screenSize.x * 0.1328125f, 0, 0);
        SImageMinSPos = (paletteFixedTrans.position - new Vector3(0.2578125f, 0.578125f) * mechaEditor.screenSize.x);
        SImageMaxSPos = (paletteFixedTrans.position - new Vector3(0.2578125f - 0.1328125f, 0.5703125f - 0.0078125f) * mechaEditor.screenSize.x);
    }

    public void MoveVColorBarFromHSVA()
    {
        VBarRectTrans.localPosition = new Vector3(hsva_tmp.v / (float)VALUE_MAX_SIZE * mechaEditor.screenSize.x * 0.1328125f, 0, 0);
        VImageMinSPos = (paletteFixedTrans.position - new Vector3(0.2578125f, 0.5867138164754987f) * mechaEditor.screenSize.x);
        VImageMaxSPos = (paletteFixedTrans.position - new Vector3(0.2578125f - 0.1328125f, 0.5625f + 0.0078125f) * mechaEditor.screenSize.x);
    }

    public void MoveAColorBarFromHSVA()
    {
        ABarRectTrans.localPosition = new Vector3(hsva_tmp.a / (float)ALPHA_MAX_SIZE * mechaEditor.screenSize.x * 0.1328125f, 0, 0);
        AImageMinSPos = (paletteFixedTrans.position - new Vector3(0.2578125f, 0.5805505065850551f) * mechaEditor.screenSize.x);
        AImageMaxSPos = (paletteFixedTrans.position - new Vector3(0.2578125f - 0.1328125f, 0.5625f) * mechaEditor.screenSize.x);
    }

    public void OnApplicationFocus(bool focus)
    {
        if(focus)
        {
            CheckMouseIn();
        }
    }

    /// <summary>
    /// Rebuilds hsva_tmp from _color; called by the color32 setter.
    /// </summary>
    public void RGBA2HSVA()
    {
        hsva_tmp = MechaAppearance.RGBA2HSVA(_color);
    }

    public void HExaFromHSVA()
    {
        // Writes 8 hex digits (RRGGBBAA) without a '#', the form OnHexaDecimalEndEdit reads back.
        hexaDecInputField.text = ColorUtility.ToHtmlStringRGBA(MechaAppearance.HSVA2RGBA(hsva_tmp));
    }

    public bool LongRightDown(int milliseconds)
    {
        if(Input.GetMouseButtonDown(1))
        {
            rightClickPos = Input.mousePosition;
            rightClickTime = Time.realtimeSinceStartup;
        }

        // The press time is only stored when this runs on the press frame, and the comparison is
        // in milliseconds.
        return Input.GetMouseButton(1) && (Time.realtimeSinceStartup - rightClickTime) * 1000.0 >= milliseconds;
    }

    public bool WithinRect(Camera cam, Canvas canvas, RectTransform rect, Vector2 screenPoint)
    {
        // A null rect counts as outside.
        if(rect == null)
            return false;

        // Without a camera, a canvas that is not screen-space overlay lends its world camera; a
        // null camera is taken as overlay.
        if(cam == null && canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay)
            cam = canvas.worldCamera;

        return RectTransformUtility.RectangleContainsScreenPoint(rect, screenPoint, cam);
    }

    public void OnCloseClick()
    {
        Close();
    }
}
