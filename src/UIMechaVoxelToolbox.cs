/*
 * Wires up the voxel editing toolbar. Shape buttons set the brush shape, and material balls select
 * a material in the editor. Closing the toolbox, or holding Escape while it is active, deselects
 * the material. Material ball counts are refreshed once on create.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static VoxelMaterial;

public class UIMechaVoxelToolbox : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public UIMechaEditorInput input;
    public UIMechaBrush_AlterVoxel brush;
    public UIButton[] shapeButtons;
    public UIMechaMaterialBall[] materialBalls;

    public double lastCancelTime;
    public double lastClickTime;

    public override void _OnCreate()
    {
        base._OnCreate();

        RefreshAllMaterialBalls();
    }

    public override void _OnDestroy()
    {
        base._OnDestroy();
    }

    public override bool _OnInit()
    {
        return base._OnInit();
    }

    public override void _OnFree()
    {
        base._OnFree();
    }

    public override void _OnRegEvent()
    {
        base._OnRegEvent();

        foreach (var button in shapeButtons)
            button.onClick += OnShapeButtonClick;

        // Each ball's click comes from the UIButton on the same object. The int passed to the
        // handler goes straight to SelMaterial.
        foreach (var ball in materialBalls)
            ball.GetComponent<UIButton>().onClick += OnMaterialButtonClick;

    }

    public override void _OnUnregEvent()
    {
        base._OnUnregEvent();

        foreach (var button in shapeButtons)
            button.onClick -= OnShapeButtonClick;

        foreach (var ball in materialBalls)
            ball.GetComponent<UIButton>().onClick -= OnMaterialButtonClick;
    }

    public override void _OnOpen()
    {
        base._OnOpen();
    }

    public override void _OnClose()
    {
        mechaEditor.UnselMaterial();

        base._OnClose();
    }

    public override void _OnUpdate()
    {
        // GetKey is true on every frame the key is held, so UnselMaterial repeats on each of those
        // frames.
        if (gameObject.activeSelf && Input.GetKey(KeyCode.Escape))
        {
            mechaEditor.UnselMaterial();
        }
    }

    public void RefreshAllMaterialBalls()
    {
        var array = materialBalls;
        for (int i = 0;i< array.Length;i++)
        {
               array[i].RefreshCount();
        }
    }

    public void OnShapeButtonClick(int obj)
    {
        // Index 0 picks the cube shape; any other index turns drawCube off.
        brush.drawCube = obj == 0;
    }

    public void OnMaterialButtonClick(int obj)
    {
        mechaEditor.SelMaterial(obj);
    }

    public void OnMaterialSelectButtonClick()
    {
        // Also clears the brush's pending start point.
        lastCancelTime = 1;
        brush.startPoint = null;
    }

}
