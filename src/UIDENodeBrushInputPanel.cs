/*
 * Lets the user place a Dyson sphere node by typing longitude and latitude or x, y, z, or by
 * picking a point with the mouse. Each text field's end-edit handler trims and regex-checks the
 * text, parses it, wraps or range-checks it, and updates longitude, latitude and nodePos. The
 * nodePos setter echoes the vector into the x, y and z fields. Bad input puts back the previous
 * value and calls SetError. Text-field and button handlers are attached in _OnRegEvent and the
 * combo boxes in _OnOpen, each removed by its paired method.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;


public class UIDENodeBrushInputPanel : ManualBehaviour
{
    // Inspectors
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public CanvasGroup canvasGroup;
    [SerializeField] public CanvasGroup errorCanvasGroup;
    [SerializeField] public Text errorText;
    [SerializeField] public UIButton findNodeButton;
    [SerializeField] public UIButton inputConfirmButton;
    [SerializeField] public InputField longInput;
    [SerializeField] public InputField latInput;
    [SerializeField] public InputField xInput;
    [SerializeField] public InputField yInput;
    [SerializeField] public InputField zInput;
    [SerializeField] public UIComboBox longBox;
    [SerializeField] public UIComboBox latBox;

    // Variables
    public UIDysonEditor editor;
    /// <summary>
    /// Fade targets: _OnInit zeroes both, and SetError raises targetErrorAlpha to 1.
    /// </summary>
    public float targetAlpha;
    public float targetErrorAlpha;
    public UIDEToolbox toolbox;
    public float longitude;
    public float latitude;
    public Vector3 _nodePos;
    public string _errorString;
    public float targetHeight;
    public float _height;
    public DysonSphereLayer layer;
    /// <summary>
    /// True while the error is meant to show. SetError sets it, and _OnUpdate recomputes it every
    /// frame from targetErrorAlpha &gt; 0.5.
    /// </summary>
    public bool lastFrameActive;


    // Encapsulations
    public Vector3 nodePos
    {
        get
        {
            return this._nodePos;
        }
        // Echoes the vector into the x, y and z fields, so any path that assigns nodePos
        // overwrites what was typed there.
        set
        {
            this._nodePos = value;
            this.xInput.text = this._nodePos.x.ToString();
            this.yInput.text = this._nodePos.y.ToString();
            this.zInput.text = this._nodePos.z.ToString();
        }
    }

    public string errorString
    {
        get
        {
            return this._errorString;
        }
        // Mirrors the text into errorText; SetError adds the fade-in on top.
        set
        {
            this._errorString = value;
            this.errorText.text = this._errorString;
        }
    }
    public float height
    {
        get
        {
            return this._height;
        }
        // Writes the value into latInput, the same field that _OnOpen fills as latitude.
        set
        {
            this._height = value;
            this.latInput.text = this._height.ToString();
        }
    }


    // FUNCS
    #region LocalEvent Funcs
    public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        // Starts hidden: both canvas groups are transparent with zero targets, and the panel is
        // scaled to 0.
        this.canvasGroup.alpha = 0f;
        this.targetAlpha = 0f;
        this.errorCanvasGroup.alpha = 0f;
        this.targetErrorAlpha = 0f;
        this.rectTrans.localScale = new Vector3(0f, 0f, 1f);

        return true;
    }

    public override void _OnFree()
    {
    }

    public override void _OnOpen()
    {
        // Shows the stored longitude, puts 2.5 in latInput and resets both combo boxes to their
        // first item before listening to them.
        this.longInput.text = this.longitude.ToString();
        this.latInput.text = 2.5f.ToString();
        this.longBox.ItemIndex = 0;
        this.latBox.ItemIndex = 0;
        this.longBox.onItemIndexChanged.AddListener(this.OnLongBoxSubmit);
        this.latBox.onItemIndexChanged.AddListener(this.OnLatBoxSubmit);
    }

    public override void _OnClose()
    {
        this.longBox.onItemIndexChanged.RemoveListener(this.OnLongBoxSubmit);
        this.latBox.onItemIndexChanged.RemoveListener(this.OnLatBoxSubmit);
    }

    public override void _OnRegEvent()
    {
        this.longInput.onEndEdit.AddListener(this.OnLongInputValueEnd);
        this.latInput.onEndEdit.AddListener(this.OnLatInputValueEnd);
        this.xInput.onEndEdit.AddListener(this.OnXInputValueEnd);
        this.yInput.onEndEdit.AddListener(this.OnYInputValueEnd);
        this.zInput.onEndEdit.AddListener(this.OnZInputValueEnd);
        this.inputConfirmButton.onClick += this.OnConfirmButtonClick;
        this.findNodeButton.onClick += this.OnFindNodeButtonClick;
    }

    public override void _OnUnregEvent()
    {
        this.longInput.onEndEdit.RemoveListener(this.OnLongInputValueEnd);
        this.latInput.onEndEdit.RemoveListener(this.OnLatInputValueEnd);
        this.xInput.onEndEdit.RemoveListener(this.OnXInputValueEnd);
        this.yInput.onEndEdit.RemoveListener(this.OnYInputValueEnd);
        this.zInput.onEndEdit.RemoveListener(this.OnZInputValueEnd);
        this.inputConfirmButton.onClick -= this.OnConfirmButtonClick;
        this.findNodeButton.onClick -= this.OnFindNodeButtonClick;
    }

    public override void _OnUpdate()
    {
        // Recomputed every frame, so the true that SetError sets lasts only while targetErrorAlpha
        // stays above 0.5.
        this.lastFrameActive = this.targetErrorAlpha > 0.5f;
    }
    #endregion


    #region Event Funcs
    // 입력 박스의 위경도 혹은 xyz를 3d노드 포지션으로 변환
    public void InputsToNodePos()
    {
        // Builds nodePos from longitude and latitude at a radius of layer radius plus height,
        // which also rewrites the x, y and z fields, and clears the error.
        this.nodePos = UIDEToolboxBrush_Node.HeightOffsetNodePosFromLonLat(this.longitude, this.latitude, this._height + SphereModel.layerRadius);
        this.errorString = "";
    }

    public void SetError(string text)
    {
        this.errorString = text;
        // An empty string only clears the text; a non-empty one raises the error fade target to 1.
        if (text != "")
        {
            this.lastFrameActive = true;
            this.targetErrorAlpha = 1f;
        }
    }

    // 경도 박스
    public void OnLongBoxSubmit(string val)
    {
        // The selected item is ignored. The fields are refreshed from current values, nodePos is
        // rebuilt and the box is reset to item 0, so it acts like a button.
        this.xInput.text = this.longitude.ToString();
        this.yInput.text = this.latitude.ToString();
        this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
        this.InputsToNodePos();
        this.longBox.ItemIndex = 0;
    }

    public void OnLatBoxSubmit(string val)
    {
        this.xInput.text = this.longitude.ToString();
        this.yInput.text = this.latitude.ToString();
        this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
        this.InputsToNodePos();
        this.latBox.ItemIndex = 0;
    }

    // 경도 입력 박스
    public void OnLongInputValueEnd(string val)
    {
        string text = val.Trim();
        // The pattern allows an optional sign, digits, an optional fraction and an optional
        // exponent, for example -12.5 or 3e2.
        if (text != "" && Regex.IsMatch(text, "^[+-]?[0-9]*([.][0-9]*)?([Ee][+-]?[0-9]+)?$"))
        {
            this.longitude = float.Parse(text);
            // Wraps into [-180, 180): 370 becomes 10 and -200 becomes 160.
            while (this.longitude >= 180f)
            {
                this.longitude -= 360f;
            }
            while (this.longitude < -180f)
            {
                this.longitude += 360f;
            }
            // Values beyond ±90 are mirrored into the x field with 180 or 0 in y; InputsToNodePos
            // below then replaces all three fields from nodePos.
            if (longitude > 90f)
            {
                this.xInput.text = (90 - longitude).ToString();
                this.yInput.text = 180f.ToString();
                this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
            }
            else if (longitude < -90f)
            {
                this.xInput.text = (longitude + 90f).ToString();
                this.yInput.text = 0f.ToString();
                this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
            }
            else
            {
                this.xInput.text = this.longitude.ToString();
                this.yInput.text = this.latitude.ToString();
                this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
            }
            this.InputsToNodePos();
            return;
        }
        // Rejected text: the last accepted longitude is restored.
        this.longInput.text = this.longitude.ToString();
        SetError("경도를 다시 입력하세요".Langue());
    }

    // 위도 입력 박스
    public void OnLatInputValueEnd(string val)
    {
        string text = val.Trim();
        if (text != "" && Regex.IsMatch(text, "^[+-]?[0-9]*([.][0-9]*)?([Ee][+-]?[0-9]+)?$"))
        {
            this.latitude = float.Parse(text);
            // Wraps into [0, 360) and folds anything above 180 back, so the result lies in [0,
            // 180]: 270 becomes 90, and -30 becomes 330 then 30.
            while (this.latitude >= 360f)
            {
                this.latitude -= 360f;
            }
            while (this.latitude < 0f)
            {
                this.latitude += 360f;
            }
            if (this.latitude > 180f)
            {
                this.latitude = 360f - this.latitude;
            }
            // Integer quarter: 0 for [0, 90), 1 for [90, 180), and 2 only for exactly 180, which
            // updates no field before InputsToNodePos.
            uint num = (uint)this.latitude / 90U;
            if (num == 0U)
            {
                this.xInput.text = (-90f + this.latitude).ToString();
                this.yInput.text = this.longitude.ToString();
                this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
            }
            else if (num == 1U)
            {
                this.xInput.text = (90f - (this.latitude - 90f)).ToString();
                this.yInput.text = (this.longitude + 180f).ToString();
                this.zInput.text = (this.height + SphereModel.layerRadius).ToString();
            }
            this.InputsToNodePos();
            return;
        }
        // On rejection the field shows latitude plus height rounded to an integer, not the
        // latitude alone.
        this.latInput.text = (Mathf.Round(this.latitude + this.height)).ToString();
        SetError("위도를 다시 입력하세요".Langue());
    }

    // x 입력 박스
    public void OnXInputValueEnd(string val)
    {
        string text = val.Trim();
        if (text != "" && Regex.IsMatch(text, "^[+-]?[0-9]*([.][0-9]*)?([Ee][+-]?[0-9]+)?$"))
        {
            float num = float.Parse(text);
            // Accepts x only within 107.5 of UIDEToolboxBrush_Node.nodeXPrev (123 - 15.5): from 0,
            // 100 passes and 110 does not. A pass rebuilds the point with the previous y at the
            // current radius and reads longitude and latitude back from it.
            if (123f - Mathf.Abs(num - UIDEToolboxBrush_Node.nodeXPrev) >= 15.5f)
            {
                Vector3 vector = UIDEToolboxBrush_Node.NormalizeOffsettedNodePos(num, UIDEToolboxBrush_Node.nodeYPrev, SphereModel.layerRadius + this._height);
                this.longitude = UIDEToolboxBrush_Node.Lon(vector);
                this.latitude = UIDEToolboxBrush_Node.Lat(vector);
                // A NaN from Lon or Lat falls through to the generic x error below, while a failed
                // distance check reports that no latitude and longitude were found.
                if (!float.IsNaN(this.longitude) && !float.IsNaN(this.latitude))
                {
                    this.longInput.text = this.longitude.ToString();
                    // latInput gets latitude plus height minus layer radius, rounded to one
                    // decimal: 12.34 becomes 123, then 12.3.
                    this.latInput.text = (Mathf.RoundToInt((latitude + height - SphereModel.layerRadius) * 10f) / 10f).ToString();
                    this.nodePos = new Vector3(num, UIDEToolboxBrush_Node.nodeYPrev, SphereModel.layerRadius + this._height);
                    this.errorString = "";
                    return;
                }
            }
            else
            {
                this.xInput.text = this._nodePos.x.ToString();
                SetError("Cannot find latitude longitude of Pos".Langue());
                return;
            }
        }
        this.xInput.text = this._nodePos.x.ToString();
        SetError("x 좌표를 다시 입력하세요".Langue());
    }

    // y 입력 박스
    public void OnYInputValueEnd(string val)
    {
        string text = val.Trim();
        if (text != "" && Regex.IsMatch(text, "^[+-]?[0-9]*([.][0-9]*)?([Ee][+-]?[0-9]+)?$"))
        {
            float num = float.Parse(text);
            // Same distance test against nodeYPrev as the x handler, but the outcomes swap. A NaN
            // reports that no latitude and longitude were found, and a failed distance check falls
            // through to the generic y error.
            if (123f - Mathf.Abs(num - UIDEToolboxBrush_Node.nodeYPrev) >= 15.5f)
            {
                Vector3 vector = UIDEToolboxBrush_Node.NormalizeOffsettedNodePos(UIDEToolboxBrush_Node.nodeXPrev, num, SphereModel.layerRadius + this._height);
                this.longitude = UIDEToolboxBrush_Node.Lon(vector);
                this.latitude = UIDEToolboxBrush_Node.Lat(vector);
                if (!float.IsNaN(this.longitude) && !float.IsNaN(this.latitude))
                {
                    this.longInput.text = this.longitude.ToString();
                    this.latInput.text = (Mathf.RoundToInt((latitude + height - SphereModel.layerRadius) * 10f) / 10f).ToString();
                    this.nodePos = new Vector3(UIDEToolboxBrush_Node.nodeXPrev, num, SphereModel.layerRadius + this._height);
                    this.errorString = "";
                    return;
                }
                this.yInput.text = this._nodePos.y.ToString();
                SetError("Cannot find latitude longitude of Pos".Langue());
                return;
            }
        }
        this.yInput.text = this._nodePos.y.ToString();
        SetError("y 좌표를 다시 입력하세요".Langue());
    }

    // z 입력 박스
    public void OnZInputValueEnd(string val)
    {
        string text = val.Trim();
        if (text != "" && Regex.IsMatch(text, "^[+-]?[0-9]*([.][0-9]*)?([Ee][+-]?[0-9]+)?$"))
        {
            // z is taken as typed with no range check; x and y come from the previous node
            // position.
            this.nodePos = new Vector3(UIDEToolboxBrush_Node.nodeXPrev, UIDEToolboxBrush_Node.nodeYPrev, float.Parse(text));
            this.errorString = "";
            return;
        }
        this.zInput.text = this._nodePos.z.ToString();
        SetError("z 좌표를 다시 입력하세요".Langue());
    }

    // 완료 버튼
    public void OnConfirmButtonClick(int val)
    {
        // Without a node point there is nothing to add, so the editor just closes.
        if (UIDEToolboxBrush_Node.nodePoint == null)
        {
            editor._Close();
            return;
        }
        // Adds the node from the typed longitude, latitude and height plus the toolbox's model
        // offset and index, then closes the editor.
        GameMain.mainPlayer.controller.actionBuild.DoAddNodeByInput(true, UIDEToolboxBrush_Node.nodePoint, this.longitude, this.latitude, SphereModel.layerRadius, this.height, toolbox.tmp_modelOffset, toolbox.tmp_modelIndex);
        editor._Close();
    }

    // 마우스로 지정
    public void OnFindNodeButtonClick(int obj)
    {
        UIDEToolboxBrush_Node brush = (UIDEToolboxBrush_Node)editor.toolbox.brushModules[(int)DysonEditor.BrushID.NODE];
        SphereModel.BuildNodeSearchResult searchResult = default;
        // Picks only while the panel is fully transparent. An alpha strictly between 0 and 1 does
        // nothing here, and alpha exactly 1 takes the add-node branch below.
        if (!this.canvasGroup.alpha.Equals(1f))// 처음 열렸을 때
        {
            if (canvasGroup.alpha.Equals(0f))// 패널이 숨겨져 있으면
            {
                editor.inputPanel.modeText.text = "마우스로 찍으세요.".Langue();
                DSESelection selection = this.editor.selection;
                this.layer = selection.viewLayer;
                if (this.layer == null)
                {
                    SetError("레이어를 먼저 선택하세요".Langue());
                    return;
                }
                // With a frozen layer viewed from a layer other than startLayer, i runs from 1 to
                // 63 looking for a substitute. It first tries layers[startLayer.id - 1 + i] if
                // startLayer has nodes and bit i of its nodeLayerMask is set. Otherwise it tries
                // layers[startLayer.id - 1 - i] if that layer exists, has nodes and its id bit is
                // in the mask. The first hit wins.
                if (this.layer.freezed)
                {
                    int num = 1;
                    if (this.editor.selection.viewLayer != null && this.editor.selection.viewLayer.id != this.editor.selection.startLayer.id)
                    {
                        for (int i = 1; i < 64; i++)
                        {
                            if (this.editor.selection.startLayer.nodeCount > 0 && ((1L << i) & (long)this.editor.selection.startLayer.nodeLayerMask) != 0L)
                            {
                                this.layer = this.editor.selection.viewStar.layers[this.editor.selection.startLayer.id - num + i];
                                break;
                            }
                            if (this.editor.selection.viewStar.layers[this.editor.selection.startLayer.id - num - i] != null && this.editor.selection.viewStar.layers[this.editor.selection.startLayer.id - num - i].nodeCount > 0 && ((1L << this.editor.selection.viewStar.layers[this.editor.selection.startLayer.id - num - i].id) & (long)this.editor.selection.startLayer.nodeLayerMask) != 0L)
                            {
                                this.layer = this.editor.selection.viewStar.layers[this.editor.selection.startLayer.id - num - i];
                                break;
                            }
                        }
                    }
                }
                // Mouse position relative to the panel; y is negated when passed to DetermineNode
                // below.
                Vector2 vector = this.editor.ETGroup.mouseRecordUI - this.rectTrans.localPosition;
                int radius = toolbox.inputModule.radius;
                // The layer's build preference is installed on NebulaModManager only for the
                // duration of the search and cleared afterwards.
                NebulaModManager.OverridedBattleBaseBuildPreference = this.layer.GenerateBattleBaseBuildPreference();
                // Search radius is the input module radius plus 8, so radius 3 searches 11.
                if (UIDEToolboxBrush.DetermineNode(brush.overrideModel, new Vector2(vector.x, -vector.y), 8 + 1 + (radius - 1), out searchResult))
                {
                    // Mode 0 results are used as is; other modes are offset by the star's
                    // uPosition before the distance from the center gives the height above
                    // layer.radius.
                    Vector3 b = (searchResult.mode == 0) ? searchResult.pos : (layer.star.uPosition + searchResult.pos);
                    float num2 = b.magnitude - layer.radius;
                    layer.GetNodeLonLat2(searchResult.pos, out float longitude, out float latitude);
                    // Fed through the text handlers so the same wrapping and field updates apply,
                    // with the height added to the latitude.
                    OnLongInputValueEnd(longitude.ToString());
                    OnLatInputValueEnd((latitude + num2).ToString());
                }
                NebulaModManager.OverridedBattleBaseBuildPreference = null;
                editor.inputPanel.modeText.text = "노드 탐색 모드";
            }
        }
        else if (UIDEToolboxBrush_Node.nodePoint != null && brush.overrideModel.GetPreview(0, out DysonNode overrideNode, out DysonFrame overrideFrame))
        {
            GameMain.mainPlayer.controller.actionBuild.DoAddNodeByInput(true, UIDEToolboxBrush_Node.nodePoint, this.longitude, this.latitude, SphereModel.layerRadius, this.height, toolbox.tmp_modelOffset, toolbox.tmp_modelIndex);
            // Stores the newest change from dysonBrushManipulation (the last element, via ^1) in
            // slot 1 of the input module's node table before resetting input.
            toolbox.inputModule.tmp_nodeTable[1] = GameMain.mainPlayer.controller.actionBuild.dysonBrushManipulation.newChanges[^1];
            toolbox.inputModule.ResetInput();
        }
        // Reached on every path except the missing-layer error, clearing the input module's layer.
        editor.inputPanel.toolbox.inputModule.layer = null;
    }
    #endregion
}
