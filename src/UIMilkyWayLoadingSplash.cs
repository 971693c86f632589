/*
 * Shows a loading splash with a progress bar. A static callback sets the target progress, and each
 * update eases the bar toward it. At full progress the splash fades out, runs menu and input setup
 * as the fade starts, and then deactivates itself. The instance is registered on create.
 */
using UnityEngine;
    
public class UIMilkyWayLoadingSplash : ManualBehaviour
{
    private static UIMilkyWayLoadingSplash vr;

    public static UIMilkyWayLoadingSplash instance {
        get => vr; 
        set => vr = value;
    }

    public CanvasGroup canvas; 
    public UnityEngine.UI.Text loadText;
    public UnityEngine.UI.Text stateText;
    public GameObject loadingBg;
    public GameObject progressGroup;
    public UnityEngine.UI.Image progressBar;
    
    public float tarProgress;
    public float curProgress;
    
    public static void LoadingProgressCallBack(float progress)
    {
        if(UIMilkyWayLoadingSplash.instance != null)
        {
            UIMilkyWayLoadingSplash.instance.tarProgress = progress;
        }
    }
    
    public override void _OnCreate()
    {
        UIMilkyWayLoadingSplash.instance = this;
    }

    public override void _OnDestroy()
    {
        // Clears the instance only if no newer splash has replaced it.
        if(UIMilkyWayLoadingSplash.instance == this)
        {
            UIMilkyWayLoadingSplash.instance = null;
        }
    }

    public override bool _OnInit()
    {
        base._OnInit();
        
        this.inited = true;
        
        return true;
    }

    public override void _OnOpen()
    {
        if(!this.canvas.gameObject.activeSelf)
        {
            this.canvas.gameObject.SetActive(true);
        }
        loadText.rectTransform.anchoredPosition = new Vector2(0, -50);
    }

    public override void _OnClose()
    {
    }

    public override void _OnFree()
    {
    }

    public override void _OnUpdate()
    {

        // Moves a fixed 0.24 of the remaining gap per update, regardless of frame time; from 0
        // toward 1 it reads 0.24, then 0.4224.
        this.curProgress = this.curProgress + (this.tarProgress - this.curProgress) * 15f * 0.016f;

        if(this.tarProgress >= 1)
        {
            // Alpha drops right after this check, so starting from 1 the setup runs on the first
            // fading update only, and a fade that starts below 1 skips it.
            if(this.canvas.alpha == 1.0f)
            {
                UIRoot.instance.uiFastMenu.LoadGearData();
                UIRoot.instance.openMainMenu.openMainMenuButton.interactable = false;
                UIRoot.instance.mainMenu?.SwitchMenu(Menus.Play);
                VFInput.escape.SetOnlyDecreaseMode(VFInput.escapeMask);
                UIRoot.instance.guideWindow.OnNewGame();
                VFInput.inventory.useDoubleClick = UISettings.inBattle.useDoubleClick;
                VFInput.inventory.useLongPress = UISettings.inBattle.useLongPress;
                VFInput.milkyWay.useDoubleClick = UISettings.inBattle.useDoubleClick;
                VFInput.milkyWay.useLongPress = UISettings.inBattle.useLongPress;
            }

            // Alpha falls 0.0256 per update, about 40 updates from 1 to 0.
            this.canvas.alpha -= 1.6f * 0.016f;
            if(this.canvas.alpha <= 0)
            {
                this.canvas.gameObject.SetActive(false);
                UIRoot.instance.loadingSplash.SetActive(false);
            }
        }

        this.progressBar.fillAmount = this.curProgress;
    }
}
