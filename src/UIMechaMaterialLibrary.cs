/*
 * A grid of material balls, ten to a row, that shows the configured materials the editor offers.
 * On the first open it builds up to min(150, platform capacity) balls. On every open it destroys
 * the balls past the number of configured materials and fills the rest from each setting. A click
 * reaches the editor only on a second click before the shared click time advances. That click
 * assigns the material panel's current setting to the clicked slot and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaMaterialLibrary : ManualBehaviour
{
    [SerializeField] public UIMechaEditor mechaEditor;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public UIMechaMaterialBall materialBallPrefab;
    [SerializeField] public Text propNameText;
    [SerializeField] public Text propValueText;

    public UIMechaMaterialBall[] materialBalls;
    public MechaMaterialSetting[] configMats;

    public double lastClickTime;
    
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
        // The scale is clamped to at least 1, so y = -420 / scale: a scale of 2 gives -210, and a
        // scale of 0.5 still gives -420.
        float dt = rectTrans.localScale.x;
        if (dt < 1f) dt = 1f;
        rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, -420f / dt);

        // Built only when the array is missing or empty, so later opens reuse the balls.
        if (materialBalls == null || materialBalls.Length == 0)
        {
            materialBalls = new UIMechaMaterialBall[Math.Min(150, PlatformSystem.mechaMaterialCapacity)];
            for (int i = 0; i < materialBalls.Length; i++)
            {
                // Slot i sits in column i % 10 and row i / 10, 32 units apart. For example, i = 13
                // gives (20 + 96, -28 - 32) = (116, -60).
                int ax = i % 10;
                int ay = i / 10;
                UIMechaMaterialBall ball = UnityEngine.GameObject.Instantiate(materialBallPrefab, rectTrans, false);
                ball._OnCreate();
                ball._OnInit();
                ball.RectTrans.pivot = Vector2.zero;
                ball.SetPosition(20 + ax * 32, -28 + ay * -32);
                materialBalls[i] = ball;
                // A copy per iteration, so each closure reports its own slot rather than the
                // shared loop variable's final value.
                int index = i;
                ball.button.onClick += (data) => OnMaterialButtonClick(index);
            }
        }

        // The cursor lock state is saved here and restored at the end of the method, so filling
        // the balls leaves it as it was.
        UnityEngine.CursorLockMode cursor_temp = Cursor.lockState;
        // Read from the editor once and then cached for later opens.
        if (configMats == null) configMats = mechaEditor.GetConfigMats();
        // Balls past the configured count are closed, freed, destroyed and nulled.
        for (int i = configMats.Length; i < materialBalls.Length; i++)
        {
            UIMechaMaterialBall ball = materialBalls[i];
            if (ball != null)
            {
                ball._OnClose();
                ball._OnFree();
                ball._OnDestroy();
                GameObject.Destroy(ball.gameObject);
                materialBalls[i] = null;
            }
        }
        // A slot nulled earlier is recreated here at the same grid position, with its own click
        // handler.
        for (int i = 0; i < Math.Min(materialBalls.Length, configMats.Length); i++)
        {
            ref MechaMaterialSetting setting = ref configMats[i];
            UIMechaMaterialBall ball = materialBalls[i];
            if (ball == null)
            {
                ball = UnityEngine.GameObject.Instantiate(materialBallPrefab, rectTrans, false);
                ball.RectTrans.pivot = Vector2.zero;
                ball.SetPosition(20 + (i % 10) * 32, -28 + (i / 10) * -32);
                materialBalls[i] = ball;
                ball._OnCreate();
                ball._OnInit();
                int index = i;
                ball.button.onClick += (data) => OnMaterialButtonClick(index);
            }
            // A vanilla material takes precedence. Otherwise type 0 uses the prototype and type 1
            // builds a material, and any other type leaves the ball unchanged.
            if (setting.HasVanilla())
            {
                    ball.SetMaterial(setting.vanilla);
            }
            else
            {
                switch (setting.type)
                {
                    case 0:
                        ball.SetMaterial(setting.proto);
                        break;
                    case 1:
                        ball.SetMaterial(setting.GetMechaMaterial());
                        break;
                }
            }
        }
        Cursor.lockState = cursor_temp;
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        DynamicScreen.SetSizeDelta(rectTrans, 600, 0);
    }

    /// <summary>
    /// Uses the material panel's lastClickTime as the shared timestamp. A click whose timei has
    /// advanced past it only records the time. A click at or before it applies and resets the
    /// timestamp to 0, so the next click starts over.
    /// </summary>
    public void OnMaterialButtonClick(int obj)
    {
        UIRoot.instance.soundPlayer.PlaySfx(2);
        double timeByNow = UIRoot.instance.timei;
        double lastClickTime = mechaEditor.mpanel.lastClickTime;
        MechaMaterialSetting config = mechaEditor.mpanel.config;
        if (timeByNow > lastClickTime)
        {
            lastClickTime = timeByNow;
            mechaEditor.mpanel.lastClickTime = lastClickTime;
        }
        else
        {
            lastClickTime = 0.0;
            mechaEditor.mpanel.lastClickTime = lastClickTime;
            mechaEditor.SetCategroyMaterial(obj, config);
            mechaEditor.mpanel.rectTrans.gameObject.SetActive(false);
        }
    }

    public void OnCloseButtonClick()
    {
        Close();
    }
}
