/*
 * The panel showing the editor's current material slots. One click on a ball applies that slot's
 * saved material, and a second click before the shared click time advances opens the material
 * library. The panel's lastClickTime is the timestamp that both it and the library read and reset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaMaterialPanel : ManualBehaviour
{
    [SerializeField] public UIMechaEditor mechaEditor;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public UIMechaMaterialBall[] materialBalls;
    [SerializeField] public Text titleText;

    /// <summary>
    /// The click timestamp that the material library also reads and writes through the editor.
    /// </summary>
    public double lastClickTime;

    // 0: the materials are being made; 2: they are being restored. The index of the selected material ball, and its setting.
    public int mode;
    public int selected;
    public MechaMaterialSetting config;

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
        // Each frame, y becomes 440 divided by the scale, with the scale clamped to at least 1. A
        // scale of 2 puts it at 220.
        float dt = rectTrans.localScale.x;
        if (dt < 1f) dt = 1f;
        rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, 440.0f / dt);
    }
    
    /// <summary>
    /// Covers only as many slots as exist in both the balls and the config. Vanilla materials win,
    /// and then type 0 or 1 decides as in the library.
    /// </summary>
    public void RefreshAllMaterialBalls()
    {
        int k = Math.Min(materialBalls.Length, mechaEditor.config.mats.Length);
        for (int i = 0; i < k; i++)
        {
            ref MechaMaterialSetting setting = ref mechaEditor.config.mats[i];
            if (setting.HasVanilla())
            {
                materialBalls[i].SetMaterial(setting.vanilla);
            }
            else
            {
                switch (setting.type)
                {
                    case 0:
                        materialBalls[i].SetMaterial(setting.proto);
                        break;
                    case 1:
                        materialBalls[i].SetMaterial(setting.GetMechaMaterial());
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The first click, where timei has advanced, records the time and applies saveConfig's
    /// material for the slot, preferring vanilla. A click at or before the stored time clears both
    /// timestamps and opens the library.
    /// </summary>
    public void OnMaterialButtonClick(int obj)
    {
        UIRoot.instance.soundPlayer.PlaySfx(2);
        double timeByNow = UIRoot.instance.timei;
        double lastClickTime = mechaEditor.mpanel.lastClickTime;
        if (timeByNow > lastClickTime)
        {
            mechaEditor.mpanel.lastClickTime = timeByNow;
            mechaEditor.SetMaterialSetting(obj, mechaEditor.saveConfig.mats[obj].HasVanilla() ? mechaEditor.saveConfig.mats[obj].vanilla : mechaEditor.saveConfig.mats[obj].GetMechaMaterial());
        }
        else
        {
            mechaEditor.mpanel.lastClickTime = 0.0;
            mechaEditor.mlibrary.lastClickTime = 0.0;
            OnMaterialSelectButtonClick();
        }
    }

    public void OnMaterialSelectButtonClick()
    {
        int index = mechaEditor.mpanel.selected;
        float height = UIRoot.instance.uiGame.mechaWindow.rectTrans.sizeDelta.y;
        // The library's x shrinks as the mecha window gets taller. A height of 900 gives 690 - 280
        // = 410.
        mechaEditor.mlibrary.rectTrans.anchoredPosition = new Vector2(690f - height * 0.3111111f, -440f);
        // The library opens for the panel's selected index, not necessarily the slot that was
        // clicked.
        mechaEditor.OpenLibrary(index);
    }

    public void OnCloseButtonClick()
    {
        Close();
    }
}
