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

    public static void HandleApplicationQuit()
    {
        {
            ManualBehaviour.HandleApplicationQuit();
        }
    }
}
