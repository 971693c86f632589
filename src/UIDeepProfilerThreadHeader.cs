/*
 * Shows the header row of one thread in the deep profiler thread list. It holds the thread and CPU
 * texts, two colours for a running or idle CPU, an affinity mask button, and the list it belongs
 * to. It also holds the thread index and the game data, thread controller and thread manager that
 * SetData and _Update work with.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDeepProfilerThreadHeader : MonoBehaviour
{
    [SerializeField]
    public UIDeepProfilerThreadList threadListRef;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public Text threadText;

    [SerializeField]
    public Text cpuText;

    [SerializeField]
    public Color cpuRunningColor;

    [SerializeField]
    public Color cpuIdleColor;

    [SerializeField]
    public UIButton affinityMaskBtn;

    /// <summary>
    /// Starts at -1; SetData receives the index it is meant to show.
    /// </summary>
    public int threadIndex = -1;

    public GameData gameData;

    public GameThreadController threadController;
    public ThreadManager threadManager;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEnable()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
        // OnDisable also fires when the GameObject is deactivated while the component is still
        // enabled. Clearing enabled here means a later reactivation of the GameObject does not
        // turn this component or its OnEnable back on.
        enabled = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetData(int _threadIndex, GameData _gameData, GameThreadController _threadController)
    {
       
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int SetTrans(float _beginPos, int _maxLevel)
    {
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void _Update()
    {
        
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAffinityMaskButtonClick(int data)
    {

    }
}
