using UnityEngine;
using UnityEngine.UI;
using Profiling;

public class UIRunner : MonoBehaviour
{
    public UIRoot uiRoot;
    public UIFatalErrorTip fatalErrorTip;

    public void Awake()
    {
        SteamworksSetup.RunCallbacks();
    }

    // The UI starts: the root is created and opened (it opens the main menu); the fatal error tip is made ready.
    public void Start()
    {
        if (uiRoot != null)
        {
            uiRoot._Create();
            uiRoot._Init(null);
            uiRoot._Open();
        }
        if (fatalErrorTip != null)
        {
            fatalErrorTip._Create();
            fatalErrorTip._Init(null);
        }
    }

    public void Update()
    {
        VFDebug.clock[2].Begin();

        {
            ManualBehaviour.Update();
            ManualBehaviour.LateUpdate();
        }

        GameStatData.DetermineUIStat();

        if (uiRoot.manualCoroutineRunner)
        {
            uiRoot.manualCoroutineRunner.MoveNext();
        }
        if (fatalErrorTip.manualCoroutineRunner)
        {
            fatalErrorTip.manualCoroutineRunner.MoveNext();
        }

        UIRealtimeTip.RefreshTips();
        UIButton.Tween();

        VFDebug.clock[2].End();
    }

    public void LateUpdate()
    {

    }

    // At quit the UI's behaviours are closed, freed and destroyed.
    public void OnApplicationQuit()
    {
        UIRunner.HandleApplicationQuit();
    }

    public static void HandleApplicationQuit()
    {
        {
            ManualBehaviour.HandleApplicationQuit();
        }
    }
}
