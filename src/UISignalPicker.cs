/*
 * Shows a 14 by 10 grid of signal icons drawn by a shader, lets the player hover and click one,
 * and hands the picked id to a callback when the picker closes. Icon ids live in indexArray, which
 * is uploaded to a GPU ComputeBuffer bound to a private copy of iconMat; the buffer is allocated
 * on init and released on free. Each open reloads the icons of currentType from SignalLibrary and
 * resets the pick to 0. Every frame TestMouseIndex maps the mouse to a cell and rewrites the
 * hovered entry so the shader can mark it. A click on a filled cell stores its signal and closes
 * the picker, and the close step calls onReturn.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISignalPicker : ManualBehaviour
{
    public const int colCount = 14;

    public const int rowCount = 10;

    /// <summary>
    /// Cell size in pixels; TestMouseIndex uses it with colCount and rowCount to turn a local mouse
    /// point into a cell.
    /// </summary>
    public const int kGridSize = 46;

    public const int kPadding = 3;
    [SerializeField]
    public RectTransform pickerTrans;

    [SerializeField]
    public UIButton typeButton1;

    [SerializeField]
    public UIButton typeButton2;

    [SerializeField]
    public UIButton typeButton3;

    [SerializeField]
    public UIButton typeButton4;

    [SerializeField]
    public UIButton typeButton5;

    [SerializeField]
    public UIButton typeButton6;

    [SerializeField]
    public UIButton typeButton7;
    [SerializeField]
    public Image selImage;
    [SerializeField]
    public RawImage iconImage;

    public EventTrigger eventTrigger;

    public int currentType;

    public Material iconMat;

    public uint[] indexArray;

    public int[] signalArray;

    public ComputeBuffer indexBuffer;

    public int selectedSignal;

    public int hoveredIndex;

    public Action<int> onReturn;
    [SerializeField]
    public bool showItemTips;
    [SerializeField]
    public float showItemTipsDelay;
    [SerializeField]
    public int itemTipAnchor;

    public UIItemTip screenItemTip;

    public float mouseInTime;

    public bool mouseInBox;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Popup(Vector2 pos, Action<int> _onReturn)
    {
        // Works on the single picker held by UIRoot, so a second Popup replaces the first caller's
        // callback. The callback is set before _Open and the position after it.
        UIRoot.instance.uiGame.signalPicker.onReturn = _onReturn;
        UIRoot.instance.uiGame.signalPicker._Open();
        UIRoot.instance.uiGame.signalPicker.pickerTrans.anchoredPosition = pos;
    }

    // The tip that shows a picked icon set.
    public UIIconSetTip iconSetTip;

    // The picker opens for a window, at the anchor where one is given, and returns its pick to it.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetForce(float delay, Transform anchor, Action<int> _onReturn)
    {
        this.onReturn = _onReturn;
        this._Open();
        if (anchor != null)
        {
            this.pickerTrans.position = anchor.position;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Close()
    {
    }

    public static bool isOpened
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The first operand uses Unity's object test, which is false for a missing or
            // destroyed picker, so active is read only on a live one.
            return UIRoot.instance.uiGame.signalPicker && UIRoot.instance.uiGame.signalPicker.active;
        }
    }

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
        // SetMaterialProps must come first: it replaces iconMat with the copy that iconImage
        // renders, and SetBufferData then binds the buffer to that copy.
        this.SetMaterialProps();
        this.SetBufferData();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
        // Nulling after release keeps a later SetBufferData from releasing the same buffer again.
        if (this.indexBuffer != null)
        {
            this.indexBuffer.Release();
            this.indexBuffer = null;
        }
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
        this.RefreshIcons();
        // A close with no click reports 0 to onReturn, since OnBoxMouseDown is the only other
        // method here that sets this.
        this.selectedSignal = 0;
        // -1 means no cell is hovered, so the next TestMouseIndex marks whatever cell is under the
        // mouse.
        this.hoveredIndex = -1;
        this.mouseInBox = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        // Only a tip bound to this picker's selImage is closed, so a tip opened by another control
        // stays; popupTimeCost is set just before closing it.
        if (this.screenItemTip.tipBinder == this.selImage)
        {
            this.screenItemTip.popupTimeCost = 0.4f;
            this.screenItemTip._Close();
        }
        if (this.onReturn != null)
        {
            this.onReturn(this.selectedSignal);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        this.TestMouseIndex();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMaterialProps()
    {
        // Copies the assigned material so the grid settings and buffer below stay on this picker
        // and leave the shared asset unchanged.
        this.iconMat = new Material(this.iconMat);
        this.iconMat.SetInt("_Cols", 14);
        this.iconMat.SetInt("_Rows", 10);
        this.iconImage.material = this.iconMat;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBufferData()
    {
        // A buffer from an earlier call is released before a new one replaces it.
        if (this.indexBuffer != null)
        {
            this.indexBuffer.Release();
        }
        // 147 slots, one 4-byte uint each, enough for all 140 grid cells. They start at
        // uint.MaxValue, but nothing is uploaded here; RefreshIcons and TestMouseIndex call
        // SetData.
        this.indexArray = new uint[147];
        for (int i = 0; i < this.indexArray.Length; i++)
        {
            this.indexArray[i] = uint.MaxValue;
        }
        this.indexBuffer = new ComputeBuffer(147, 4);
        this.iconMat.SetBuffer("_IndexBuf", this.indexBuffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshIcons()
    {
        for (int i = 0; i < this.indexArray.Length; i++)
        {
            // Cells past the end of the signal list stay 0.
            this.indexArray[i] = 0U;
        }
        this.signalArray = SignalLibrary.signalData[this.currentType].array;
        for (int j = 0; j < this.signalArray.Length && j < this.indexArray.Length; j++)
        {
            // The cast does not check sign, so a negative id such as -1 becomes uint.MaxValue,
            // which TestMouseIndex treats apart on hover.
            this.indexArray[j] = (uint)this.signalArray[j];
        }
        this.indexBuffer.SetData(this.indexArray);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTypeButtonClick(int type)
    {
        // Same type: skip the reload and the GPU upload.
        if (this.currentType == type)
        {
            return;
        }
        this.currentType = type;
        this.RefreshIcons();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestMouseIndex()
    {
        Vector2 vector;
        int num;
        // A null camera suits a screen-space overlay canvas; a point that cannot be converted
        // counts as no hover.
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.instance.uiGame.signalPicker.pickerTrans, Input.mousePosition, null, out vector))
        {
            num = -1;
        }
        else
        {
            // The grid is centered on the local origin, 7 cells to the left and 5 below. For local
            // (0, 0), column = floor(322 / 46) = 7 and row = floor(230 / 46) = 5, so the index is
            // 5 * 14 + 7 = 77. Row 0 is the bottom row because local y grows upward.
            int num2 = Mathf.FloorToInt((vector.x + 7f * 46f) / 46f);
            int num3 = Mathf.FloorToInt((vector.y + 5f * 46f) / 46f);
            num = ((num2 < 0 || num2 >= 14 || num3 < 0 || num3 >= 10) ? -1 : (num3 * 14 + num2));
        }
        if (this.hoveredIndex != num)
        {
            // Restore the old cell to its signal, or to 0 past the list, as RefreshIcons would.
            if (this.hoveredIndex >= 0 && this.hoveredIndex < this.indexArray.Length)
            {
                this.indexArray[this.hoveredIndex] = ((this.hoveredIndex < this.signalArray.Length) ? (uint)this.signalArray[this.hoveredIndex] : 0U);
            }
            if (num >= 0 && num < this.indexArray.Length)
            {
                // Mark the new cell: an entry of uint.MaxValue becomes uint.MaxValue - 1, and any
                // other entry becomes 2.
                this.indexArray[num] = ((this.indexArray[num] == uint.MaxValue) ? (uint.MaxValue - 1U) : 2U);
            }
            this.hoveredIndex = num;
            // Uploads only when the hovered cell changes, not every frame.
            this.indexBuffer.SetData(this.indexArray);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseDown(BaseEventData evtData)
    {
        // A click on an empty cell or outside the grid picks nothing and leaves the picker open;
        // the screen tip closes either way.
        if (this.hoveredIndex >= 0 && this.hoveredIndex < this.signalArray.Length)
        {
            this.selectedSignal = this.signalArray[this.hoveredIndex];
            this._Close();
        }
        this.screenItemTip._Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseEnter(BaseEventData evtData)
    {
        this.mouseInBox = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBoxMouseExit(BaseEventData evtData)
    {
        this.mouseInBox = false;
        // mouseInTime restarts from 0 on each exit from the box.
        this.mouseInTime = 0f;
        if (this.screenItemTip.tipBinder == this.selImage)
        {
            this.screenItemTip._Close();
        }
    }


}
