/*
 * Per-frame input state for the mecha editor. Blank-screen press and release events set and clear
 * click flags; each Use* method clears its flag and consumes the matching VFInput input.
 * ClearStatesAfterFrame ends drags on release, records drag starts and samples the modifier keys,
 * and ClearAllStates resets everything when focus changes. While the player is auto-walking, each
 * update drops the brush and consumes escape. The editor writes the ray and hover fields each
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIMechaEditorInput : ManualBehaviour
{
    public UIMechaEditor mechaEditor;

    public bool blankClick = false;

    public bool blankLeftClick = false;
    public bool blankRightClick = false;

    public bool escape;
    public bool interact;
    
    public bool shift;
    public bool ctrl;
    public bool tab;

    public bool alt;
    public bool usingGUI
    {
        get
        {
            // Always false.
            return false;
        }
    }

    public bool ctrlDown;

    public bool onGui = false;
    public bool onGizmo = false;

    public bool inputing;
    public bool confirm;
    public bool cancel;
    
    public bool leftDown;
    public bool leftUp;
    public bool leftPress = false;

    public bool leftDragging = false;
    public Vector2 leftDragBegin = new Vector2();
    public Vector2 leftDragOffset = new Vector2();

    public bool rightDown;
    public bool rightUp;
    public bool rightPress = false;

    public bool rightDragging = false;
    public Vector2 rightDragBegin = new Vector2();
    public Vector2 rightDragOffset = new Vector2();

    public Ray mouseRay;
    public RaycastHit mouseRaycastHit;

    /// <summary>
    /// Reset to kNullId by the editor before each hover raycast.
    /// </summary>
    public int hoverPartId = MechaArmor.kNullId;
    public int hoverBoneId = MechaArmor.kNullId;

    public PartArmorModel hoverPartModel = null;
    public BoneArmorModel hoverBoneModel = null;
    
    public Vector3 raycastVoxelPositionF = new Vector3();
    /// <summary>
    /// (−1, −1, −1) means no voxel was hit this frame.
    /// </summary>
    public IntVector3 raycastVoxelPositionI = new IntVector3();
    public IntVector3 raycastVoxelNormal = new IntVector3();

    /// <summary>
    /// Clears every blank-click flag and consumes both mouse buttons.
    /// </summary>
    public void UseBlankClick()
    {
        blankClick = false;
        blankLeftClick = false;
        blankRightClick = false;

        VFInput.UseMouse1();
        VFInput.UseMouse0();
    }

    public void UseEscape()
    {
        escape = false;
        VFInput.UseEscape();
    }

    public void UseInteract()
    {
        interact = false;
        VFInput.UseMouse1();
    }

    public void UseConfirm()
    {
        confirm = false;
        VFInput.UseKeyDown(KeyCode.Return);
    }

    public void UseCancel()
    {
        cancel = false;
        VFInput.UseKeyDown(KeyCode.Escape);
    }

    public override void _OnOpen()
    {
        UIGame game = UIRoot.instance.uiGame;

        base._OnOpen();
    }

    public override void _OnClose()
    {
        UIGame game = UIRoot.instance.uiGame;

        base._OnClose();
    }

    public override void _OnUpdate()
    {
        UIGame game = UIRoot.instance.uiGame;

        ControllerState controller = GameMain.mainPlayer.controller;

        // While auto-walking, the brush is set to None and escape consumed on every frame.
        if(controller != null && controller.moveState.autoWalking == true)
        {
            mechaEditor.SetBrushMode(UIMechaEditor.EBrushMode.None);
            VFInput.UseEscape();
            return;
        }
    }

    public void ClearStatesBeforeFrame()
    {
        onGui = false;
        onGizmo = false;
    }

    public void ClearStatesAfterFrame()
    {
        blankLeftClick = false;
        blankRightClick = false;

        // A drag ends on the frame its button is released, and its start is recorded on the frame
        // of the press.
        if(leftUp)
            leftDragging = false;
        if(rightUp)
            rightDragging = false;
        
        if(leftDown)
            leftDragBegin = VFInput._mousePosition;
        if(rightDown)
            rightDragBegin = VFInput._mousePosition;

        shift = Input.GetKey(KeyCode.LeftShift);
        // Left Command counts as Ctrl only in the macOS player.
        ctrl = Input.GetKey(KeyCode.LeftControl) || Application.platform == RuntimePlatform.OSXPlayer && Input.GetKey(KeyCode.LeftCommand);
        alt = Input.GetKey(KeyCode.LeftAlt);

        inputing = false;
    }

    public void ClearAllStates()
    {
        blankClick = false;

        blankLeftClick = false;
        blankRightClick = false;

        escape = false;
        interact = false;
       
        onGui = false;
        onGizmo = false;

        inputing = false;
        confirm = false;
        cancel = false;

        leftPress = false;
        leftDown = leftUp = false;

        leftDragging = false;
        leftDragBegin = new Vector2();
        leftDragOffset = new Vector2();

        rightPress = false;
        rightDown = rightUp = false;
        
        rightDragging = false;
        rightDragBegin = new Vector2();
        rightDragOffset = new Vector2();
    }

    #region EventHandlers

    public void OnScreenBlankDown(BaseEventData evt)
    {
        // A single event can set both the left and right flags.
        if(VFInput._mouseLeft)
        {
            blankClick = true;
            blankLeftClick = true;
        }

        if(VFInput._mouseRight)
        {
            blankClick = true;
            blankRightClick = true;
        }
    }

    public void OnScreenBlankUp(BaseEventData evt)
    {
        if(VFInput._mouseLeft)
        {
            blankClick = false;
            blankLeftClick = false;
        }
        
        if(VFInput._mouseRight)
        {
            blankClick = false;
            blankRightClick = false;
        }
    }

    public void OnApplicationFocus(bool focus)
    {
        // Focus gained or lost clears every flag, so buttons held across the switch do not stay
        // pressed.
        ClearAllStates();
    }

    #endregion
}
